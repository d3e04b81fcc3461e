/*
 * Hosts a WPF window for a screen-video capture session and drives it through a state machine
 * whose current state lives in the session's State property. ChangeState posts each transition to
 * the UI dispatcher, where the leaving state's end handler runs, the new state is assigned and the
 * entering state's start handler runs. Three dispatcher timers poll the session: once a second for
 * detected playback while Detecting, once a second for maximum duration or a stall while
 * Recording, and every 100 ms until recording stops while Finalizing. A fourth timer puts this
 * window and its sticker window back on top each second, and the window's position and size are
 * copied back into the session whenever they change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

using Capture;

using BelsaTra.RSControls;
using BelsaTra.Utils;

using TormeraComponents;

namespace CytaRo
{
    public partial class RecordScreenVideoSessionWindow : WPFWindow, IRecordScreenVideoSessionStateChanger
    {
        private IRecordScreenVideoSession _recordScreenVideoSession;
        private IRecordScreenVideoSticker _sticker;

        /// <summary>
        /// Companion window for the sticker; created in Window_Loaded, destroyed in
        /// Window_Unloaded, and asked to stay topmost and to switch minimalistic mode.
        /// </summary>
        RecordScreenVideoStickerWindowHolder _stickerWindow;

        /// <summary>
        /// Window visibility saved when the session reports that video detection started, and
        /// restored when it reports that detection ended.
        /// </summary>
        private Boolean _visibileOnVideoDetectionStart = true;

        /// <summary>
        /// Sticker frame visibility saved on entering Detecting in manual mode and restored on
        /// leaving Detecting.
        /// </summary>
        private Boolean _stickerFrameVisibleOnDetectionStarted = false;

        /// <summary>
        /// Each state timer gets its interval and Tick handler once, from InitStates, and the
        /// topmost timer from StartTopmostTimer; the state handlers only start and stop them.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer _topmostTimer = new System.Windows.Threading.DispatcherTimer();
        private System.Windows.Threading.DispatcherTimer _detectionTimer = new System.Windows.Threading.DispatcherTimer();
        private System.Windows.Threading.DispatcherTimer _finalizationTimer = new System.Windows.Threading.DispatcherTimer();
        private System.Windows.Threading.DispatcherTimer _recordingTimer = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// True when the session type is VideoPlayerAutoCropOnAlert; set on load and read by the
        /// Detecting handlers to choose between showing this window and locking the sticker.
        /// </summary>
        private bool _isAutoMode = false;

        public RecordScreenVideoSessionWindow(IRecordScreenVideoSession recordScreenVideoSession)
        {
            _recordScreenVideoSession = recordScreenVideoSession;
            
            // InitializeComponent runs before Init because Init assigns DataContext, Left, Top and
            // Width on the window.
            InitializeComponent();

            IsLoopRecording = false;
            Init();
        }

        /// <summary>
        /// The form the video recording windows view model opens the window with.
        /// </summary>
        public RecordScreenVideoSessionWindow(IRecordScreenVideoSession recordScreenVideoSession, VideoSiteHintsSettingsManager settingsManager)
            : this(recordScreenVideoSession)
        {
        }

        /// <summary>
        /// Copies the saved geometry from the session and pulls the window back on screen. Example:
        /// with a work area starting at 0 and 1920 wide, Left 1800 and Width 300 give 2100 &gt;
        /// 1920, so Left becomes 0 + 1920 - 300 = 1620; if the window is wider than the work area
        /// the result is negative and the next check falls back to DefaultLeft.
        /// </summary>
        private void Init()
        {
            _sticker = _recordScreenVideoSession.Sticker;
            
            DataContext = _recordScreenVideoSession;
            
            // The holder only receives its data model here; its window is created later, in
            // Window_Loaded.
            _stickerWindow = new RecordScreenVideoStickerWindowHolder(this);
            _stickerWindow.SetDataModel(_recordScreenVideoSession);

            Left = _recordScreenVideoSession.Left;
            Top = _recordScreenVideoSession.Top;

            Width = _recordScreenVideoSession.Width;

            if (Left + Width > SystemParameters.WorkArea.Width)
            {
                Left = SystemParameters.WorkArea.Left + SystemParameters.WorkArea.Width - Width;
            }

            if (Left < 0)
            {
                Left = _recordScreenVideoSession.DefaultLeft;
            }

            if (Top < 0)
            {
                Top = _recordScreenVideoSession.DefaultTop;
            }

            // Window_Unloaded removes these same two handlers.
            _recordScreenVideoSession.addVideoDetectionEvents(_recordScreenVideoSession_VideoDetectionStarted, _recordScreenVideoSession_VideoDetectionEnded);
        }

        /// <summary>
        /// Hides the window until a state shows it, writes the actual position and height back to
        /// the session, wires the state timers, and then enters AutoSetup or ManualSetup depending
        /// on the session type.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetVisible(false);

            _recordScreenVideoSession.Left = Left;
            _recordScreenVideoSession.Top = Top;

            _recordScreenVideoSession.Height = ActualHeight;

            // InitStates attaches Tick handlers with +=, so it must run only once per window; a
            // second call would attach duplicate handlers and double every poll.
            InitStates();
            
            _stickerWindow.Create();

            StartTopmostTimer();

            _isAutoMode = _recordScreenVideoSession.Type == CaptureSessionMethod.VideoPlayerAutoCropOnAlert;
            
            UserDataEvents.SaveVideo_ScreenCaptureStart(_isAutoMode, _recordScreenVideoSession.Id, _recordScreenVideoSession.CurrentSessionInfo, _recordScreenVideoSession.SystemStats);

            // The transition is queued; when it runs, the end handler of whatever State the
            // session already holds is called first.
            ChangeState(_isAutoMode ? RecordScreenVideoSessionState.AutoSetup : RecordScreenVideoSessionState.ManualSetup);
        }

        /// <summary>
        /// Tears the window down: unsubscribes from detection events, stops every state timer and
        /// the topmost timer, then destroys the sticker window. The id is read before any of this
        /// and passed to the stop event.
        /// </summary>
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            String id = _recordScreenVideoSession.Id;

            _recordScreenVideoSession.removeVideoDetectionEvents(_recordScreenVideoSession_VideoDetectionStarted, _recordScreenVideoSession_VideoDetectionEnded);

            CleanupStates();
            StopTopmostTimer();

            _stickerWindow.Destroy();
            
            UserDataEvents.SaveVideo_ScreenCaptureStop(_isAutoMode, id);
        }

        private void Window_LocationChanged(object sender, EventArgs e)
        {
            _recordScreenVideoSession.Left = Left;
            _recordScreenVideoSession.Top = Top;
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            _recordScreenVideoSession.Width = ActualWidth;
            _recordScreenVideoSession.Height = ActualHeight;
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Detection events are posted to the UI dispatcher because the handler changes Visibility;
        /// the window is hidden during detection and its previous visibility is kept for
        /// VideoDetectionEnded.
        /// </summary>
        private void _recordScreenVideoSession_VideoDetectionStarted()
        {
            Action action = delegate()
            {
                _visibileOnVideoDetectionStart = GetVisible();

                SetVisible(false);
            };

            UIDispatcher.Dispatcher.BeginInvoke(action);
        }

        private void _recordScreenVideoSession_VideoDetectionEnded()
        {
            Action action = delegate()
            {
                SetVisible(_visibileOnVideoDetectionStart);
            };

            UIDispatcher.Dispatcher.BeginInvoke(action);
        }

        private void CaptureSessionHeaderControl_Minimize(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// ChangeState only queues the Cleanup transition and returns, so stopCaptureSession is
        /// called without waiting for the state handlers to run.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            ChangeState(RecordScreenVideoSessionState.Cleanup);

            _recordScreenVideoSession.stopCaptureSession();
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            _recordScreenVideoSession.stopCaptureSession();
        }

        #region State Method

        /// <summary>
        /// Calls each state's one-time setup; only Detecting, Recording and Finalizing do any work,
        /// setting their timer intervals and Tick handlers.
        /// </summary>
        private void InitStates()
        {
            Init_Init();
            AutoSetup_Init();
            ManualSetup_Init();
            Detecting_Init();
            Recording_Init();
            Finalizing_Init();
            Cleanup_Init();
        }

        /// <summary>
        /// Stops the Detecting, Recording and Finalizing timers; the other cleanup methods are
        /// empty.
        /// </summary>
        private void CleanupStates()
        {
            Init_Cleanup();
            AutoSetup_Cleanup();
            ManualSetup_Cleanup();
            Detecting_Cleanup();
            Recording_Cleanup();
            Finalizing_Cleanup();
            Cleanup_Cleanup();
        }

        /// <summary>
        /// Callers, including timer ticks, only post the transition with BeginInvoke. Example: in
        /// Recording, ChangeState(Finalizing) runs Recording_OnEnded, sets State to Finalizing,
        /// then runs Finalizing_OnStarted.
        /// </summary>
        public void ChangeState(RecordScreenVideoSessionState state)
        {
            Action action = delegate()
            {
                OnStateEnded(_recordScreenVideoSession.State);

                _recordScreenVideoSession.State = state;

                OnStateStarted(_recordScreenVideoSession.State);
            };
                
            UIDispatcher.Dispatcher.BeginInvoke(action);
        }

        /// <summary>
        /// Set when a recording stalls; Finalizing_OnTimer reads it to return to ManualSetup
        /// instead of going to Cleanup.
        /// </summary>
        public bool IsLoopRecording {get;set;}

        private void OnStateStarted(RecordScreenVideoSessionState state)
        {
            switch (state)
            {
                case RecordScreenVideoSessionState.Init:
                    Init_OnStarted();
                    break;

                case RecordScreenVideoSessionState.AutoSetup:
                    AutoSetup_OnStarted();
                    break;

                case RecordScreenVideoSessionState.ManualSetup:
                    ManualSetup_OnStarted();
                    break;

                case RecordScreenVideoSessionState.Detecting:
                    Detecting_OnStarted();
                    break;

                case RecordScreenVideoSessionState.Recording:
                    Recording_OnStarted();
                    break;

                case RecordScreenVideoSessionState.Finalizing:
                    Finalizing_OnStarted();
                    break;

                case RecordScreenVideoSessionState.Cleanup:
                    Cleanup_OnStarted();
                    break;
            }
        }

        /// <summary>
        /// Switches on the session's State, which ChangeState has not yet replaced when it calls
        /// this; there is no Cleanup case, so leaving Cleanup runs no handler.
        /// </summary>
        private void OnStateEnded(RecordScreenVideoSessionState state)
        {
            switch (_recordScreenVideoSession.State)
            {
                case RecordScreenVideoSessionState.Init:
                    Init_OnEnded();
                    break;

                case RecordScreenVideoSessionState.AutoSetup:
                    AutoSetup_OnEnded();
                    break;

                case RecordScreenVideoSessionState.ManualSetup:
                    ManualSetup_OnEnded();
                    break;

                case RecordScreenVideoSessionState.Detecting:
                    Detecting_OnEnded();
                    break;

                case RecordScreenVideoSessionState.Recording:
                    Recording_OnEnded();
                    break;

                case RecordScreenVideoSessionState.Finalizing:
                    Finalizing_OnEnded();
                    break;
            }
        }

        private void Init_Init()
        {
        }

        private void Init_Cleanup()
        {
        }

        private void Init_OnStarted()
        {
        }

        private void Init_OnEnded()
        {
        }

        private void AutoSetup_Init()
        {
        }

        private void AutoSetup_Cleanup()
        {
        }

        /// <summary>
        /// In auto mode the window itself is the setup surface, shown while AutoSetup lasts and
        /// hidden when it ends.
        /// </summary>
        private void AutoSetup_OnStarted()
        {
            SetVisible(true);
        }

        private void AutoSetup_OnEnded()
        {
            SetVisible(false);
        }

        /// <summary>
        /// Starts detection from the auto setup controls.
        /// </summary>
        private void AutoSetup_DetectAndRecord_Click(object sender, RoutedEventArgs e)
        {
            ChangeState(RecordScreenVideoSessionState.Detecting);
        }

        private void ManualSetup_Init()
        {
        }

        private void ManualSetup_Cleanup()
        {
        }

        /// <summary>
        /// Shows an unlocked sticker with no alert so it can be placed; after a stalled recording,
        /// Finalizing_OnTimer returns here.
        /// </summary>
        private void ManualSetup_OnStarted()
        {
            _sticker.IsVisible = true;
            _sticker.IsLocked = false;
            _sticker.IsAlert = false;
        }

        private void ManualSetup_OnEnded()
        {
            _sticker.IsVisible = false;
        }
        
        private void Detecting_Init()
        {
            _detectionTimer.Interval = TimeSpan.FromSeconds(1);
            _detectionTimer.Tick += (s1, e1) => Detecting_OnTimer();
        }

        private void Detecting_Cleanup()
        {
            _detectionTimer.Stop();
        }

        /// <summary>
        /// In auto mode this window is shown while detecting; in manual mode the sticker is locked
        /// and shown with its frame hidden, and the frame's prior visibility is saved for
        /// Detecting_OnEnded.
        /// </summary>
        private void Detecting_OnStarted()
        {
            if (_isAutoMode)
            {
                SetVisible(true);
            }
            else
            {
                _stickerFrameVisibleOnDetectionStarted = _sticker.Frame.IsVisible;

                _sticker.IsLocked = true;
                _sticker.IsVisible = true;
                _sticker.Frame.IsVisible = false;
            }

            _detectionTimer.Start();
        }

        private void Detecting_OnEnded()
        {
            _detectionTimer.Stop();

            if (_isAutoMode)
            {
                SetVisible(false);
            }
            else
            {
                _sticker.Frame.IsVisible = _stickerFrameVisibleOnDetectionStarted;
            }
        }

        /// <summary>
        /// Polls once a second; the timer is stopped before the queued transition so no further
        /// tick can queue a second Recording change before the first one runs.
        /// </summary>
        private void Detecting_OnTimer()
        {
            if (_recordScreenVideoSession.HasDetectedPlayback())
            {
                _detectionTimer.Stop();

                ChangeState(RecordScreenVideoSessionState.Recording);
            }
        }

        private void Recording_Init()
        {
            _recordingTimer.Interval = TimeSpan.FromMilliseconds(1000);
            _recordingTimer.Tick += (s1, e1) => Recording_OnTimer();
        }

        private void Recording_Cleanup()
        {
            _recordingTimer.Stop();
        }

        /// <summary>
        /// Marks the sticker locked and alerting; minimalistic mode of the sticker window is turned
        /// on only if the sticker asks for it, and Finalizing_OnEnded turns it off again.
        /// </summary>
        private void Recording_OnStarted()
        {
            _sticker.IsVisible = true;
            _sticker.IsLocked = true;
            _sticker.IsAlert = true;

            if (_sticker.IsMinimalistic) _stickerWindow.SetMinimalistic(true);

            _recordingTimer.Start();
        }

        private void Recording_OnEnded()
        {
            _recordingTimer.Stop();

            _sticker.Frame.IsVisible = false;
        }

        /// <summary>
        /// Max duration is checked first, so when both conditions hold the session finalizes
        /// without IsLoopRecording and ends in Cleanup; a stall sets IsLoopRecording so the session
        /// returns to ManualSetup.
        /// </summary>
        private void Recording_OnTimer()
        {
            if (_recordScreenVideoSession.HasRecordingReachedMaxDuration())
            {
                _recordingTimer.Stop();

                ChangeState(RecordScreenVideoSessionState.Finalizing);
            }
            else if (_recordScreenVideoSession.HasRecordingStalled())
            {
                _recordingTimer.Stop();

                IsLoopRecording = true;

                ChangeState(RecordScreenVideoSessionState.Finalizing);
            }
        }

        private void Finalizing_Init()
        {
            // Finalization polls every 100 ms, ten times as often as the one-second detection and
            // recording polls.
            _finalizationTimer.Interval = TimeSpan.FromMilliseconds(100);
            _finalizationTimer.Tick += (s1, e1) => Finalizing_OnTimer();
        }

        private void Finalizing_Cleanup()
        {
            _finalizationTimer.Stop();
        }

        private void Finalizing_OnStarted()
        {
            _finalizationTimer.Start();
        }

        /// <summary>
        /// Undoes the Recording changes to the sticker: unlocks it, clears the alert and leaves
        /// minimalistic mode.
        /// </summary>
        private void Finalizing_OnEnded()
        {
            _finalizationTimer.Stop();

            _sticker.IsLocked = false;
            _sticker.IsAlert = false;

            _stickerWindow.SetMinimalistic(false);
        }

        /// <summary>
        /// Waits for the session to report that recording has stopped, then goes to ManualSetup
        /// after a stall or to Cleanup otherwise.
        /// </summary>
        private void Finalizing_OnTimer()
        {
            if (!_recordScreenVideoSession.IsRecording())
            {
                _finalizationTimer.Stop();

                if (IsLoopRecording)
                    ChangeState(RecordScreenVideoSessionState.ManualSetup);
                else
                    ChangeState(RecordScreenVideoSessionState.Cleanup);
            }
        }

        private void Cleanup_Init()
        {
        }

        private void Cleanup_Cleanup()
        {
        }

        private void Cleanup_OnStarted()
        {
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Uses Hidden rather than Collapsed; GetVisible counts anything but Visible as hidden.
        /// </summary>
        private void SetVisible(Boolean value)
        {
            Visibility = value ? Visibility.Visible : Visibility.Hidden;
        }

        private Boolean GetVisible()
        {
            return Visibility == Visibility.Visible;
        }

        /// <summary>
        /// Adds a Tick handler on each call, so it is called once, from Window_Loaded.
        /// </summary>
        private void StartTopmostTimer()
        {
            _topmostTimer.Interval = TimeSpan.FromMilliseconds(1000);
            _topmostTimer.Tick += (s1, e1) => SetTopmost();
            _topmostTimer.Start();
        }

        private void StopTopmostTimer()
        {
            if (_topmostTimer != null) _topmostTimer.Stop();
        }

        /// <summary>
        /// Runs every second, putting this window and then the sticker window back on top.
        /// </summary>
        private void SetTopmost()
        {
            SessionWindowUtils.SetTopmostWindow(this);
            _stickerWindow.SetTopmost();
        }
       
        #endregion
    }
}
