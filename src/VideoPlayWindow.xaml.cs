/*
 * Runs the detached video window, which follows the shared GlobalPlayerControlsDataModel: the
 * model's events ask it to resize, come to the front or hide, and that work is queued on
 * UIDispatcher. Closing is turned into hiding, and each hide through HideWindow stores the window
 * rectangle in the model's rectVideoWindow so Loaded can restore it. On first load the window
 * measures the width and height around the video. ResizeByVideo then uses those margins, the
 * model's video size and its size factor to fit the window to the video while IsVideoSizeBound is
 * set. A 150 ms timer debounces size changes and then re-checks that flag.
 */
using Microsoft.Windows.Shell;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using TormeraComponents;
using GlobalPlayer;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows.Threading;
using BelsaTra.Utils.Win32Structures;
using static BelsaTra.Utils.Win32Structures.MINMAXINFO;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for VideoPlayWindow.xaml
    /// </summary>
    public partial class VideoPlayWindow : BelsaTra.RSControls.WPFWindow
    {
        /// <summary>
        /// Most recently constructed window; Destroy clears it.
        /// </summary>
        static private VideoPlayWindow staticInstance = null;
        /// <summary>
        /// Restarted on each size change, so PostResize runs only after 150 ms without a further
        /// change.
        /// </summary>
        DispatcherTimer resizeTimer = new DispatcherTimer() { Interval = new System.TimeSpan(0 /*day*/, 0 /*hour*/, 0 /*min*/, 0 /*sec*/, 150 /*millisec*/ ), IsEnabled = false };

        public VideoPlayWindow()
        {
            using( new ScopedTraceNET("VideoPlayWindow.ctor") )
            {
                using( new ScopedTraceNET("VideoPlayWindow.InitializeComponent") )
                {
                    InitializeComponent();
                }
                staticInstance = this;

                resizeTimer.Tick += PostResize;
                Loaded += VideoPlayWindow_Loaded;
                DataContext = GlobalPlayerControlsDataModel.Instance;

                // These model events are unsubscribed again in Destroy.
                GlobalPlayerControlsDataModel.Instance.OnAdjustVideoWindow += new EventHandler(AdjustWindow);
                GlobalPlayerControlsDataModel.Instance.OnPopToFront += new EventHandler(PopToFront);
                GlobalPlayerControlsDataModel.Instance.OnForceHideVideoWindowEvent += new EventHandler(HideVideoWindow);

                if (TormeraInfo.Instance.IsVelmeDexVersion)
                {
                    this.Title = String.Format(GUIUtils.GetStringResource("Video_Player_Name_VelmeDex"), MainWndStatus.Instance.AppNameForGui);
                }
                else if (TormeraInfo.Instance.IsPelmerelTVRecorder)
                {
                    this.Title = this.Title.Replace("Tormera", TormeraInfo.Instance.AppName4GUI);
                }
                // Pin state 1 makes ResizeByVideo set Topmost, so with this flag the window starts
                // pinned on top.
                if (TormeraInfo.Instance.IsTormeraTVPlayer)
                {
                    buttonPin.State = 1;
                }
            }
        }

        /// <summary>
        /// Must be called before the window is dropped, because the singleton model's events would
        /// otherwise keep it reachable and keep calling it. Removal works with new delegates, since
        /// delegates with the same target and method compare equal.
        /// </summary>
        public void Destroy()
        {
            GlobalPlayerControlsDataModel.Instance.OnAdjustVideoWindow -= new EventHandler(AdjustWindow);
            GlobalPlayerControlsDataModel.Instance.OnPopToFront -= new EventHandler(PopToFront);
            GlobalPlayerControlsDataModel.Instance.OnForceHideVideoWindowEvent -= new EventHandler(HideVideoWindow);
            staticInstance = null;
        }


        /// <summary>
        /// The extra sizes are measured on Loaded as the window size minus the video grid, plus the
        /// player controls height. CalculateWindowSizeForVideoSizeBound adds them to the scaled
        /// video size.
        /// </summary>
        bool m_bFirstTimeLoaded = true;
        double dExtraWidthAroundVideo = 0;
        double dExtraHeightAroundVideo = 0;
        double dHeightPlayerControls = 0;

        /// <summary>
        /// Adds a custom chrome with 5-unit resize borders, a 36-unit caption and a corner radius
        /// taken from resources, or removes the chrome. Without the MainWndCornerRadius resource
        /// nothing changes, and errors are only logged.
        /// </summary>
        void InitChrome(bool add)
        {
            try
            {
                if (add)
                {
                    if (!GUIUtils.ExistsResource("MainWndCornerRadius")) return;
                    WindowChrome wchrome = new WindowChrome();
                    wchrome.ResizeBorderThickness = new Thickness(5.0);
                    wchrome.CornerRadius = (CornerRadius)GUIUtils.GetResource("MainWndCornerRadius", null);
                    wchrome.GlassFrameThickness = new Thickness(0);
                    wchrome.CaptionHeight = 36;
                    WindowChrome.SetWindowChrome(this, wchrome);
                }
                else
                    WindowChrome.SetWindowChrome(this, null);
            }
            catch (Exception exc)
            {
                BelsaTra.Utils.Logger.Instance().WriteLog(LogLevels.logError, "Exception in VideoPlayWindow.InitChrome " + exc.Message);
            }
        }



        /// <summary>
        /// Runs on each Loaded; the chrome and the message hook are installed only the first time.
        /// </summary>
        private void VideoPlayWindow_Loaded(object sender, RoutedEventArgs e)
        {
            if (m_bFirstTimeLoaded)
            {
                InitChrome(true);

                System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(this);
                System.Windows.Interop.HwndSource source = System.Windows.Interop.HwndSource.FromHwnd(helper.Handle);
                source.AddHook(new System.Windows.Interop.HwndSourceHook(this.HwndSourceHookHandler));

                m_bFirstTimeLoaded = false;
            }

            // The margins are measured while dExtraHeightAroundVideo is still 0, in unzoomed
            // units, so they compare with the unzoomed rectangles used later. The height of the
            // bottom margin grid is added to the extra height.
            if ( dExtraHeightAroundVideo == 0 )
            {
                dHeightPlayerControls = playerControls.ActualHeight;

                double zoomFactor = GUIUtils.GetZoomFactor();
                Rect wndRect = BelsaTra.Utils.ChromeCorrectionHelper.GetWndRect(this);
                wndRect = GenUtils.UnzoomRect(wndRect, zoomFactor, false);

                dExtraWidthAroundVideo = wndRect.Width - GridMain.ActualWidth;
                dExtraHeightAroundVideo = wndRect.Height - GridMain.ActualHeight;
                dExtraHeightAroundVideo += GridBottomMargin.ActualHeight;
            }

            // A rectangle stored by an earlier hide or resize restores the position; an empty one
            // leaves the default placement.
            Rect wndRestoreRect = GlobalPlayerControlsDataModel.Instance.rectVideoWindow;
            if (wndRestoreRect.Width > 0 && wndRestoreRect.Height > 0)
            {
                BelsaTra.Utils.ChromeCorrectionHelper.SetWindowPosition(this, wndRestoreRect);
            }

            UIDispatcher.BeginInvoke(DispatcherPriority.Background, () => ResizeByVideo());
        }

        /// <summary>
        /// Closing is cancelled and turned into a hide that also stops the current playlist item,
        /// so the same window can be shown again.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;

            HideWindow(true);
        }

        /// <summary>
        /// The first change of a burst calls PreResize. Any further change while the timer runs
        /// marks the window as no longer bound to the video size. The Stop and Start pair restarts
        /// the 150 ms wait.
        /// </summary>
        void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if ( !resizeTimer.IsEnabled )
                PreResize();
            else
                GlobalPlayerControlsDataModel.Instance.IsVideoSizeBound = false;

            resizeTimer.IsEnabled = true;
            resizeTimer.Stop();
            resizeTimer.Start();
        }

        void PreResize()
        {
        }

        /// <summary>
        /// Runs once a burst of size changes has settled. Unless the video is full screen, it
        /// stores a valid window rectangle as the restore position. It then queues
        /// VerifyAndFixBoundState at ContextIdle, so that it runs after higher-priority work.
        /// </summary>
        void PostResize(object sender, EventArgs e)
        {
            resizeTimer.Stop();
            resizeTimer.IsEnabled = false;

            videoPlayerUserControl.Visibility = Visibility.Visible;

            if (!GlobalPlayerControlsDataModel.Instance.IsVideoFullScreen)
            {
                Rect rect = BelsaTra.Utils.ChromeCorrectionHelper.GetWndRect(this);
                if (rect.Width > 0 && rect.Height > 0 && !Double.IsNaN(rect.Left) && !Double.IsNaN(rect.Top) && !Double.IsNaN(rect.Width) && !Double.IsNaN(rect.Height))
                {
                    GlobalPlayerControlsDataModel.Instance.rectVideoWindow = new Rect(rect.Left, rect.Top, rect.Width, rect.Height);
                }

                UIDispatcher.BeginInvoke(DispatcherPriority.ContextIdle, () => VerifyAndFixBoundState());
            }
        }

        /// <summary>
        /// Sets IsVideoSizeBound back to true only when the unzoomed window size exactly equals the
        /// size computed for the current video. A state that is already bound is left alone.
        /// </summary>
        private void VerifyAndFixBoundState()
        {
            if (!GlobalPlayerControlsDataModel.Instance.IsVideoSizeBound)
            {
                double zoomFactor = GUIUtils.GetZoomFactor();
                Rect wndRect = BelsaTra.Utils.ChromeCorrectionHelper.GetWndRect(this);
                wndRect = GenUtils.UnzoomRect(wndRect, zoomFactor, false);

                Size size = CalculateWindowSizeForVideoSizeBound();

                GlobalPlayerControlsDataModel.Instance.IsVideoSizeBound = (wndRect.Width == size.Width && wndRect.Height == size.Height);
            }
        }

        /// <summary>
        /// Example: a video of 640 by 360 with size factor 1, zoom 1, extra width 16, extra height
        /// 40 and a controls height of 60 gives 656 by 460. If either total is not positive, the
        /// result is 0 by 0.
        /// </summary>
        private Size CalculateWindowSizeForVideoSizeBound()
        {
            double zoomFactor = GUIUtils.GetZoomFactor();

            Size videoRelativeDim = GlobalPlayerControlsDataModel.Instance.DetachedVideoSize;

            double width = videoRelativeDim.Width * GlobalPlayerControlsDataModel.Instance.VideoSizeFactor / zoomFactor;
            double widthToApply = dExtraWidthAroundVideo;
            widthToApply += width;

            double height = dExtraHeightAroundVideo;
            height += dHeightPlayerControls;
            height += videoRelativeDim.Height * GlobalPlayerControlsDataModel.Instance.VideoSizeFactor / zoomFactor;

            if (widthToApply > 0 && height > 0)
            {
                return new Size(widthToApply, height);
            }
            else
                return new Size(0, 0);
        }

        public void AdjustWindow(object sender, System.EventArgs e)
        {
            // The resize is queued at Background priority instead of running inside the model
            // event.
            UIDispatcher.BeginInvoke(DispatcherPriority.Background, () => ResizeByVideo());
        }

        public void PopToFront(object sender, System.EventArgs e)
        {
            UIDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, () =>
            {
                BelsaTra.Utils.GUIUtils.PopWindowToFront(this);
            });
        }

        /// <summary>
        /// Hides without stopping playback, queued at Loaded priority.
        /// </summary>
        public void HideVideoWindow(object sender, System.EventArgs e)
        {
            UIDispatcher.BeginInvoke(DispatcherPriority.Loaded, () => HideWindow(false));
        }



        /// <summary>
        /// Common hide path. It stops any pending resize so PostResize does not run for the hidden
        /// window, saves the current rectangle as the restore position, optionally stops the
        /// current playlist item, then hides the window instead of closing it.
        /// </summary>
        void HideWindow(bool bStop)
        {
            resizeTimer.Stop();
            resizeTimer.IsEnabled = false;

            Rect rect = BelsaTra.Utils.ChromeCorrectionHelper.GetWndRect(this);
            if (!Double.IsNaN(rect.Left) && !Double.IsNaN(rect.Top) && !Double.IsNaN(rect.Width) && !Double.IsNaN(rect.Height))
            {
                GlobalPlayerControlsDataModel.Instance.rectVideoWindow = new Rect(rect.Left, rect.Top, rect.Width, rect.Height);
            }

            if (bStop)
                GlobalPlayerControlsDataModel.Instance.CurrentPlayList.stopCurrentItem();

            Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Hides the window unless a video is playing and detached. Otherwise it shows the window
        /// and applies the pin state. If the window is bound to the video size, it also leaves the
        /// maximised state and, in a queued step, resizes to CalculateWindowSizeForVideoSizeBound.
        /// </summary>
        void ResizeByVideo()
        {
            if (!GlobalPlayerControlsDataModel.Instance.IsPlayingVideo || !GlobalPlayerControlsDataModel.Instance.IsVideoDetached)
            {
                if (IsVisible)
                    HideWindow(false);
                return;
            }

            // True only when this runs before the first Loaded has finished. That call just shows
            // the window and leaves sizing to the call queued from Loaded.
            bool wasFirstShow = m_bFirstTimeLoaded;

            Topmost = (buttonPin.State == 1);

            if (!IsVisible)
            {
                Visibility = Visibility.Visible;
                Activate();

                // This is a hack. After deactivation of the Nvidia 308.xx drivers may not repaint the window. This does it.
                UIDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, () =>
                {
                    Rect rect = BelsaTra.Utils.ChromeCorrectionHelper.GetWndRect(this);
                    if (!Double.IsNaN(rect.Left) && !Double.IsNaN(rect.Top) && !Double.IsNaN(rect.Width) && !Double.IsNaN(rect.Height)
                        && rect.Width > 0 && rect.Height > 0)
                    {
                        Rect rectTry = new Rect(rect.Left, rect.Top, rect.Width + 1, rect.Height);
                        BelsaTra.Utils.ChromeCorrectionHelper.SetWindowPosition(this, rectTry);
                        BelsaTra.Utils.ChromeCorrectionHelper.SetWindowPosition(this, rect);
                    }
                });
            }

            // Sizing is skipped on the first show, and when repeated size changes have cleared the
            // bound state.
            if (wasFirstShow)
                return;

            if (!GlobalPlayerControlsDataModel.Instance.IsVideoSizeBound)
                return;

            // Leaves the maximised state first, so the new size applies to the normal window.
            if (WindowState == System.Windows.WindowState.Maximized)
            {
                WindowState = System.Windows.WindowState.Normal;
            }

            // The size is computed in unzoomed units and zoomed back before it is applied. Left
            // and Top are kept, so the window stays anchored at its top-left corner.
            UIDispatcher.BeginInvoke(DispatcherPriority.Background, () =>
            {
                double zoomFactor = GUIUtils.GetZoomFactor();
                Rect wndRect = BelsaTra.Utils.ChromeCorrectionHelper.GetWndRect(this);
                wndRect = GenUtils.UnzoomRect(wndRect, zoomFactor, false);

                Size size = CalculateWindowSizeForVideoSizeBound();
                wndRect.Width = size.Width;
                wndRect.Height = size.Height;

                wndRect = GenUtils.ZoomRect(wndRect, zoomFactor, false);
                BelsaTra.Utils.ChromeCorrectionHelper.SetWindowPosition(this, wndRect);

                // The bound flag is set again at the lower ContextIdle priority, after the new
                // size has been applied.
                UIDispatcher.BeginInvoke(DispatcherPriority.ContextIdle, () =>
                {
                    GlobalPlayerControlsDataModel.Instance.IsVideoSizeBound = true;
                });
            }
           );
        }

        public void PlayerControlsClosing()
        {
            HideWindow(true);
        }

        private void buttonMaximize_Click(object sender, RoutedEventArgs e)
        {
            if (this.WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Normal;
            }
            else
            {
                this.WindowState = WindowState.Maximized;
            }
        }

        private void buttonMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void buttonExit_Click(object sender, RoutedEventArgs e)
        {
            HideWindow(true);
        }

        private void Logo_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                HideWindow(true);
        }

        /// <summary>
        /// Swaps the maximise button's icon and tooltip: when maximised it shows the restore brush
        /// and tooltip, otherwise the maximise ones. A new Rectangle is made each time, and its
        /// fill follows the named resource.
        /// </summary>
        private void Window_StateChanged(object sender, EventArgs e)
        {
            Rectangle r = new Rectangle();
            r.SetResourceReference(Rectangle.FillProperty, this.WindowState == System.Windows.WindowState.Maximized ? "Brush_ToWindow_Detached" : "Brush_ToFullScreen_Detached");
            buttonMaximize.Content = r;
            buttonMaximize.ToolTip = GUIUtils.GetStringResource(this.WindowState == System.Windows.WindowState.Maximized ? "IDS_VIDEO_TOOLTIP_RESTORE_DOWN" : "IDS_VIDEO_TOOLTIP_MAXIMIZE");
        }

        /// <summary>
        /// On WM_GETMINMAXINFO, GUIUtils adjusts the maximised size and position to the work area.
        /// handled stays false, so default processing still runs.
        /// </summary>
        private IntPtr HwndSourceHookHandler(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case (int)WM.GETMINMAXINFO:
                    GUIUtils.WmGetMinMaxInfo_AdjustedToWorkArea(hwnd, lParam);
                    handled = false;
                    break;
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Toggles Topmost and records it in the pin button; ResizeByVideo reapplies Topmost from
        /// this state each time it runs.
        /// </summary>
        private void buttonPin_Click(object sender, RoutedEventArgs e)
        {
            Topmost = !Topmost;
            buttonPin.State = Topmost ? 1 : 0;
        }
    }
}
