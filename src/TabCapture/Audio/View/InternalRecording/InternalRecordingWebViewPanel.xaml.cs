/*
 * Keeps a separate browser-hosting window overlaid on a container element of the main window
 * during internal recording, or parks it off-screen. ShowWindow must run first: it captures the
 * windows and zoom factor, shows the window, starts the capture browser, and hooks main-window
 * moves, container resizes and system commands. In visible mode these events copy the container's
 * screen area onto this window. Minimize and restore commands switch modes and report the new mode
 * to the view model. CloseWindow removes the hooks before closing.
 */
using TormeraCapture.Shared.InternalRecording;
using CytaRo.TabCapture.Shared;
using CytaRo.TabCapture.Shared.View.CaptureWebBrowser;
using CytaRo.TabCapture.Shared.View.InternalRecording;
using ManagedInterfaces;
using BelsaTra.Utils;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace CytaRo.TabCapture.Audio.View.InternalRecording
{
    /// <summary>
    /// Interaction logic for InternalRecordingWebViewPanel.xaml
    /// </summary>
    public partial class InternalRecordingWebViewPanel : Window, IInternalRecordingWindow
    {
        /// <summary>
        /// Win32 system-command message and its minimize and restore command codes, compared
        /// against in HandleMessages.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MINIMIZE = 0xF020;
        private const int SC_RESTORE = 0xF120;

        private readonly string windowGUID;
        /// <summary>
        /// Zoom factor captured at show time and used to scale the container's work area.
        /// </summary>
        private double sizeZoomFactor;
        private InternalRecordingViewModel viewModel;
        private object lockObject = new(); /// will be used in many places to avoid some mistakes - action in right order
        private Window mainWindow;
        private Window thisWindow;
        private FrameworkElement parentElement;
        private HwndSource hwndSource;
        private HwndSourceHook hwndSourceHook;
        /// <summary>
        /// windowModeEstablished is written last inside the lock, so IsWindowWorkingInVisibleMode
        /// sees a mode only after its setup has finished.
        /// </summary>
        private InternalRecordingWindowMode windowModeStarting;
        private InternalRecordingWindowMode windowModeEstablished;
        /// <summary>
        /// Gates reactions to moves and resizes. It is cleared while modes switch, so the switch's
        /// own layout changes are not copied back.
        /// </summary>
        private bool windowEventsHandlingAllowed;

        public InternalRecordingWebViewPanel(InternalRecordingViewModel viewModel)
        {
            InitializeComponent();
            windowGUID = Guid.NewGuid().ToString();
            this.viewModel = viewModel;
            // The parent element is taken from the view model at construction, whereas the main
            // window is captured only later, in InitWindowParameters.
            parentElement = viewModel.RecordingWindow.ParentFrameworkElement;
        }

        private void InitWindowParameters()
        {
            mainWindow = Application.Current.MainWindow;
            thisWindow = this;
            // Forced to Normal so that the position and size set next apply to the restored
            // window.
            thisWindow.WindowState = WindowState.Normal;
            sizeZoomFactor = GUIUtils.GetZoomFactor();
            CopyLocationAndSize();
        }

        private void InitCaptureBrowser()
        {
            var activeBrowserHolder = browserHolder.GetBrowserHolder();
            viewModel.BrowserHolders.PanelActivated(activeBrowserHolder);
            
            // With no active session or no internal browser, only the holder is activated, and no
            // browser is created or launched.
            var siteHintBrowser = viewModel.ActiveSessionInfo?.InternalBrowser;
            if (siteHintBrowser != null)
            {   // we are here after DS session is started or if the site hint browser was just changed
                if (viewModel.CaptureBrowser is CaptureWebBrowser captureBrowser)
                {
                    var url = viewModel.ActiveSessionInfo.SiteUrl;
                    // The capture browser is created for the session URL and given the navigation
                    // monitor before the site hint browser is launched.
                    InternalBrowserOperations.CreateCaptureBrowser(siteHintBrowser, captureBrowser, url, false);

                    captureBrowser.SetNavigationMonitor(viewModel.BrowserNavigation);
                    siteHintBrowser.Launch(siteHintBrowser.LaunchParams);
                }
            }
        }


        private void SubscribeToEvents()
        {
            mainWindow.LocationChanged += Container_LocationChanged;
            parentElement.SizeChanged += Container_SizeChanged;   // even if only windowsFormsHost should react on resizing this only Container can be handled
            // The hook is added to the main window's message source, so minimize and restore
            // commands aimed at the main window reach HandleMessages.
            hwndSource = HwndSource.FromHwnd(new WindowInteropHelper(mainWindow).Handle);
            hwndSourceHook = new HwndSourceHook(HandleMessages);
            hwndSource.AddHook(hwndSourceHook);
        }

        private void UnsubscribeFromEvents()
        {
            mainWindow.LocationChanged -= Container_LocationChanged;
            parentElement.SizeChanged -= Container_SizeChanged;
            try
            { hwndSource.RemoveHook(hwndSourceHook); }
            catch { /* exception was thrown, but no time to dig - exception on detect browser*/}
        }

        private void Container_LocationChanged(object sender, EventArgs e)
        {
            ReactToHolderContainerPositionAndSize();
        }

        private void Container_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ReactToHolderContainerPositionAndSize();
        }

        private Rect GetHolderContainerPositionAndSize()
        {
            return GUIUtils.GetElementWorkArea(parentElement, sizeZoomFactor);
        }

        private void ReactToHolderContainerPositionAndSize()
        {
            // Copying needs events allowed, the windows and a visible parent present, and visible
            // mode established. A minimized main window is ignored.
            if (windowEventsHandlingAllowed)
            if (CanReact())
            if (IsWindowWorkingInVisibleMode())
            {
                if (mainWindow.WindowState == WindowState.Normal || mainWindow.WindowState == WindowState.Maximized)  // don't react on state minimized
                {   // even for IE - this seems to set correctly the coordinates and the size
                    thisWindow.WindowState = WindowState.Normal;  // in case the IE when loading some site has increase the windows size above that one of monitor bounds!!!
                    CopyLocationAndSize();
                }
            }
        }

        private void CopyLocationAndSize()
        {
            // Does nothing when CanReact fails, so calls made before InitWindowParameters, or
            // while the parent is hidden, leave the window where it is.
            if (CanReact())
            {
                var rect = GetHolderContainerPositionAndSize();
                thisWindow.Left = rect.Left;
                thisWindow.Top = rect.Top;
                thisWindow.Width = rect.Width;
                thisWindow.Height = rect.Height;
            }
        }

        private bool CanReact()
        {
            return parentElement != null && parentElement.IsVisible && thisWindow != null && mainWindow != null;
        }

        public void ShowWindow(bool makeVisible)
        {
            // InitWindowParameters must run before SubscribeToEvents and the mode change, because
            // both use the main window it captures.
            InitWindowParameters();
            Show();
            InitCaptureBrowser();
            SubscribeToEvents();

            ActivateVisibilityMode(makeVisible);
        }

        public void CloseWindow()
        {
            // The holder is navigated to an empty URL before unhooking. The main window is then
            // activated so that it has focus once this window closes.
            NavigateToUrl(string.Empty);
            UnsubscribeFromEvents();

            if (!mainWindow.IsActive)
                mainWindow.Activate();
            
            Close();
        }

        public bool IsWindowWorkingInVisibleMode()
        {
            lock (lockObject)
            {
                return  windowModeEstablished == InternalRecordingWindowMode.VISIBLE;
            }
        }

        /// <summary>
        /// Switches only when the requested mode differs from the established one, so repeated
        /// calls do nothing. The nested locks in the callees re-enter, because a C# lock is
        /// reentrant on the same thread.
        /// </summary>
        public void ActivateVisibilityMode(bool makeVisible)
        {
            lock (lockObject)
            { 
                if (makeVisible)
                {
                    if (!IsWindowWorkingInVisibleMode())
                        ActivateVisibleMode();
                }
                else
                {
                    if (IsWindowWorkingInVisibleMode())
                        ActivateInvisibleMode();
                }
            }
        }

        private void ActivateVisibleMode()
        {
            lock (lockObject)
            {
                windowModeStarting = InternalRecordingWindowMode.VISIBLE;
                // Making the main window the owner keeps this window above it. Layout is updated
                // first so that the container's area is current before it is copied.
                thisWindow.Owner = mainWindow;
                parentElement.UpdateLayout();
                CopyLocationAndSize();
                if (!thisWindow.IsActive)
                    thisWindow.Activate();
                
                // Event handling is enabled before the mode is recorded as established.
                windowEventsHandlingAllowed = true;
                windowModeEstablished = InternalRecordingWindowMode.VISIBLE;
            }
        }

        private void ActivateInvisibleMode()
        {
            lock (lockObject)
            {
                windowModeStarting = InternalRecordingWindowMode.MINIMIZED;
                // Events are disabled first, so main-window moves do not pull the parked window
                // back over the container.
                windowEventsHandlingAllowed = false;
                thisWindow.Owner = null;
                thisWindow.WindowState = WindowState.Normal;
                // The window's top-left is placed at the work area's width and height. For
                // example, a 1920 by 1040 area gives (1920, 1040), so the shown window sits
                // outside the visible area.
                thisWindow.Left = SystemParameters.WorkArea.Width;
                thisWindow.Top = SystemParameters.WorkArea.Height;

                windowModeEstablished = InternalRecordingWindowMode.MINIMIZED;
            }
        }

        public IInternalBrowserHolder GetBrowserHolder()
        {
            // Returns the first child of the container that implements IInternalBrowserHolder, or
            // null when there is none.
            foreach (var child in browserHolderContainer.Children)
            if (child is IInternalBrowserHolder activeBrowserHolder)
                return activeBrowserHolder;

            return null;
        }

        public void NavigateToUrl(string url)
        {
            this.GetBrowserHolder()?.NavigateToUrl(url);
        }

        public void ChangeWindowState(WindowState windowState)
        {
            // Maximized is treated the same as Normal. Nothing happens when CanReact fails.
            if (CanReact())
                switch (windowState)
                {
                    case WindowState.Minimized:
                        EnterMinimizedWindowState();
                        break;
                    case WindowState.Normal:
                    case WindowState.Maximized:
                        EnterNormalWindowState();
                        break;
                }
        }

        private void EnterMinimizedWindowState()
        {
            // Handling is suspended while the mode changes and the view model is updated, then
            // turned back on. In minimized mode, the visible-mode check still blocks copying.
            windowEventsHandlingAllowed = false;
            ActivateVisibilityMode(false);
            viewModel.RecordingWindow.Mode = InternalRecordingWindowMode.MINIMIZED;
            windowEventsHandlingAllowed = true;
        }

        private void EnterNormalWindowState()
        {
            windowEventsHandlingAllowed = false;
            ActivateVisibilityMode(true);
            viewModel.RecordingWindow.Mode = InternalRecordingWindowMode.VISIBLE;
            windowEventsHandlingAllowed = true;
        }

        /// <summary>
        /// Accepts the request and does nothing.
        /// </summary>
        public void ActivateFullscreen(bool activate) { }

        /// <summary>
        /// Minimize and restore commands sent to the main window switch this window's mode. handled
        /// is never set and zero is returned, so the main window still processes the command
        /// itself.
        /// </summary>
        private IntPtr HandleMessages(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_SYSCOMMAND)
            {
                switch (wParam.ToInt32())
                {
                    case SC_RESTORE:
                        ChangeWindowState(WindowState.Normal);
                        break;
                    case SC_MINIMIZE:
                        ChangeWindowState(WindowState.Minimized);
                        break;
                    default:
                        break;
                }
            }
            return IntPtr.Zero;
        }
    }
}
