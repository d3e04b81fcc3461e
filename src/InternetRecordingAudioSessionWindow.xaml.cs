/*
 * Runs the floating window of an internet recording session. SetDataModel must be called before
 * the window loads, because every handler below uses the session and data model it stores. That
 * call restores the saved position, keeps the window inside the work area and sets up the search
 * popup. Typing in the search box updates the sites query and opens or closes the popup. Once
 * loaded, the window writes its geometry back to the session, keeps it in sync on every move and
 * resize, and starts a one-second timer that brings it back to the top. Stopping or closing ends
 * the capture session and the download queue. A stop first asks for confirmation when an active
 * queue still holds items. Debug hot keys are registered on load and removed on unload when the
 * config enables them.
 */
using Capture;
using BelsaTra.Utils;
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for InternetRecordingAudioSessionWindow.xaml
    /// </summary>
    public partial class InternetRecordingAudioSessionWindow : WPFWindow
    {
        private InternetRecordingAudioSession _audioSession;
        private ICaptureDataModel dataModel = null;
        /// <summary>
        /// Created with the window; Interval and the Tick handler are set only when the window
        /// loads.
        /// </summary>
        private DispatcherTimer _topmostTimer = new DispatcherTimer();
        private ChooseAudioSourceViewModel chooseSourceViewModel;
        private UniversalAudioSearchPopup universalAudioSearchPopup = null;
        private Utils.HotKeyHost debugHotKeyHost;
        private bool debugHotKeysEnabled = false;
        private ActiveTagPollingBrokenOnHotKey activeTagPollingBrokenOnHotKey;
        private ActiveTagPollingBrokenOffHotKey activeTagPollingBrokenOffHotKey;

        public InternetRecordingAudioSessionWindow()
        {
            InitializeComponent();
        }

        public void SetDataModel(InternetRecordingAudioSession audioSession, ICaptureDataModel dataModel)
        {
            _audioSession = audioSession;
            this.dataModel = dataModel;
            // The hot key setting is read once here, so a later config change does not affect this
            // window.
            debugHotKeysEnabled = _audioSession.DataModel.AudioDataModel.Config.DebugHotKeysEnabled;

            DataContext = _audioSession;

            Left = _audioSession.Left;
            Top = _audioSession.Top;
            Width = _audioSession.Width;
            // Pulls the window back when its right edge would pass the work area width. For
            // example, with a work area of 0 and 1920, a width of 400 and a left of 1700, the edge
            // is at 2100, so Left becomes 1520.
            if (Left + Width > SystemParameters.WorkArea.Width)
            {
                Left = SystemParameters.WorkArea.Left + SystemParameters.WorkArea.Width - Width;
            }
            // Runs after the right-edge check, so a window wider than the work area, which would
            // get a negative Left there, falls back to the session default.
            if (Left < 0)
            {
                Left = _audioSession.DefaultLeft;
            }
            if (Top < 0)
            {
                Top = _audioSession.DefaultTop;
            }

            // This view model works in direct downloading mode and is shared with the popup, so
            // the query written in the search handler is the one the popup shows.
            chooseSourceViewModel = new ChooseAudioSourceViewModel(dataModel.AudioDataModel, dataModel.DomainRecognizer, SitesFactoryWorkingMode.DIRECT_DOWNLOADING_ONLY);
            universalAudioSearchPopup = new UniversalAudioSearchPopup();
            universalAudioSearchPopup.SetDataModel(dataModel, chooseSourceViewModel);
            // Closing the popup clears the search box.
            universalAudioSearchPopup.Closed += delegate (object a, System.EventArgs b) { OnUniversalAudioSearchPopupClosed(); };
        }


        private void searchControl_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // The query is updated on every change before the popup is opened or closed.
            chooseSourceViewModel.AudioSitesFactory.SearchQuery = searchControl.NormalText;

            if (string.IsNullOrEmpty(searchControl.NormalText))
            {
                // Emptying the search box closes the popup.
                universalAudioSearchPopup.IsOpen = false;
            }
            else
            {
                if (!universalAudioSearchPopup.IsOpen)
                {
                    universalAudioSearchPopup.PlacementTarget = searchControl;
                    // Custom placement positions the popup below the search control.
                    universalAudioSearchPopup.Placement = PlacementMode.Custom;
                    universalAudioSearchPopup.CustomPopupPlacementCallback += new CustomPopupPlacementCallback(GUIUtils.placePopupBelowTarget);
                    universalAudioSearchPopup.IsOpen = true;
                }
            }
        }

        private void OnUniversalAudioSearchPopupClosed()
        {
            // Writes only when there is text, so an already empty box is left untouched.
            if (!string.IsNullOrEmpty(searchControl.NormalText))
            {
                searchControl.NormalText = string.Empty;
            }
        }

        #region Event handling
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Stores the position as it stands after loading, including any correction from
            // SetDataModel, and stores the actual rendered height.
            _audioSession.Left = Left;
            _audioSession.Top = Top;
            _audioSession.Height = ActualHeight;

            StartTopmostTimer();

            // Registration needs the window's HwndSource, which exists once the window has been
            // loaded.
            if (debugHotKeysEnabled) AddHotKeys(_audioSession);
        }

        private void Window_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (debugHotKeysEnabled) RemoveHotKeys();

            StopTopmostTimer();
        }

        private void Window_LocationChanged(object sender, System.EventArgs e)
        {
            // Keeps the session's stored position equal to the window's position after every move.
            _audioSession.Left = Left;
            _audioSession.Top = Top;
        }

        private void Window_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            _audioSession.Height = ActualHeight;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A left press anywhere not handled by a child starts dragging the window.
            DragMove();
        }

        private void CaptureSessionHeaderControl_Help(object sender, System.Windows.RoutedEventArgs e)
        {
            // Runs the Help command with no parameter and no target.
            ApplicationCommands.Help.Execute(null, null);
        }

        private void CaptureSessionHeaderControl_Minimize(object sender, System.Windows.RoutedEventArgs e)
        {
            WindowState = System.Windows.WindowState.Minimized;
        }

        private void CaptureSessionHeaderControl_SessionClosed(object sender, System.Windows.RoutedEventArgs e)
        {
            // Ends the capture session and then stops any download queue, without asking first.
            _audioSession.stopCaptureSession();
            StopQueueDownloading();
        }

        private void Window_Closed(object sender, System.EventArgs e)
        {
            _audioSession.stopCaptureSession();

            // Because, the window can only be closed, if the downloading queue was empty, this
            // can be skipping here isn't more dialog or message for the queue closing.
            StopQueueDownloading();
        }

        /// <summary>
        /// The confirmation dialog appears only when a queue exists, is active and still holds
        /// items. If the user declines, the method returns and the session keeps running.
        /// </summary>
        private void onStop(object sender, System.Windows.RoutedEventArgs e)
        {
            // The user want to close the window. But is here maybe the case, that the download queue has unfinished items
            // and a active downloading process should be running. In this case, ask the user.
            if (dataModel.AudioDataModel.DownloadingQueue != null && 
                dataModel.AudioDataModel.DownloadingQueue.GetQueueState() == QueueState.ACTIVE)
            {
                if (!dataModel.AudioDataModel.DownloadingQueue.IsDownloadingQueueEmpty())
                {
                    if (!dataModel.AudioDataModel.DownloadingQueue.StopTheQueueDownloadingFromDialog())
                    {
                        return;
                    }
                }
            }

            _audioSession.stopCaptureSession();
            StopQueueDownloading();
        }

        private void StopQueueDownloading()
        {
            // A missing queue is allowed, and nothing needs to be stopped then.
            if (dataModel.AudioDataModel.DownloadingQueue != null)
            {
                dataModel.AudioDataModel.DownloadingQueue.StopTheQueueDownloading();
            }
        }
        #endregion

        #region private methods
        private void StartTopmostTimer()
        {
            // The topmost state is renewed once per second.
            _topmostTimer.Interval = System.TimeSpan.FromMilliseconds(1000);
            _topmostTimer.Tick += (s1, e1) => SetTopmost();
            _topmostTimer.Start();
        }

        private void StopTopmostTimer()
        {
            if (_topmostTimer != null) _topmostTimer.Stop();
        }

        private void SetTopmost()
        {
            // Skips renewing while the pointer is over the window.
            if (IsMouseOver) return;

            SessionWindowUtils.SetTopmostWindow(this);
        }

        private void AddHotKeys(CaptureSession captureSession)
        {
            // The cast expects the presentation source of a loaded window, which is why this runs
            // from Window_Loaded.
            debugHotKeyHost = new Utils.HotKeyHost((System.Windows.Interop.HwndSource)PresentationSource.FromVisual(this));

            activeTagPollingBrokenOnHotKey = new ActiveTagPollingBrokenOnHotKey(captureSession);
            activeTagPollingBrokenOffHotKey = new ActiveTagPollingBrokenOffHotKey(captureSession);

            // If the first registration throws, the second is not tried; the failure is only
            // written to the log.
            try
            {
                debugHotKeyHost.AddHotKey(activeTagPollingBrokenOnHotKey);
                debugHotKeyHost.AddHotKey(activeTagPollingBrokenOffHotKey);
            }
            catch (Utils.HotKeyAlreadyRegisteredException exception)
            {
                Logger.Instance().WriteLog(LogLevels.ERR_ADR, "InternetRecordingAudioSessionWindow.AddHotKeys(): hotKey already registered " + exception.Message);
            }
        }

        private void RemoveHotKeys()
        {
            // Returns when AddHotKeys never ran, for example with debug hot keys turned off.
            if (debugHotKeyHost == null) return;

            debugHotKeyHost.RemoveHotKey(activeTagPollingBrokenOnHotKey);
            debugHotKeyHost.RemoveHotKey(activeTagPollingBrokenOffHotKey);
        }
        #endregion
    }
}
