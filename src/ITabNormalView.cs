/*
 * Combines skin loading with INetbookPanelSlidingNotifier, and exposes the simple-view switch
 * button and the global player control.
 */
using System.Windows.Controls;

using BelsaTra.SkinParser;

namespace CytaRo
{
    internal interface ITabNormalView : ISkinnable, INetbookPanelSlidingNotifier
    {
        Button ButtonSwitchToSimpleView { get; }
        GlobalPlayerUserControl GlobalPlayerControl { get; }
    }
}
