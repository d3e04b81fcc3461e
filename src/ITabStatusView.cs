/*
 * Skinnable tab view that exposes its CommonStatusControlsGrid.
 */
using BelsaTra.SkinParser;

namespace CytaRo
{
    internal interface ITabStatusView : ISkinnable
    {
        CommonStatusControlsGrid GridCommonStatusControls { get; }
    }
}
