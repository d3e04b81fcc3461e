/*
 * Shows a music universe control next to a search view in its own window, either as a standalone
 * app window or as a full-screen view of an embedded one. InitializeMusicUniverseFullScreen must
 * be called after construction: it moves the given controls into the window's panels, binds
 * DataContext to the control's data model and picks standalone or embedded behaviour. Only the
 * standalone mode hooks native window messages, reshapes the window chrome on load, hides some
 * player buttons, forces auto-play and adds a no-internet control. The data model's IsMaximized
 * flag follows the window state on each resize, and closing empties both panels.
 */
using SearchMusic;
using Microsoft.Windows.Shell;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using Utils;

namespace CytaRo.MusicUniverse
{
    public partial class MUFullScreenWindow : WPFWindow
    {
        #region variables
        /// <summary>
        /// Set by InitializeMusicUniverseFullScreen and used only during standalone setup to switch
        /// on auto-play.
        /// </summary>
        private SearchMusicBusinessLogic searchBusinessLogic = null;
        private MusicUniverseUserControl _musicUniverseUserControl;
       
        /// <summary>
        /// Feeds ResizeBorderThickness in ApplyChrome, where it is raised to at least 3.
        /// </summary>
        private double windowResizeMargin = 5;

        /// <summary>
        /// Multiplies the top bar height when ApplyChrome sets the caption height; at 1 the bar's
        /// actual height is used unchanged.
        /// </summary>
        private double zoomFactor = 1;

        #endregion variables

        #region constructor

        public MUFullScreenWindow()
        {
            InitializeComponent();            
        }

        private void MUFullScreenWindow_SourceInitialized(object sender, EventArgs e)
        {
            // Runs only in standalone mode, once the native handle exists, so the hook below can
            // see every message sent to this window.
            IntPtr handle = (new WindowInteropHelper(this)).Handle;
            HwndSource hwndSource = HwndSource.FromHwnd(handle);

            hwndSource.AddHook(WindowNativeMessagesHandler);
        }

        [SuppressMessage("Style", "IDE0060:Remove unused parameter")]
        private IntPtr WindowNativeMessagesHandler(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                // The window's minimum size goes to GUIUtils; marking the message handled stops
                // default processing of it.
                case GUIUtils.WM_GETMINMAXINFO:
                    GUIUtils.WmGetMinMaxInfo_AdjustedToWorkArea(hwnd, lParam, (int)MinWidth, (int)MinHeight);
                    handled = true;
                    break;
            }

            return (IntPtr)0;
        }

        /// <summary>
        /// Panel.Children.Add requires that neither control already has a parent, so both must have
        /// been detached from any earlier host before this call.
        /// </summary>
        public void InitializeMusicUniverseFullScreen(MusicUniverseUserControl muUserControl, UIElement normalView, SearchMusicBusinessLogic searchBusinessLogic)
        {
            this._musicUniverseUserControl = muUserControl;
            DataContext = _musicUniverseUserControl.GetDataModel();
            parentOfMusicUniverse.Children.Add(muUserControl);
            parentOfSearchNormalView.Children.Add(normalView);
            this.searchBusinessLogic = searchBusinessLogic;
            _musicUniverseUserControl.GetDataModel().IsMaximized = true;
            ApplySettingsAccordingToMUVersion(normalView);
        }

        private void ApplySettingsAccordingToMUVersion(UIElement normalView)
        {
            if (this._musicUniverseUserControl.GetDataModel().IsStandaloneMusicUniverse)
            {
                // These handlers are attached here, so this method must run before the window is
                // shown; SourceInitialized fires when the handle is created and would be missed
                // afterwards.
                SourceInitialized += MUFullScreenWindow_SourceInitialized;
                StateChanged += MUFullScreenWindow_StateChanged;

                this.searchBusinessLogic.SetAlwaysAutoPlayForMusicUniverse();
                buttonUpdate.Visibility = Visibility.Collapsed;
                HideSomePlayerButtons();
                AddNoInternetControl();
            }
            else
            {
                // Embedded mode only takes the zoom factor from GUIUtils; it adds no message hook
                // and no custom chrome.
                ZoomFactor = GUIUtils.GetZoomFactor();
            }
        }


        private void HideSomePlayerButtons()
        {
            // Hidden rather than Collapsed, so the hidden buttons keep their layout space; the
            // named lookups below skip elements that are not found.
            var bonuseButtons = GUIUtils.FindVisualChildren<EqualizerButton>(playerControlsMusicUniverse);
            bonuseButtons.ForEach(x => x.Visibility = Visibility.Hidden);

            var rightControls = GUIUtils.FindName<Grid>("parentOf_right_controls", playerControlsMusicUniverse);
            if (rightControls != null) rightControls.Visibility = Visibility.Hidden;

            var shuffleButton = GUIUtils.FindName<Button>("buttonShuffle", playerControlsMusicUniverse);
            if (shuffleButton != null) shuffleButton.Visibility = Visibility.Hidden;
        }

        private void AddNoInternetControl()
        {
            var noInternetUserControl = new NoInternetAvailableUserControl();
            noInternetUserControl.Margin = new Thickness(0);
            // Placed in row 2 of mainGrid, spanning two columns.
            noInternetUserControl.SetValue(Grid.RowProperty, 2);
            noInternetUserControl.SetValue(Grid.ColumnSpanProperty, 2);
            mainGrid.Children.Add(noInternetUserControl);
        }
        #endregion constructor

        #region event handler

        private void WPFWindow_Closing(object sender, CancelEventArgs e)
        {
            // Detaching both children lets the same control instances be added to another parent
            // after this window closes.
            parentOfMusicUniverse.Children.Clear();
            parentOfSearchNormalView.Children.Clear();
        }
        private void OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                // Escape leaves full screen only when embedded; the standalone window ignores the
                // key.
                if (!this._musicUniverseUserControl.GetDataModel().IsStandaloneMusicUniverse)
                {
                    _musicUniverseUserControl.ExitFullScreen();
                }
            }
        }

        private void WPFWindow_Loaded(object sender, RoutedEventArgs e)
        {
            /// Flash card controls accessible behind mini player. MU should show on top.  Return is that the window no longer floats above the main window.
            Topmost = false;
            if (_musicUniverseUserControl.GetDataModel().IsStandaloneMusicUniverse)
            {
                ApplyChrome();
            }
        }

        private void buttonMaximize_Click(object sender, RoutedEventArgs e)
        {
            // Toggles between Maximized and Normal; the resulting size change updates IsMaximized
            // in WPFWindow_SizeChanged.
            WindowState = (WindowState == System.Windows.WindowState.Maximized) ? WindowState.Normal : WindowState.Maximized;
        }

        private void buttonMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = (WindowState == System.Windows.WindowState.Minimized) ? WindowState.Normal : WindowState.Minimized;
        }

        private void buttonExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion event handler

        #region methods
        public void ApplyChrome()
        {
            using (new ScopedTraceNET("MUFullScreenWindow.ApplyChrome"))
            {
                // Without the MainWndCornerRadius resource no chrome is applied and the window
                // keeps its default frame.
                if (GUIUtils.ExistsResource("MainWndCornerRadius"))
                {
                    try
                    {
                        // gridTopBar.ActualHeight is only known after layout, which is why this
                        // runs from Loaded; with a 40-pixel bar and zoomFactor 1 the top 40 pixels
                        // act as the caption, and windowResizeMargin 5 gives a 5-pixel resize
                        // border.
                        var windowChrome = new WindowChrome
                        {
                            ResizeBorderThickness = new Thickness((int)Math.Max(3, windowResizeMargin)),
                            CornerRadius = (CornerRadius)GUIUtils.GetResource("MainWndCornerRadius"),
                            GlassFrameThickness = new Thickness(0, 3, 3, 3),
                            CaptionHeight = gridTopBar.ActualHeight * zoomFactor
                        };

                        WindowChrome.SetWindowChrome(this, windowChrome);
                    }
                    catch (Exception ex)
                    {
                        // The error is logged and not rethrown, so the window stays open with its
                        // default frame.
                        Logger.Instance().WriteLog(LogLevels.LogError, "Exception in ApplyChrome. " + ex.Message);
                    }
                }
            }
        }
        #endregion methods

        private void WPFWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Minimized counts as not maximized, so the flag is false after minimizing and true
            // only in the Maximized state.
            switch (WindowState)
            {
                case System.Windows.WindowState.Normal:
                case System.Windows.WindowState.Minimized:
                    _musicUniverseUserControl.GetDataModel().IsMaximized = false;
                    break;
                case System.Windows.WindowState.Maximized:
                    _musicUniverseUserControl.GetDataModel().IsMaximized = true;
                    break;
            }
        }

        private void buttonUpdate_Click(object sender, RoutedEventArgs e)
        {
            Dialog_API.DialogAPI.Instance.ShowUpdateDialog();
        }

        private void btnOnLogo_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        private void MUFullScreenWindow_StateChanged(object sender, EventArgs e)
        {
            // When the window is restored to Normal and sysDPI is above 1, its size is reset to a
            // fixed 1000 by 600; otherwise the earlier normal size is kept.
            if (WindowState == System.Windows.WindowState.Normal && GUIUtils.sysDPI > 1)
            {
                Width = 1000;
                Height = 600;
            }
        }
    }
}
