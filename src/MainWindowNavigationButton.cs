/*
 * A toggle button that owns a side popup, which opens while something is dragged over the button
 * and closes on a timer once the drag or mouse leaves. Entering the button or the popup by drag
 * cancels a pending close. For tool tabs, the drag is marked handled and sent as a message
 * together with the popup.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using BelsaTra.RSControls;
using Point = System.Windows.Point;
using Popup = System.Windows.Controls.Primitives.Popup;
using UnsafeMethods = BelsaTra.UnsafeMethods;
using BelsaTra.Utils;
using TormeraComponents;

namespace CytaRo;

public class MainWindowNavigationButton : WPFToggleButton
{
    public Popup Popup { get; internal set; } = new Popup()
    {
        StaysOpen = true,
        Placement = PlacementMode.Right
    };

    /// <summary>
    /// One shared timer: each leave, mouse leave or drop schedules ClosePopup, and each drag enter
    /// cancels it, so moving from the button onto the popup keeps it open.
    /// </summary>
    ITimerWrapper hideTimeWrapper = ITimerWrapper.Create(200, true);

    public MainWindowNavigationButton() : base()
    {
        UpdatePlacement();
        Background = Brushes.Transparent;

        Popup.PreviewDragEnter += (s, e) =>
        {
            hideTimeWrapper.Cancel();
        };

        Popup.PreviewDragLeave += (s, e) =>
        {
            hideTimeWrapper.Schedule(ClosePopup);
        };
        Popup.MouseLeave += (s, e) =>
        {
            hideTimeWrapper.Schedule(ClosePopup);
        };
        Popup.Drop += (s, e) =>
        {
            hideTimeWrapper.Schedule(ClosePopup);
        };
    }

    private void ClosePopup()
    {
        Popup.IsOpen = false;
    }

    protected override void OnPreviewDragEnter(DragEventArgs e)
    {
        hideTimeWrapper.Cancel();
        var popup = this.Popup;
        // Only tool tabs mark the drag handled and send the message; other tabs still reach the
        // popup check below.
        if (DataContext is TabData { TormeraTabType: ManagedInterfaces.TormeraTabs.Tool })
        {
            e.Handled = true;
            Messenger.Default.Send(new MainWindowNavigationButtonMessage(popup, e));
        }
        // A popup without content is not opened; a message receiver may have set Child before this
        // check runs.
        if (popup.Child is not null)
            popup.IsOpen = true;
    }

    protected override void OnPreviewDragLeave(DragEventArgs e)
    {
        hideTimeWrapper.Schedule(ClosePopup);
    }

    void UpdatePlacement()
    {
        // Anchors the popup to this button, so PlacementMode.Right places it beside the button.
        Popup.PlacementTarget = this;
    }

    public class MainWindowNavigationButtonMessage
    {
        public MainWindowNavigationButtonMessage(Popup popup, DragEventArgs e)
        {
            Popup = popup;
            DragEventArgs = e;
        }

        public Popup Popup { get; }
        public DragEventArgs DragEventArgs { get; }
    }
}
