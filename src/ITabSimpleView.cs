/*
 * Skinnable tab view that exposes its ButtonSwitchToNormalView button.
 */
using System.Windows.Controls;

using BelsaTra.SkinParser;

namespace CytaRo
{
    internal interface ITabSimpleView : ISkinnable
    {
        Button ButtonSwitchToNormalView { get; }
    }
}
