/*
 * Runs a full-screen video window that shows the player controls on mouse movement, hides them
 * after a quiet period, and toggles full screen on a double-click. The live window is kept in
 * staticInstance so the static mouse hook and the external mouse, double-click and key entry
 * points can reach it; Destroy clears it. Model events are queued to the UI dispatcher, where
 * ResizeByVideo shows or hides the window and FullScreen installs a thread mouse hook. Each mouse
 * move restarts a three-second timer that keeps a separate controls window open until it ticks.
 */
using GlobalPlayer;
using Utils;
using BelsaTra.Utils;
using BelsaTra.Utils.Win32Defs;
using BelsaTra.Utils.Win32Structures;
using BelsaTra.BaseServices.DebugUtils;
using Microsoft.Windows.Shell;
using BelsaTra.RSControls;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Interop;

namespace CytaRo
{
    public partial class VideoPlayWindowFullScreen : WPFWindow
    {
        /// <summary>
        /// Set by the constructor and cleared by Destroy; each static handler that reaches the
        /// window checks it for null first, since hook and external calls can arrive with no
        /// window.
        /// </summary>
        static VideoPlayWindowFullScreen staticInstance = null;

        /// <summary>
        /// Handle of the installed mouse hook, zero when none. It is static so the static
        /// MouseHookProc can pass it to CallNextHookEx.
        /// </summary>
        private static IntPtr hHook = IntPtr.Zero;

        /// <summary>
        /// Last point handled by onMouseMove, used to ignore repeated reports of the same position.
        /// </summary>
        private POINT ptPrevMouseMove = new POINT();
        private DispatcherTimer playerControlsHideTimer;
        private VideoPlayFullScreenControls vpfsControls = null;

        /// <summary>
        /// The hook delegate is kept in a field so it stays referenced while native code holds it
        /// as the hook callback.
        /// </summary>
        private HookProc MouseHookProcedure;
        /// <summary>
        /// Screen position and time of the previous left press, which MouseHasClicked compares
        /// against to detect a double-click.
        /// </summary>
        private POINT ptMouse = new POINT() { x = 0, y = 0 };
        private DateTime dtMouse = DateTime.Now;

        public VideoPlayWindowFullScreen()
        {
            using (var tr = new ScopedTraceNET("VideoPlayWindowFullScreen.ctor"))
            {
                using (var trInitializeComponent = new ScopedTraceNET("VideoPlayWindowFullScreen.InitializeComponent"))
                {
                    InitializeComponent();
                }
                staticInstance = this;
                // Three-second interval. Every mouse move restarts it, so the controls hide three
                // seconds after the last movement.
                playerControlsHideTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 0, 3, 0), IsEnabled = false };
                playerControlsHideTimer.Tick += new EventHandler(HidePlayerControlsTimer);
                Loaded += new RoutedEventHandler(VideoPlayWindowFullScreen_Loaded);
                PreviewKeyDown += new KeyEventHandler(VideoPlayWindowFullScreen_PreviewKeyDown);

                DataContext = GlobalPlayerControlsDataModel.Instance;
                // These subscriptions are removed in Destroy; each handler only queues its work on
                // the UI dispatcher.
                GlobalPlayerControlsDataModel.Instance.OnAdjustVideoWindow += new EventHandler(AdjustWindow);
                GlobalPlayerControlsDataModel.Instance.OnPopToFront += new EventHandler(PopToFront);
                GlobalPlayerControlsDataModel.Instance.OnForceHideVideoWindowEvent += new EventHandler(HideVideoWindow);

                // Title
                if(TormeraComponents.TormeraInfo.Instance.IsDvdNextVersion)
                {
                    // DVD-next builds format a resource string with the app name; recorder builds
                    // swap the app name into the title from XAML.
                    Title = string.Format(BelsaTra.Utils.GUIUtils.GetStringResource("Video_Player_Name_DVDNext"), TormeraComponents.MainWndStatus.Instance.AppNameForGui);
                }
                else
                {
                    if(TormeraComponents.TormeraInfo.Instance.IsPelmerelTVRecorder)
                        Title = Title.Replace("Tormera", TormeraComponents.TormeraInfo.Instance.AppName4GUI);
                }
            }
        }

        // must be called when the horizontal layout is set 
        public void SetInitialHook()
        {
            // AddHook runs only after two ApplicationIdle passes: the outer post queues the inner
            // one, which then waits behind any work queued in between.
            UIDispatcher.BeginInvoke
            (
                DispatcherPriority.ApplicationIdle,
                new Action
                (() =>
                    UIDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, (new Action(() => AddHook())))
                )
            );
        }

        /// <summary>
        /// Removing with new delegates works because they wrap the same method on the same instance
        /// and so compare equal to the ones added. Clearing staticInstance makes later hook and
        /// external calls do nothing.
        /// </summary>
        public void Destroy()
        {
            RemoveHook();
            GlobalPlayerControlsDataModel.Instance.OnAdjustVideoWindow -= new EventHandler(AdjustWindow);
            GlobalPlayerControlsDataModel.Instance.OnPopToFront -= new EventHandler(PopToFront);
            GlobalPlayerControlsDataModel.Instance.OnForceHideVideoWindowEvent -= new EventHandler(HideVideoWindow);
            staticInstance = null;
        }

        void InitChrome(bool add)
        {
            try
            {
                // Removes any WindowChrome from the window, logging a failure instead of
                // rethrowing it.
                WindowChrome.SetWindowChrome(this, null);
            }
            catch (Exception e)
            {
                Logger.Instance().WriteLog(LogLevels.LOG_EXCEPTION,
                    "Exception in VideoPlayWindowFullScreen.InitChrome " + e.Message);
            }
        }

        void onMouseMove(POINT pt)
        {
            onMouseMove(pt.x, pt.y);
        }

        /// <summary>
        /// Safe to call from another thread. The move is marshalled at Input priority and is
        /// dropped if no window exists when it runs.
        /// </summary>
        public static void onMouseMoveExternal(int x, int y) // staticInstance can be NULL 
        {
            UIDispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() => onMouseMoveInternal(x, y)));
        }

        static private void onMouseMoveInternal(int x, int y)
        {
            if (staticInstance != null)
                staticInstance.onMouseMove(x, y);
        }

        void onMouseMove(int x, int y)
        {
            // Only real movement restarts the hide timer; a report of (100,200) right after
            // (100,200) is ignored.
            if (x == ptPrevMouseMove.x && y == ptPrevMouseMove.y)
                return;
            ptPrevMouseMove.x = x;
            ptPrevMouseMove.y = y;
            showPlayerControlsWithTimer();
        }

        public void ESCPressed() // GlobalPlayerControlsDataModel.Instance.IsVideoFullScreen MUST be checked before the call 
        {
            GlobalPlayerControlsDataModel.Instance.restoreFromFullScreen();
        }

        void VideoPlayWindowFullScreen_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                ESCPressed();
            }
        }

        void VideoPlayWindowFullScreen_Loaded(object sender, RoutedEventArgs e)
        {
            InitChrome(false);
            ResizeMode = System.Windows.ResizeMode.NoResize;
            WindowState = System.Windows.WindowState.Maximized;
        }

        /// <summary>
        /// Closing is cancelled, so the instance stays usable; the window is only hidden, with
        /// playback stopped.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            HideWindow(true);
        }

        public void AdjustWindow(object sender, EventArgs e)
        {
            // The resize is queued at Background priority, after input and rendering work already
            // waiting on the dispatcher.
            UIDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => ResizeByVideo()));
        }

        public void PopToFront(object sender, EventArgs e)
        {
            UIDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
            {
                GUIUtils.PopWindowToFront(this);
                return;
            }));
        }

        public void HideVideoWindow(object sender, EventArgs e)
        {
            // is called from "Mini Visualization" - e.g. 
            UIDispatcher.BeginInvoke(DispatcherPriority.Loaded, new Action(() => HideWindow(false)));
        }

        void HideWindow(bool bStop)
        {
            // Window closing and PlayerControlsClosing pass true to stop playback; the
            // model-driven hides pass false and keep it running.
            if (bStop)
                GlobalPlayerControlsDataModel.Instance.CurrentPlayList.stopCurrentItem();
            Visibility = System.Windows.Visibility.Hidden;
        }

        void ResizeByVideo()
        {
            // The window stays visible only while video plays in full-screen mode; otherwise it
            // hides without stopping playback.
            if (GlobalPlayerControlsDataModel.Instance.IsPlayingVideo == false
                || GlobalPlayerControlsDataModel.Instance.IsVideoFullScreen == false)
            {
                if (IsVisible)
                    HideWindow(false);
            }
            else
            {
                if (IsVisible == false)
                {
                    Visibility = System.Windows.Visibility.Visible;
                    Activate();
                }

                // FullScreen runs on every adjust that keeps full screen, reinstalling the hook
                // and re-showing the controls each time.
                FullScreen();
            }
        }

        void FullScreen()
        {
            // AddHook first removes the hook held in hHook before installing a new one.
            UIDispatcher.BeginInvoke(DispatcherPriority.DataBind, new Action(() => AddHook()));

            showPlayerControlsWithTimer();
            Mouse.SetCursor(Cursors.Arrow);
        }

        int getFullScreenControlsBottomMargin()
        {
            // The controls are raised by 32 only for a TV program display item whose HTML video
            // controls are not hidden; otherwise they sit at the screen bottom.
            if (!GlobalPlayerControlsDataModel.Instance.HideTVHtmlVideoControls &&
                    GlobalPlayerControlsDataModel.Instance.CurrentPlayingItem is TormeraComponents.TVProgram_LivingItemDisplayData)
                return 32;
            return 0;
        }

        void ChangeVisibilityOfPlayerControls(bool bNewValue)
        {
            // A hidden window never shows controls, so a request to show becomes a hide while
            // IsVisible is false.
            if (IsVisible == false)
                bNewValue = false;

            if (bNewValue)
            {

                // A controls window is created only when none exists; while one is up, further
                // show requests leave it as is.
                if (vpfsControls == null)
                {
                    vpfsControls = new VideoPlayFullScreenControls();
                    vpfsControls.Owner = this;
                    vpfsControls.Left = 0;
                    // Placed along the bottom edge across the full primary screen width. On a
                    // 1080-high screen with 100-high controls and margin 32, Top is 1080 - 100 -
                    // 32 = 948.
                    vpfsControls.Top = SystemParameters.PrimaryScreenHeight - vpfsControls.Height - getFullScreenControlsBottomMargin();
                    vpfsControls.Width = SystemParameters.PrimaryScreenWidth;
                    // Show is deferred to Background priority and skipped if a hide has already
                    // cleared vpfsControls.
                    UIDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    {
                        if (vpfsControls != null)
                            vpfsControls.Show();
                    }));
                }
            }
            else
            {
                if (vpfsControls != null)
                {
                    vpfsControls.Hide();
                    // The reference is dropped after SoftClose, so the next show builds a fresh
                    // controls window.
                    vpfsControls.SoftClose();
                    vpfsControls = null;
                }
            }
        }

        /// <summary>
        /// Called when the controls window closes. The reference is dropped and the video window is
        /// hidden with playback stopped.
        /// </summary>
        public void PlayerControlsClosing()
        {
            vpfsControls = null;
            HideWindow(true);
        }

        void showPlayerControlsWithTimer()
        {
            // Stopping and restarting resets the countdown, so the three seconds count from the
            // latest call.
            if (playerControlsHideTimer.IsEnabled)
                playerControlsHideTimer.Stop();
            playerControlsHideTimer.Start();
            playerControlsHideTimer.IsEnabled = true;
            ChangeVisibilityOfPlayerControls(true);
        }

        void hidePlayerControlsWithTimer()
        {
            playerControlsHideTimer.Stop();
            playerControlsHideTimer.IsEnabled = false;
            ChangeVisibilityOfPlayerControls(false);
        }

        void HidePlayerControlsTimer(object sender, EventArgs e)
        {
            hidePlayerControlsWithTimer();
        }

        /// <summary>
        /// Installs a WH_MOUSE hook for the current thread only, with no module handle, so it sees
        /// mouse messages for this thread's windows. If installation fails, hHook stays zero, which
        /// RemoveHook treats as nothing to remove.
        /// </summary>
        private void AddHook()
        {
            RemoveHook();
            MouseHookProcedure = new HookProc(VideoPlayWindowFullScreen.MouseHookProc);

            using (Process curProcess = Process.GetCurrentProcess())
            using (ProcessModule curModule = curProcess.MainModule)
            {
                hHook = User32.SetWindowsHookEx(Win32Enums.HookType.WH_MOUSE, 
                    MouseHookProcedure, IntPtr.Zero, AppDomain.GetCurrentThreadId()); ;
            }
            if (hHook == IntPtr.Zero)
            {
                ; // "Not installed!"
            }
        }

        /// <summary>
        /// hHook is reset only after a successful unhook; if unhooking fails, the handle is kept.
        /// </summary>
        private void RemoveHook()
        {
            if (hHook == IntPtr.Zero)
                return;
            bool success = User32.UnhookWindowsHookEx(hHook);
            if (!success)
            {
                ;
            }
            else
                hHook = IntPtr.Zero;

        }

        public static IntPtr MouseHookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // Negative codes skip all processing and go straight to the next hook, as the hook
            // contract requires.
            if (nCode >= 0)
            {
                if (staticInstance != null)
                {
                    if (wParam.ToInt32() == (int)Win32Defs.WM.WM_MOUSEMOVE)
                    {
                        // lParam points at a MOUSEHOOKSTRUCT whose pt is the cursor's screen
                        // position.
                        MOUSEHOOKSTRUCT mouseHookStruct = (MOUSEHOOKSTRUCT)Marshal
                               .PtrToStructure(lParam, typeof(MOUSEHOOKSTRUCT));
                        staticInstance.onMouseMove(mouseHookStruct.pt);
                    }

                    if (wParam.ToInt32() == (int)Win32Defs.WM.WM_LBUTTONDOWN)
                        staticInstance.MouseHasClicked();
                }
            }
            // Every message continues down the hook chain, so this hook only observes mouse input.
            return User32.CallNextHookEx(hHook, nCode, wParam, lParam);
        }

        /// <summary>
        /// A left press counts as a double-click when the cursor is at the same point as the
        /// previous press and that press was under half a second ago. For example, presses at 10.0
        /// s and 10.3 s at one point toggle; 10.0 s and 10.6 s do not.
        /// </summary>
        private void MouseHasClicked()
        {
            POINT ptMouseTemp = new POINT();
            // Presses while no video plays return before dtMouse is updated, so they cannot pair
            // with a later press.
            if (!GlobalPlayerControlsDataModel.Instance.IsPlayingVideo)
                return;
            DateTime dtNow = DateTime.Now;
            if (User32.GetCursorPos(ref ptMouseTemp))
            {
                if ((ptMouse.x == ptMouseTemp.x && ptMouse.y == ptMouseTemp.y) // mouse didn't change 
                    && (dtMouse.AddSeconds(0.5) > dtNow)) // dbl-click is no slower than half a second 
                {
                    UIDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    {
                        onDblClick(ptMouseTemp);
                    }));
                }
                ptMouse = ptMouseTemp;
            }
            // The press time is recorded even when GetCursorPos fails, while ptMouse keeps the
            // last good position.
            dtMouse = dtNow;
        }
        

        private static POINT ptMouseDblClickExternal = new POINT();
        private static DateTime dtMouseDblClickExternal = DateTime.Now;

        public static void onDblClickExternal(int x, int y) // staticInstance can be NULL 
        {
            UIDispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() => onDblClickInternal(x, y)));
        }

        static private void onDblClickInternal(int x, int y)
        {
            // An external double-click within half a second of the last handled one is ignored.
            // The timestamp advances even when no window exists.
            if ((dtMouseDblClickExternal.AddSeconds(0.5) > DateTime.Now)) // has not been called immediately after onDBL 
                return;
            if (staticInstance != null)
            {
                ptMouseDblClickExternal.x = x;
                ptMouseDblClickExternal.y = y;
                staticInstance.onDblClick(ptMouseDblClickExternal);
            }
            dtMouseDblClickExternal = DateTime.Now;
        }

        /// <summary>
        /// Chooses the player control to test by mode: the full-screen one, the detached window's
        /// one, or the main window's item-display-only, main or MP control by mode and visibility.
        /// Nothing happens unless the point is over that window.
        /// </summary>
        private void onDblClick(POINT pt)
        {
            MainWnd mainWnd = System.Windows.Application.Current.MainWindow as MainWnd;
            FrameworkElement video = null;

            if (GlobalPlayerControlsDataModel.Instance.IsVideoFullScreen)
            {
                if (GUIUtils.IsMouseOverWindow(this, pt))
                    video = videoPlayerUserControl;
            }
            else if (GlobalPlayerControlsDataModel.Instance.IsVideoDetached)
            {
                if (GUIUtils.IsMouseOverWindow(mainWnd.videoPlayWnd, pt))
                    video = mainWnd.videoPlayWnd.videoPlayerUserControl;
            }
            else
            {
                if (GUIUtils.IsMouseOverWindow(mainWnd, pt))
                {
                    if (GlobalPlayerControlsDataModel.Instance.IsItemDisplayOnlyMode)
                    {
                        video = mainWnd.videoPlayerUserControl_ItemDisplayOnlyMode;
                    }
                    else
                    {
                        if (mainWnd.videoPlayerUserControl_Main.Visibility == Visibility.Visible)
                            video = mainWnd.videoPlayerUserControl_Main;
                        else
                            video = mainWnd.videoPlayerUserControl_MP;
                    }
                }
            }
            if (video != null)
                HandleDoubleClick(pt, video);
        }
        
        private void HandleDoubleClick(POINT pt, FrameworkElement video)
        {
            // The screen point is converted to control coordinates. Only a point strictly inside
            // toggles full screen, e.g. (1,1) but not (0,0) or the far edges.
            Point p = video.PointFromScreen(new Point(pt.x, pt.y));
            if (p.X > 0 && p.Y > 0 && p.X < video.ActualWidth && p.Y < video.ActualHeight)
            { // mouse on video player control 
                GlobalPlayerControlsDataModel.Instance.toggleFullScreen();
            }
        }

        private static DateTime dtKeyDownExternal = DateTime.Now;

        public static void onKeyDownExternal(int keyCode)
        {
            Trace.WriteLine("onKeyDownExternal " + keyCode);
            UIDispatcher.BeginInvoke(DispatcherPriority.Input, new Action(() => onKeyDownInternal(keyCode)));
        }

        static private void onKeyDownInternal(int keyCode)
        {
            // As on the double-click path, a key within half a second of the last handled one is
            // dropped.
            if ((dtKeyDownExternal.AddSeconds(0.5) > DateTime.Now)) // has not been called immediately after keyDown 
                return;
            if (staticInstance != null)
            {
                // Only ESC is acted on, and only while full screen, which meets ESCPressed's
                // precondition.
                switch (keyCode)
                {
                    case 27: // ESC 
                        if (GlobalPlayerControlsDataModel.Instance.IsVideoFullScreen)
                            staticInstance.ESCPressed();
                        break;
                }
            }
            dtKeyDownExternal = DateTime.Now;
        }
    }
}
