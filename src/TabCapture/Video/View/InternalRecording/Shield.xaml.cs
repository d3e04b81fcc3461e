/*
 * Keeps a second window laid over the recording window, either over its web-content container or
 * over its whole screen, and blocks mouse clicks on it until the user confirms a dialog.
 * ActivateShield and DeactivateShield switch between a normal, subscribed state and a minimized,
 * unsubscribed one, guarded by the view model's IsShieldWindowActive flag so repeated calls do
 * nothing. Location and size changes of the recording window re-run ChangeLocationAndSize, which
 * reads IsFullscreenActivated to pick the target rectangle. Two one-shot timers share state with
 * the input handlers: a 3-second timer hides the fullscreen control panel, and a 30-second timer
 * re-locks mouse input after the user unlocks it.
 */
using TormeraCapture.Shared.UIHelper;
using CytaRo.TabCapture.Shared.ViewModel;
using ManagedConfig;
using ManagedInterfaces;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo.TabCapture.Video.View.InternalRecording
{
    /// <summary>
    /// Interaction logic for ShieldWindow.xaml
    /// </summary>
    public partial class ShieldWindow : Window, IInternalRecordingShieldWindow
    {
        private readonly string windowGUID;

        private InternalRecordingShieldWindowViewModel shieldViewModel;
        private Window internalRecordingWindow;
        private Window thisWindow;
        private FrameworkElement webView2Container;

        private System.Windows.Threading.DispatcherTimer controlPanelTimer;
        private System.Windows.Threading.DispatcherTimer blockUserActionTimer;

        /// <summary>
        /// True only between a confirmed unlock dialog and the next tick of blockUserActionTimer;
        /// while false, clicks on the block panel raise the dialog.
        /// </summary>
        private bool allowMouseEvents = false;
        /// <summary>
        /// Set by the control panel's MouseEnter and MouseLeave so the hide timer never hides the
        /// panel while the pointer is over it.
        /// </summary>
        private bool isMouseOverControlPanel = false;

        public ShieldWindow(InternalVideoRecordingViewModel viewModel, Window internalRecordingWindow, FrameworkElement webView2Container)
        {
            InitializeComponent();

            windowGUID = Guid.NewGuid().ToString();

            this.internalRecordingWindow = internalRecordingWindow;
            this.thisWindow = this;
            this.webView2Container = webView2Container;
            shieldViewModel = viewModel.ShieldWindow;
            DataContext = viewModel;

            // Both timers start disabled and have no Tick handlers until SubscribeToUserEvents
            // runs, so they do nothing before ActivateShield.
            blockUserActionTimer = new() { Interval = TimeSpan.FromSeconds(30), IsEnabled = false };
            controlPanelTimer = new() { Interval = TimeSpan.FromSeconds(3), IsEnabled = false };
        }

        private void SubscribeToWindowEvents()
        {
            internalRecordingWindow.LocationChanged += Window_LocationChanged;
            webView2Container.SizeChanged += CoverElement_SizeChanged;
        }

        private void UnsubscribeFromWindowEvents()
        {
            internalRecordingWindow.LocationChanged -= Window_LocationChanged;
            webView2Container.SizeChanged -= CoverElement_SizeChanged;
        }

        private void Window_LocationChanged(object sender, EventArgs e)
        {
            // Skipped while the recording window is minimized, so the shield keeps its last
            // placement instead of following a minimized window.
            if (internalRecordingWindow.WindowState != WindowState.Minimized)
            {
                ChangeLocationAndSize();
            }
        }

        private void CoverElement_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (internalRecordingWindow.WindowState != WindowState.Minimized)
            {
                ChangeLocationAndSize();
            }
        }

        private void SetInitialLocationAndSize()
        {
            ChangeLocationAndSize();
        }

        public void ChangeLocationAndSize()
        {
            if (CanReact())
            {
                // In fullscreen the shield covers the screen returned by GUIUtils.GetMyScreen for
                // the recording window; otherwise it covers only the web-content container.
                Rect shieldRect = shieldViewModel.IsFullscreenActivated ? GetShieldRectForFullscreen() : GetShieldRectForWebView2Container();

                int left = 0;
                int top = 0;

                // When both Left and Top are zero the conversion is skipped and the window is
                // placed at pixel origin 0,0.
                if (shieldRect.Left != 0 || shieldRect.Top != 0)
                {
                    UIHelper.TransformToPixels(thisWindow, shieldRect.Left, shieldRect.Top, ref left, ref top);
                }

                int width = 0;
                int height = 0;

                // Width and height always go through the conversion, and the resulting integers
                // are what UIHelper.MoveWindow receives.
                UIHelper.TransformToPixels(thisWindow, shieldRect.Width, shieldRect.Height, ref width, ref height);
                // Change position using calculated values
                UIHelper.MoveWindow(thisWindow, left, top, width, height, false);

                DebugWindowPosition();
            }
        }
        private Rect GetShieldRectForFullscreen()
        {
            return GUIUtils.GetMyScreen(internalRecordingWindow);
        }

        /// <summary>
        /// The container is assumed to sit at the bottom of the recording window. For example, with
        /// Left=100, Top=50, ActualHeight=600 and a container of 800 by 500, the result is X=102,
        /// Y=146, width 804, height 502.
        /// </summary>
        private Rect GetShieldRectForWebView2Container()
        {
            return new Rect(
                internalRecordingWindow.Left + 2,
                internalRecordingWindow.Top + (internalRecordingWindow.ActualHeight - webView2Container.ActualHeight - 4),
                webView2Container.ActualWidth + 4,
                webView2Container.ActualHeight + 2);
        }

        /// <summary>
        /// Requires the shield itself to be in Normal state, so after DeactivateShield minimizes
        /// it, every repositioning request is ignored until ActivateNormalState runs again.
        /// </summary>
        private bool CanReact()
        {
            return internalRecordingWindow != null && thisWindow != null && thisWindow.WindowState == WindowState.Normal;
        }

        private void DebugWindowPosition()
        {
            if (DebugConfig.Instance.EnableDebugMode)
            {
                // Posted to the UI dispatcher rather than run inline, so the text blocks are
                // written on the UI thread after the move completes.
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    Point endPos = UIHelper.GetElementPoint(internalRecordingWindow);
                    Point myPos = UIHelper.GetElementPoint(thisWindow);
                    internalWindowPositionTextBlock.Text = $"Internal Window position: X={endPos.X}, Y={endPos.Y}";
                    schieldWindowPositionTextBlock.Text = $"Schield Window position: X={myPos.X}, Y={myPos.Y}";
                }));
            }
        }

        private void SubscribeToUserEvents()
        {
            // PreProcessInput receives every input event routed through the current InputManager,
            // not only events aimed at this window.
            InputManager.Current.PreProcessInput += Current_PreProcessInput;
            controlPanelTimer.Tick += ControlPanelTimer_Tick;
            blockUserActionTimer.Tick += BlockUserActionTimer_Tick;
        }

        private void UnsubscribeFromUserEvents()
        {
            InputManager.Current.PreProcessInput -= Current_PreProcessInput;
            controlPanelTimer.Tick -= ControlPanelTimer_Tick;
            blockUserActionTimer.Tick -= BlockUserActionTimer_Tick;
        }

        /// <summary>
        /// The timer stops itself first, so each Start gives exactly one tick; if the pointer is
        /// over the panel, it stays visible until MouseLeave restarts the timer.
        /// </summary>
        private void ControlPanelTimer_Tick(object sender, EventArgs e)
        {
            controlPanelTimer.Stop();
            if (!isMouseOverControlPanel)
            {
                ShowControlPanel(false);
            }
        }

        /// <summary>
        /// Ends the 30-second unlocked period by clearing the permission and showing the block
        /// panel again, so the next click asks once more.
        /// </summary>
        private void BlockUserActionTimer_Tick(object sender, EventArgs e)
        {
            blockUserActionTimer.Stop();
            allowMouseEvents = false;
            ActivateEventsBlockPanel(true);
        }

        private void Current_PreProcessInput(object sender, PreProcessInputEventArgs e)
        {
            if (e.StagingItem.Input is MouseEventArgs mouseEvent)
            {
                var mousePos = mouseEvent.GetPosition(mainGrid);
                // The position is relative to mainGrid, so only a pointer in the top 3
                // device-independent units (Y from 0 to 2) while fullscreen is on and the panel is
                // hidden brings the panel back and restarts the 3-second hide timer.
                if (mousePos.Y >= 0 && mousePos.Y <= 2 && shieldViewModel.IsFullscreenActivated && !shieldViewModel.IsControlPanelActive)
                {
                    controlPanelTimer.Stop();
                    ShowControlPanel(true);
                    controlPanelTimer.Start();
                }
            }
        }

        #region Events

        public void ShowWindow()
        {
            // Owner is set before Show so the shield stays above the recording window and
            // minimizes with it.
            Owner = internalRecordingWindow;
            Show();
            ActivateShield();
        }

        public void CloseWindow()
        {
            // Handlers and timers are released before Close so that no input or timer callback
            // reaches the closed window.
            UnsubscribeFromWindowEvents();
            controlPanelTimer.Stop();
            blockUserActionTimer.Stop();
            UnsubscribeFromUserEvents();
            ActivateShieldWindow(false);
            Close();
        }

        #endregion Events

        public void ActivateShield()
        {
            if (!shieldViewModel.IsShieldWindowActive)
            {
                // Normal state is restored first because CanReact, used by
                // SetInitialLocationAndSize, rejects a minimized shield; subscriptions come last,
                // after the shield has been placed.
                ActivateNormalState();
                allowMouseEvents = false;
                SetInitialLocationAndSize();
                ActivateShieldWindow(true);
                ActivateEventsBlockPanel(true);
                SubscribeToWindowEvents();
                SubscribeToUserEvents();
            }
        }

        public void DeactivateShield()
        {
            if (shieldViewModel.IsShieldWindowActive)
            {
                // Leaving fullscreen first also stops the control-panel timer and hides the panel;
                // minimizing comes last, after all handlers are detached.
                ActivateFullscreen(false);
                blockUserActionTimer.Stop();
                allowMouseEvents = false;
                ActivateEventsBlockPanel(false);
                UnsubscribeFromUserEvents();
                UnsubscribeFromWindowEvents();
                ActivateShieldWindow(false);
                ActivateMinimizedState();
            }
        }

        private void ActivateShieldWindow(bool activate)
        {
            shieldViewModel.IsShieldWindowActive = activate;
        }

        public void ActivateMinimizedState()
        {
            thisWindow.WindowState = WindowState.Minimized;
        }

        public void ActivateNormalState()
        {
            thisWindow.WindowState = WindowState.Normal;
        }

        public void ActivateFullscreen(bool activate)
        {
            shieldViewModel.IsFullscreenActivated = activate;

            // On entry, the shield is resized to the screen and the panel is shown for 3 seconds;
            // on exit, the timer is stopped before the panel is hidden so that no pending tick
            // fires.
            if (activate)
            {
                ChangeLocationAndSize();
                ShowControlPanel(true);
                controlPanelTimer.Start();
            }
            else
            {
                controlPanelTimer.Stop();
                ShowControlPanel(false);
            }
        }

        /// <summary>
        /// Unlike ActivateShield, this attaches only the window move and size handlers, not the
        /// input handler or the timer Tick handlers.
        /// </summary>
        public void ActivateEventsDetection(bool activate)
        {
            if (activate)
            {
                SubscribeToWindowEvents();
                controlPanelTimer.Start();
            }
            else
            {
                UnsubscribeFromWindowEvents();
                controlPanelTimer.Stop();
                blockUserActionTimer.Stop();
            }
        }

        private void BlockPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Once input is unlocked, clicks pass through untouched; while locked, each click
            // raises the confirmation dialog.
            if (!allowMouseEvents)
            {
                allowMouseEvents = DialogHelper.ShowYesNoDialog
                    (
                        GUIUtils.GetStringResource("CaptureVideo_InternalRecording_Title_Text"),
                        GUIUtils.GetStringResource("CaptureVideo_ShieldWindow_EventsLock_Message_Text"),
                        GUIUtils.GetStringResource("CaptureVideo_ShieldWindow_EventsLock_Description_Text"),
                        null, yesOptionButtonText: GUIUtils.GetStringResource("CaptureVideo_ShieldWindow_ProceedButton_Text")
                    );

                // Confirming removes the block panel and starts the 30-second timer; declining
                // leaves the panel in place.
                if (allowMouseEvents)
                {
                    ActivateEventsBlockPanel(false);
                    blockUserActionTimer.Start();
                }
                // The click is marked handled whatever the answer, so the click that opened the
                // dialog never reaches the content below.
                e.Handled = true;
            }
        }

        private void ActivateEventsBlockPanel(bool activate)
        {
            shieldViewModel.IsEventsBlockPanelActive = activate;
        }

        private void ShowControlPanel(bool show)
        {
            // The panel can be active only in fullscreen; ShowControlPanel(true) outside
            // fullscreen still sets the flag to false.
            shieldViewModel.IsControlPanelActive = show && shieldViewModel.IsFullscreenActivated;
        }

        private void ControlPanel_MouseEnter(object sender, MouseEventArgs e)
        {
            isMouseOverControlPanel = true;
            controlPanelTimer.Stop();
        }

        private void ControlPanel_MouseLeave(object sender, MouseEventArgs e)
        {
            isMouseOverControlPanel = false;
            // Restarting here gives the pointer a fresh 3 seconds after it leaves the panel.
            controlPanelTimer.Start();
        }
    }
}
