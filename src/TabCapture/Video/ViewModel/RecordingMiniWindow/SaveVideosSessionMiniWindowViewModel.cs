/*
 * Drives the mini window that takes a video capture session from choosing a browser, through an
 * optional browser restart or queued or internal recording, to recording. The constructor builds
 * the helper view models (compatible browsers, info box, option switcher, full-screen detection,
 * commands) from the session info, and SetInitialWindowState then picks the starting State. Each
 * change to State runs ChangeState, which calls the leave hook for the old state and then the
 * enter hook for the new one. Entering ReadyToRecord_PlayVideo starts session recording and a
 * one-second timer, and that timer moves on to Recording once a pick or save-all session has
 * captured items. Changing a recording option re-runs NeedToRestartBrowser, which can move State
 * back to RestartBrowser or to a ready state.
 */
using TormeraCapture.Shared.InternalRecording;
using System;
using System.Runtime.Remoting.Channels;
using System.Windows;
using System.Windows.Threading;
using TormeraCapture.Shared;
using TormeraCapture.Shared.Browsers;
using CompatibleBrowser = CytaRo.TabCapture.Video.Model.CompatibleBrowser;
using TormeraCapture.Shared.CaptureOperations;
using TormeraCapture.Shared.Interfaces.MiniWindow;
using TormeraComponents;
using TormeraComponents.TaskDialogs;
using TaskDialogInterop;
using TaskDialog = TaskDialogInterop.TaskDialog;
using CytaRo.TabCapture.Video.Commands.RecordingMiniWindow;
using CytaRo.TabCapture.Video.Model;
using Capture;
using TormeraCapture.Shared.DownloadLinks;
using TormeraCapture.Shared.InfoBox;
using TormeraCapture.Shared.SiteHintSettings;
using ManagedInterfaces;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow
{
    public class SaveVideosSessionMiniWindowViewModel : BindableObject
    {
        #region Fields

        /// <summary>
        /// Supplies the owner window for the option switcher, full-screen detection and dialogs,
        /// and is closed by the save, internal-recording and cancel paths.
        /// </summary>
        private ICaptureMiniWindow captureMiniWindow;
        /// <summary>
        /// Backing field of State, written only inside ChangeState; NextState reads it directly so
        /// its switch sees the state before the transition.
        /// </summary>
        private SaveVideosSessionWindowState state;
        /// <summary>
        /// Set by MinimizeMainWindow and cleared by RestoreAndPopupMainWindow, so a restore happens
        /// only after this view model has minimized the main window.
        /// </summary>
        private bool isMainWindowHidden;
        private bool isQueuedMode;
        private bool isPickVideoSession;

        /// <summary>
        /// Read by RestoreMainWndRect; the rectangle is applied only when hasSavedMainWndPosition
        /// is true and the main window was not maximized when MinimizeMainWindow ran.
        /// </summary>
        private Rect mainWndRectBeforeResolutionChange;
        private bool fullScreenBeforeResolutionChange;
        private bool hasSavedMainWndPosition;

        /// <summary>
        /// Holds the result of the most recent NeedToRestartBrowser call and is exposed for
        /// binding.
        /// </summary>
        private bool awaitingBrowserRestart;
        private bool isSelectedBrowserCompatible;

        private ICaptureVideoConfig videoConfig;
        /// <summary>
        /// Created on first use; it runs only while State is ReadyToRecord_PlayVideo.
        /// </summary>
        private DispatcherTimer recordingDetectionTimer;
        private ICaptureVideoDataModel videoDataModel;
        private VideoRecordingBase videoRecording;
        private VideoSession activeVideoSession;
        private CaptureSessionInfo activeSessionInfo;
        private CaptureVideoSwitchOptionViewModel captureVideoSwitchOption;
        private CompatibleBrowsersViewModel compatibleBrowsers;
        private FullScreenPlaybackDetection fullScreenPlaybackDetector;
        private RecordingMiniWindowCommands commands;
        private BrowserSelectionViewModel browserSelection;
        private VideoSiteHintsSettingsManager settingsManager;
        private InternalRecordingViewModel internalRecording;
        private VideoInfoBoxController infoBoxController;

        /// <summary>
        /// Built by CheckUrl; its Url feeds the link-type lookup in the constructor and the URL
        /// used by StartInternalRecording.
        /// </summary>
        public UrlChecker NavigationUrlChecker { get; private set; }

        #endregion

        #region Public Properties

        public ICaptureVideoDataModel VideoDataModel
        {
            get { return videoDataModel; }
            private set { SetAndNotify(ref videoDataModel, value); }
        }

        public VideoRecordingBase VideoRecording
        {
            get { return videoRecording; }
            private set { SetAndNotify(ref videoRecording, value); }
        }

        public VideoSession ActiveVideoSession
        {
            get { return activeVideoSession; }
            private set { SetAndNotify(ref activeVideoSession, value); }
        }

        public CaptureSessionInfo ActiveSessionInfo
        {
            get { return activeSessionInfo; }
            private set { SetAndNotify(ref activeSessionInfo, value); }
        }

        public CaptureVideoSwitchOptionViewModel CaptureVideoSwitchOption
        {
            get { return captureVideoSwitchOption; }
            private set { SetAndNotify(ref captureVideoSwitchOption, value); }
        }

        public CompatibleBrowsersViewModel CompatibleBrowsers
        {
            get { return compatibleBrowsers; }
            private set { SetAndNotify(ref compatibleBrowsers, value); }
        }

        public FullScreenPlaybackDetection FullScreenPlaybackDetector
        {
            get { return fullScreenPlaybackDetector; }
            private set { SetAndNotify(ref fullScreenPlaybackDetector, value); }
        }

        public VideoInfoBoxController InfoBox
        {
            get { return infoBoxController; }
            private set { SetAndNotify(ref infoBoxController, value); }
        }

        public RecordingMiniWindowCommands Commands
        {
            get { return commands; }
            private set { SetAndNotify(ref commands, value); }
        }

        /// <summary>
        /// False whenever the session or its info is missing; otherwise true only for player-type
        /// sessions, which skip browser choice in SetInitialWindowState and never need a browser
        /// restart.
        /// </summary>
        public bool IsPlayerApp
        {
            get { return ActiveVideoSession != null && ActiveSessionInfo != null && ActiveSessionInfo.PlayerType == SiteHintPlayerType.Player; }
        }

        public bool IsQueuedMode
        {
            get { return isQueuedMode; }
            set { SetAndNotify(ref isQueuedMode, value); }
        }

        public bool IsPickVideoSession
        {
            get { return isPickVideoSession; }
            set { SetAndNotify(ref isPickVideoSession, value); }
        }

        /// <summary>
        /// Assigning an equal value does nothing. A new value runs the leave and enter hooks
        /// through ChangeState, then refreshes the selected browser's state flags, then raises the
        /// change notification, in that order.
        /// </summary>
        public SaveVideosSessionWindowState State
        {
            get { return state; }
            set
            {
                if (state != value)
                {
                    ChangeState(value);
                    CompatibleBrowsers?.SelectedBrowser?.NotifyStates();
                    Notify("State");
                }
            }
        }

        public bool AwaitingBrowserRestart
        {
            get { return awaitingBrowserRestart; }
            private set { SetAndNotify(ref awaitingBrowserRestart, value); }
        }

        public bool IsSelectedBrowserCompatible
        {
            get { return isSelectedBrowserCompatible; }
            set { SetAndNotify(ref isSelectedBrowserCompatible, value); }
        }

        /// <summary>
        /// Backed by the shared video config rather than a field, so the value outlives this
        /// window.
        /// </summary>
        public bool AlwaysUseSelectedBrowser
        {
            get
            {
                return videoConfig.AlwaysUseSelectedBrowser;
            }
            set
            {
                if (videoConfig.AlwaysUseSelectedBrowser != value)
                {
                    videoConfig.AlwaysUseSelectedBrowser = value;
                    Notify("AlwaysUseSelectedBrowser");


                    // The global browser selection is synced only when the session allows changing
                    // recording settings: turning this on selects the current compatible browser,
                    // and turning it off goes back to asking each time.
                    if (ActiveVideoSession.CanChangeRecordingSettings)
                    {
                        if (videoConfig.AlwaysUseSelectedBrowser)
                        {
                            browserSelection.SelectBrowser(compatibleBrowsers.SelectedBrowser.Browser);
                        }
                        else
                        {
                            browserSelection.SelectAskBrowser();
                        }
                    }
                }
            }
        }

        #endregion

        #region Construction & Initialization

        /// <summary>
        /// Order matters. ActiveSessionInfo must be set before CheckUrl and CompatibleBrowsers, and
        /// NavigationUrlChecker before the link-type lookup. InfoBox and CompatibleBrowsers must
        /// exist before the switch-option view model that receives them, and SetInitialWindowState
        /// runs last because it uses all of them.
        /// </summary>
        public SaveVideosSessionMiniWindowViewModel(ICaptureVideoDataModel videoDataModel, VideoSession videoSession, BrowserSelectionViewModel browserSelection,
                                                    VideoSiteHintsSettingsManager settingsManager, InternalRecordingViewModel internalRecording, ICaptureMiniWindow captureMiniWindow,
                                                    SaveVideosSessionWindowState initialState = SaveVideosSessionWindowState.Unset)
        {
            // Init fields & commands.
            State = initialState;
            VideoDataModel = videoDataModel;
            ActiveVideoSession = videoSession;
            ActiveSessionInfo = videoSession.CurrentSessionInfo;
            this.captureMiniWindow = captureMiniWindow;
            VideoRecording = videoDataModel.VideoRecording;
            // Queued mode is fixed here from the session info and decides which ready state the
            // later transitions choose.
            IsQueuedMode = ActiveSessionInfo.IsQueuedRecording;
            IsPickVideoSession = ActiveVideoSession.Type == CaptureSessionMethod.PickVideo;
            this.browserSelection = browserSelection;
            this.settingsManager = settingsManager;
            this.internalRecording = internalRecording;

            videoConfig = videoDataModel.Config;

            CheckUrl();
            CompatibleBrowsers = new CompatibleBrowsersViewModel(VideoDataModel, ActiveSessionInfo);

            // A direct link type lets the info box offer direct download.
            LinkType linkType = LinksResolver.GetLinkType(NavigationUrlChecker.Url, ActiveVideoSession.DataModel);
            // Opening in ChangeRecordingSettings puts the info box into options-switching mode.
            var infoBoxMode = initialState == SaveVideosSessionWindowState.ChangeRecordingSettings ? InfoBoxMode.OptionsSwitching : InfoBoxMode.Normal;
            var infoBoxSettings = new InfoBoxInputSettings(InfoBoxType.Video, infoBoxMode)
            {
                SessionInfo = ActiveSessionInfo,
                InfoBoxSettings = VideoDataModel.InfoBoxSettings,
                VideoSettingsManager = settingsManager,
                SupportDirectLinkDownload = linkType == LinkType.Direct
            };

            InfoBox = new VideoInfoBoxController(infoBoxSettings);

            // The last argument tells the switcher whether it is editing saved settings rather
            // than preparing a recording.
            CaptureVideoSwitchOption = new CaptureVideoSwitchOptionViewModel(ActiveVideoSession, CompatibleBrowsers,
                settingsManager, InfoBox, captureMiniWindow.GetWindow(), State == SaveVideosSessionWindowState.ChangeRecordingSettings);


            FullScreenPlaybackDetector = new FullScreenPlaybackDetection(ActiveVideoSession, captureMiniWindow.GetWindow());
            Commands = new RecordingMiniWindowCommands(this);

            SetInitialWindowState(initialState);
        }

        /// <summary>
        /// Picks the first state in priority order: settings editing, then player app, then
        /// direct-link pick or save-all sessions, then browser choice. For example, a save-all
        /// session with direct-link support goes straight to ReadyToRecord_PlayVideo, which starts
        /// recording and the detection timer.
        /// </summary>
        private void SetInitialWindowState(SaveVideosSessionWindowState initialState)
        {
            if (initialState == SaveVideosSessionWindowState.ChangeRecordingSettings)
            {
                CompatibleBrowser internalBrowser = new CompatibleBrowser(ActiveSessionInfo.InternalBrowser); //clone browser reference

                // The first argument true marks settings editing; the saved settings are then
                // pushed into the switcher.
                VideoRecordingManager.SetVideoRecordingOptions(true, IsPlayerApp, ActiveSessionInfo, VideoRecording, internalBrowser, settingsManager);
                CaptureVideoSwitchOption.ApplySavedRecordingSettings();
                State = SaveVideosSessionWindowState.ChangeRecordingSettings;
                // In settings editing the agreement button reads as OK.
                InfoBox.SetAgreementText(GUIUtils.GetStringResource("CaptureSession_Action_Ok"));
                return;
            }


            if (IsPlayerApp)
            {
                SetRecordingOptions();
                State = SaveVideosSessionWindowState.ReadyToRecord_PlayVideo;
                return;
            }

            if (ActiveSessionInfo.SupportDirectLinkDownload)
            {
                if (ActiveVideoSession is IPickVideoSession || ActiveVideoSession is ISaveAllVideoSession)
                {
                    State = SaveVideosSessionWindowState.ReadyToRecord_PlayVideo;
                    return;
                }
            }

            // ChooseBrowser is set before the checks below, because NextState and
            // ShouldSkipBrowserSelection both read the current state; ShouldSkipBrowserSelection
            // returns true for any other state.
            State = SaveVideosSessionWindowState.ChooseBrowser;
            var needToSelectBrowser = true;

            // A session opened from an external link moves straight on with the internal browser
            // when internal recording is supported; otherwise the user chooses a browser.
            if (ActiveVideoSession.SessionActivatedByExternalLink)
            {
                if (ActiveSessionInfo.IsInternalRecordingSupported)
                {
                    if (!CompatibleBrowsers.IsSelectedBrowserInternal)
                    {
                        CompatibleBrowsers.SelectInternalBrowser();
                    }

                    needToSelectBrowser = false;
                    NextState();
                }
            }

            else
            {
                // Browser choice is skipped when the internal browser is already selected and
                // supported, or when ShouldSkipBrowserSelection agrees; that call can itself
                // change the selected browser.
                if ((CompatibleBrowsers.IsSelectedBrowserInternal && ActiveSessionInfo.IsInternalRecordingSupported) || ShouldSkipBrowserSelection())
                {
                    needToSelectBrowser = false;
                    NextState();
                }
            }

            // Still choosing, so the recommended browser for recording is preselected in the list.
            if (needToSelectBrowser)
            {
                CompatibleBrowsers.SelectRecommendedBrowserForRecording();
            }
        }

        /// <summary>
        /// A null or empty detected URL falls back to SiteUrl.
        /// </summary>
        private void CheckUrl()
        {
            var url = !string.IsNullOrEmpty(ActiveSessionInfo.DetectedSiteUrl) ? ActiveSessionInfo.DetectedSiteUrl : ActiveSessionInfo.SiteUrl;
            NavigationUrlChecker = new UrlChecker(url);
        }

        #endregion

        #region Public methods

        public void Start()
        {

        }

        /// <summary>
        /// Queued mode hands the stop to the queue and leaves the main window alone. Otherwise it
        /// stops the session if started and, outside tablet mode, restores the main window that
        /// leaving ChooseBrowser minimized.
        /// </summary>
        public void Stop()
        {
            if (IsQueuedMode)
            {
                VideoDataModel.QueuedMode.Stop();
            }
            else
            {
                if (ActiveVideoSession.IsSessionStarted)
                {
                    ActiveVideoSession.stopCaptureSession();
                }

                if (!TabletUtils.IsTabletMode)
                {
                    RestoreAndPopupMainWindow();
                }
            }
        }

        /// <summary>
        /// Each case assigns State, which runs the transition hooks for the move.
        /// </summary>
        public void NextState()
        {
            switch (state)
            {
                case SaveVideosSessionWindowState.ChooseBrowser:
                    // Without session info or a selected browser there is nothing to configure, so
                    // it goes straight to a ready state.
                    if (ActiveSessionInfo == null || CompatibleBrowsers.SelectedBrowser == null)
                    {
                        State = IsQueuedMode ? SaveVideosSessionWindowState.ReadyToRecord_StartQueuedRecording : SaveVideosSessionWindowState.ReadyToRecord_PlayVideo;
                        return;
                    }

                    // In non-queued mode with the internal browser, the launcher may start
                    // internal recording itself without showing options. When it returns true, the
                    // window keeps its state and this method stops here.
                    if (CompatibleBrowsers.IsSelectedBrowserInternal && !IsQueuedMode &&
                        VideoSessionLauncher.RunInternalRecordingWitoutOptionsSelection(ActiveVideoSession, ActiveSessionInfo, VideoDataModel, settingsManager, internalRecording, captureMiniWindow))
                    {
                        return;
                    }

                    // Options must be set before NeedToRestartBrowser, which compares them with
                    // how the browser is currently running.
                    SetRecordingOptions();
                    if (CompatibleBrowsers.IsSelectedBrowserInternal)
                    {
                        State = SaveVideosSessionWindowState.ReadyToStartInternalRecording;
                    }
                    else
                    {
                        if (IsQueuedMode)
                        {
                            State = SaveVideosSessionWindowState.ReadyToRecord_StartQueuedRecording;
                        }
                        else
                        {
                            State = NeedToRestartBrowser() ? SaveVideosSessionWindowState.RestartBrowser : SaveVideosSessionWindowState.ReadyToRecord_PlayVideo;
                        }
                    }

                    break;

                case SaveVideosSessionWindowState.RestartBrowser:
                    State = IsQueuedMode ? SaveVideosSessionWindowState.ReadyToRecord_StartQueuedRecording : SaveVideosSessionWindowState.ReadyToRecord_PlayVideo;
                    break;

                case SaveVideosSessionWindowState.ReadyToRecord_PlayVideo:
                    State = SaveVideosSessionWindowState.Recording;
                    break;

                case SaveVideosSessionWindowState.ReadyToRecord_StartQueuedRecording:
                    State = SaveVideosSessionWindowState.Recording;
                    break;

                case SaveVideosSessionWindowState.ReadyToStartInternalRecording:
                    State = SaveVideosSessionWindowState.Recording;
                    break;

                // The State setter ignores an equal value, so for NextState Recording and
                // ChangeRecordingSettings are end states.
                case SaveVideosSessionWindowState.Recording:
                    State = SaveVideosSessionWindowState.Recording;
                    break;
                
                case SaveVideosSessionWindowState.ChangeRecordingSettings:
                    State = SaveVideosSessionWindowState.ChangeRecordingSettings;
                    break;
            }
        }

        /// <summary>
        /// The leave hook runs while the field still holds the old value, then the field changes,
        /// then the enter hook runs. Only ChooseBrowser (on leave) and ReadyToRecord_PlayVideo (on
        /// both) do any work.
        /// </summary>
        private void ChangeState(SaveVideosSessionWindowState state)
        {
            OnStateEnded(this.state);
            this.state = state;
            OnStateStarted(this.state);
        }

        private void OnStateStarted(SaveVideosSessionWindowState state)
        {
            switch (state)
            {
                case SaveVideosSessionWindowState.ChooseBrowser:
                case SaveVideosSessionWindowState.RestartBrowser:
                case SaveVideosSessionWindowState.ReadyToRecord_StartQueuedRecording:
                case SaveVideosSessionWindowState.ReadyToStartInternalRecording:
                case SaveVideosSessionWindowState.Recording:
                case SaveVideosSessionWindowState.ChangeRecordingSettings:
                    break;

                // Entering this state clears the agreement text for external browsers, starts
                // session recording if it hasn't started, and enables the detection timer; the
                // leave hook disables the timer again.
                case SaveVideosSessionWindowState.ReadyToRecord_PlayVideo:
                    if (!CompatibleBrowsers.IsSelectedBrowserInternal)
                    {
                        InfoBox.SetAgreementText(string.Empty);
                    }

                    if (!ActiveVideoSession.IsRecordingStarted)
                    {
                        ActiveVideoSession.StartCaptureSessionRecording();
                    }

                    RecordingDetectionTimerChangeState(true);
                    break;
            }
        }

        private void OnStateEnded(SaveVideosSessionWindowState state)
        {
            switch (state)
            {
                case SaveVideosSessionWindowState.ChooseBrowser:
                    // Leaving browser choice with an external browser, outside tablet mode,
                    // minimizes the main window; Stop restores it.
                    if (!(CompatibleBrowsers.IsSelectedBrowserInternal || TabletUtils.IsTabletMode))
                    {
                        MinimizeMainWindow();
                    }

                    break;

                case SaveVideosSessionWindowState.ReadyToRecord_PlayVideo:
                    RecordingDetectionTimerChangeState(false);
                    break;

                case SaveVideosSessionWindowState.RestartBrowser:
                case SaveVideosSessionWindowState.ReadyToRecord_StartQueuedRecording:
                case SaveVideosSessionWindowState.ReadyToStartInternalRecording:
                case SaveVideosSessionWindowState.Recording:
                case SaveVideosSessionWindowState.ChangeRecordingSettings:
                    break;
            }
        }

        /// <summary>
        /// Launches the selected browser normally, then advances from the current state.
        /// </summary>
        public void StartBrowser()
        {
            StartBrowser(false);
            NextState();
        }

        /// <summary>
        /// Relaunches with the restart flag; from RestartBrowser, NextState moves to the queued or
        /// play-video ready state.
        /// </summary>
        public void RestartBrowser()
        {
            StartBrowser(true);
            NextState();
        }

        /// <summary>
        /// Does nothing without a selected browser or session info; an empty site URL opens
        /// about:blank.
        /// </summary>
        private void StartBrowser(bool restart)
        {
            CompatibleBrowser browser = compatibleBrowsers.SelectedBrowser;
            if (browser != null)
            {
                CaptureSessionInfo info = ActiveSessionInfo;
                if (info != null)
                {
                    string url = !string.IsNullOrEmpty(info.SiteUrl) ? info.SiteUrl : "about:blank";
                    LaunchParams launchParams = SiteHintBrowserHelper.GetLaunchParamsForSelectedBrowser(false, restart, false, url, browser.Browser, videoRecording);
                    browser.Start(launchParams);
                }
            }
        }

        /// <summary>
        /// Dereferences the selected browser without a null check; true only for an external
        /// browser that isn't running.
        /// </summary>
        public bool NeedToStartBrowser()
        {
            return !compatibleBrowsers.SelectedBrowser.IsInternal && !compatibleBrowsers.SelectedBrowser.IsRunning;
        }

        /// <summary>
        /// Checks run in order and the first match wins; the result is also stored in
        /// AwaitingBrowserRestart. For example, if high-speed recording is enabled and the browser
        /// supports it but runs without it, the result is true whatever the later checks say.
        /// Forced Full HD and surround sound restart on a mismatch in either direction, but only
        /// when the option can be changed.
        /// </summary>
        public bool NeedToRestartBrowser()
        {
            CompatibleBrowser selectedBrowser = compatibleBrowsers.SelectedBrowser;

            if (IsPlayerApp || selectedBrowser == null)
            {
                AwaitingBrowserRestart = false;
            }
            else if (selectedBrowser.IsInternal)
            {
                AwaitingBrowserRestart = false;
            }
            else if (selectedBrowser.IsSandboxable && !selectedBrowser.IsRunningWithNoSandbox)
            {
                AwaitingBrowserRestart = true;
            }
            else if (videoRecording.IsHighRecordingSpeedEnabled && selectedBrowser.IsHighSpeedVideoRecordingSupported && !selectedBrowser.IsRunningWithHighSpeedVideoRecordingSupported)
            {
                AwaitingBrowserRestart = true;
            }
            else if (selectedBrowser.IsVideoRecordable && !selectedBrowser.IsRunningWithVideoRecordable)
            {
                AwaitingBrowserRestart = true;
            }
            else if (videoRecording.CanChangeForceFullHD && videoRecording.IsForceFullHDEnabled != selectedBrowser.IsRunningWithForcedFullHD)
            {
                AwaitingBrowserRestart = true;
            }
            else if (videoRecording.CanChangeRecordSurroundSound && videoRecording.IsRecordingSurroundSoundEnabled != selectedBrowser.IsRunningWithEnabledSurroundSound)
            {
                AwaitingBrowserRestart = true;
            }
            else if (videoRecording.IsAdvancedSplittingEnabled && !selectedBrowser.IsRunningWithAdvancedSplitting)
            {
                AwaitingBrowserRestart = true;
            }
            else if (videoRecording.SubtitleMode == VideoRecordingBase.SubtitleModes.ConvertAndBurnToVideo && selectedBrowser.IsSubtitleCaptureRequireWorkaround && !selectedBrowser.IsRunningWithSubtitlesWorkaroundApplied)
            {
                AwaitingBrowserRestart = true;
            }
            else
            {
                AwaitingBrowserRestart = false;
            }

            return AwaitingBrowserRestart;
        }

        /// <summary>
        /// True when settings can't be changed or the state isn't ChooseBrowser. Otherwise it needs
        /// a preselected browser id, session info and a selection. It then skips if the global
        /// browser choice is in the compatible list, or if always-use is on, the selection matches
        /// the preselected id and the session has no instructions.
        /// </summary>
        public bool ShouldSkipBrowserSelection()
        {
            if (!ActiveVideoSession.CanChangeRecordingSettings)
            {
                return true;
            }

            if (State != SaveVideosSessionWindowState.ChooseBrowser)
            {
                return true;
            }

            if (string.IsNullOrEmpty(videoConfig.PreselectedBrowserId) || ActiveSessionInfo == null || compatibleBrowsers.SelectedBrowser == null)
            {
                return false;
            }

            if (AreSessionBrowsersCompatibleToSelected())
            {
                return true;
            }

            return videoConfig.AlwaysUseSelectedBrowser && compatibleBrowsers.SelectedBrowser.Id == videoConfig.PreselectedBrowserId && string.IsNullOrEmpty(ActiveSessionInfo.Instructions);
        }

        /// <summary>
        /// On a match, the compatible list switches its selection to the globally selected browser
        /// as a side effect. A null global selection gives an empty id and false.
        /// </summary>
        public bool AreSessionBrowsersCompatibleToSelected()
        {
            var selectedBrowserId = browserSelection.BrowserSelection.SelectedBrowser?.Id ?? string.Empty;
            if (!string.IsNullOrEmpty(selectedBrowserId) && compatibleBrowsers.ContainsBrowserWithId(selectedBrowserId))
            {
                compatibleBrowsers.SelectBrowser(selectedBrowserId);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compatibility is recomputed against the global browser selection after each manual
        /// choice.
        /// </summary>
        public void SelectBrowser(CompatibleBrowser selectedBrowser)
        {
            compatibleBrowsers.SelectBrowser(selectedBrowser);
            IsSelectedBrowserCompatible = browserSelection.IsBrowserCompatible(selectedBrowser.Browser);
        }

        /// <summary>
        /// True only when the browser is internal or already running, there is no direct-link
        /// support, the session is preset or pick-video, its saved settings say do-not-show-again
        /// and can be auto-applied, and the applied settings need no restart. The saved options are
        /// applied even when it then returns false.
        /// </summary>
        public bool CanSkipRecordingOptionsSelection()
        {
            if (!NeedToStartBrowser() && !ActiveSessionInfo.SupportDirectLinkDownload)
            {
                if (ActiveSessionInfo.Method == CaptureSessionMethod.Preset || ActiveSessionInfo.Method == CaptureSessionMethod.PickVideo)
                {
                    var settings = settingsManager.ExtractSettings(ActiveSessionInfo.GroupName);
                    if (settings.InfoBoxSettings.DoNotShowAgain)
                    {
                        VideoRecordingManager.SetVideoRecordingOptions(false, false, ActiveSessionInfo, videoRecording, compatibleBrowsers.SelectedBrowser, settingsManager);
                        if (settingsManager.CanAutoApplySavedSettings(settings))
                        {
                            settingsManager.AutoApplySavedSettings(ActiveVideoSession, videoRecording, settings);
                            return !NeedToRestartBrowser();
                        }
                    }
                }
            }

            return false;
        }

        public void SetRecordingOptions()
        {
            // Passing true for the first argument while editing saved settings matches what
            // SetInitialWindowState does for that mode.
            VideoRecordingManager.SetVideoRecordingOptions(State == SaveVideosSessionWindowState.ChangeRecordingSettings, IsPlayerApp, ActiveSessionInfo, videoRecording, compatibleBrowsers.SelectedBrowser, settingsManager);
            CaptureVideoSwitchOption.ApplySavedRecordingSettings();
        }

        /// <summary>
        /// While editing saved settings, a switch has no effect on State. Otherwise a non-player
        /// session needs a selected browser. After a successful switch with an external browser,
        /// enabling an option the running browser lacks moves State to RestartBrowser; otherwise
        /// State moves to the queued or play-video ready state.
        /// </summary>
        public bool ChangeRecordingOption(VideosSessionRecordingOption recordingOption, bool newValue)
        {
            if (State == SaveVideosSessionWindowState.ChangeRecordingSettings)
            {
                return CaptureVideoSwitchOption.SwitchOptionState(recordingOption, newValue);
            }

            if (!IsPlayerApp && compatibleBrowsers.SelectedBrowser == null)
            {
                return false;
            }

            bool switched = CaptureVideoSwitchOption.SwitchOptionState(recordingOption, newValue);

            if (switched && !compatibleBrowsers.IsSelectedBrowserInternal)
            {
                if (NeedToRestartBrowser())
                {
                    State = SaveVideosSessionWindowState.RestartBrowser;
                }
                else
                {
                    State = IsQueuedMode ? SaveVideosSessionWindowState.ReadyToRecord_StartQueuedRecording : SaveVideosSessionWindowState.ReadyToRecord_PlayVideo;
                }
            }

            return switched;
        }

        /// <summary>
        /// Same flow as ChangeRecordingOption but for the subtitle mode and languages; burning
        /// converted subtitles can require a restart for browsers that need the subtitle
        /// workaround.
        /// </summary>
        public bool ChangeSubtitlesOption(VideoRecordingBase.SubtitleModes subtitleMode, string subtitleLanguages)
        {
            if (State == SaveVideosSessionWindowState.ChangeRecordingSettings)
            {
                return CaptureVideoSwitchOption.SwitchSubtitleState(subtitleMode, subtitleLanguages);
            }

            if (!IsPlayerApp && compatibleBrowsers.SelectedBrowser == null)
            {
                return false;
            }

            bool switched = CaptureVideoSwitchOption.SwitchSubtitleState(subtitleMode, subtitleLanguages);

            if (switched && !compatibleBrowsers.IsSelectedBrowserInternal)
            {
                if (NeedToRestartBrowser())
                {
                    State = SaveVideosSessionWindowState.RestartBrowser;
                }
                else
                {
                    State = IsQueuedMode ? SaveVideosSessionWindowState.ReadyToRecord_StartQueuedRecording : SaveVideosSessionWindowState.ReadyToRecord_PlayVideo;
                }
            }

            return switched;
        }

        /// <summary>
        /// Saves the edited recording options under the session's group, keeping the browser id
        /// already stored there, then closes the mini window as completed.
        /// </summary>
        public void SaveChangedRecordingSettings()
        {
            VideoSiteHintSettings settings = settingsManager.ExtractSettings(ActiveSessionInfo.GroupName);
            settingsManager.SaveRecordingSettings(settings, videoRecording, settings.BrowserId);
            captureMiniWindow.CloseCaptureMiniWindow(false, CaptureMiniWindowCloseOccasion.Completed);
        }

        /// <summary>
        /// Without a selected browser, the queue starts with an empty id and default launch params.
        /// NeedToRestartBrowser also updates AwaitingBrowserRestart, and NextState then moves to
        /// Recording.
        /// </summary>
        public void StartQueuedRecording()
        {
            string selectedBrowserId = string.Empty;
            LaunchParams launchParams = new LaunchParams();
            var selectedBrowser = compatibleBrowsers.SelectedBrowser;
            if (selectedBrowser != null)
            {
                selectedBrowserId = selectedBrowser.Id;
                launchParams = SiteHintBrowserHelper.GetLaunchParamsForSelectedBrowser(true, NeedToRestartBrowser(), false, string.Empty, selectedBrowser.Browser, videoRecording);
            }

            videoDataModel.QueuedMode.Start(activeVideoSession, selectedBrowserId, launchParams);
            NextState();
        }

        public void StartInternalRecording()
        {
            SiteHintBrowser browser = ActiveSessionInfo.InternalBrowser;
            // Sessions that require URL input use the checker's URL and also record it as the
            // detected URL; other sessions use SiteUrl and keep their detected URL.
            var url = ActiveSessionInfo.IsRequiresUrlInput ? NavigationUrlChecker.Url : ActiveSessionInfo.SiteUrl;
            ActiveSessionInfo.DetectedSiteUrl = ActiveSessionInfo.IsRequiresUrlInput ? NavigationUrlChecker.Url : ActiveSessionInfo.DetectedSiteUrl;

            bool record = (videoDataModel.RecordingMode == CaptureVideoRecordingMode.Record);
            browser.LaunchParams = SiteHintBrowserHelper.GetLaunchParamsForSelectedBrowser(record, false, false, url, browser, videoRecording);

            // The launch params are stored on the internal browser before the mini window closes;
            // preview or record-now then starts according to the recording mode.
            captureMiniWindow.CloseCaptureMiniWindow(false, CaptureMiniWindowCloseOccasion.Completed);

            if (videoDataModel.RecordingMode == CaptureVideoRecordingMode.Preview)
            {
                internalRecording.StartPreview();
            }
            else
            {
                internalRecording.RecordQueueNow();
            }
        }

        public void SkipItemRecording()
        {
            // Only for a save-all session whose queue is running; any other case returns without
            // asking.
            if (activeVideoSession is ISaveAllVideoSession && videoDataModel.QueuedMode.IsStarted)
            {
                TaskDialogOptions options = TaskDialogOptions.Default;
                options.Owner = captureMiniWindow.GetWindow();
                // The dialog can't be dismissed without choosing Yes or No.
                options.AllowDialogCancellation = false;
                options.MainInstruction = GUIUtils.GetStringResource("CaptureVideo_SkipQueueRecordingItemWarning_Text");
                options.MainIcon = TaskDialogIcon.Warning;
                options.CommonButtons = TaskDialogCommonButtons.YesNo;
                // Maps the No result to its button position in the Yes/No set, so No is the
                // default button.
                options.DefaultButtonIndex = TaskDialog.GetButtonIndexForCommonButton(options.CommonButtons, (int)TaskDialogSimpleResult.No);
                
                var dialogResult = TaskDialog.Show(options).Result;
                if (dialogResult == TaskDialogSimpleResult.Yes)
                {
                    videoDataModel.QueuedMode.SkipCurrentTrack();
                }
            }
        }

        public void RecordingDetectionTimerChangeState(bool isEnabled)
        {
            if (recordingDetectionTimer == null)
            {
                recordingDetectionTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1), IsEnabled = false };
            }

            // The Tick handler is attached only when enabling and detached when disabling, and the
            // IsEnabled comparison prevents repeated calls from attaching it twice.
            if (recordingDetectionTimer.IsEnabled != isEnabled)
            {
                recordingDetectionTimer.IsEnabled = isEnabled;
                if (isEnabled)
                {
                    recordingDetectionTimer.Tick += RecordingDetectionTimer_Tick;
                    recordingDetectionTimer.Start();
                }
                else
                {
                    recordingDetectionTimer.Stop();
                    recordingDetectionTimer.Tick -= RecordingDetectionTimer_Tick;
                }
            }
        }

        /// <summary>
        /// Runs every second while enabled. Once a pick or save-all session has captured at least
        /// one item, it advances to Recording, which leaves ReadyToRecord_PlayVideo and stops the
        /// timer.
        /// </summary>
        private void RecordingDetectionTimer_Tick(object sender, EventArgs e)
        {
            if (State == SaveVideosSessionWindowState.ReadyToRecord_PlayVideo)
            {
                if (ActiveVideoSession is IPickVideoSession pickSession && pickSession.CapturedItems.Count > 0)
                {
                    NextState();
                }

                if (ActiveVideoSession is ISaveAllVideoSession saveAllSession && saveAllSession.CapturedItems.Count > 0)
                {
                    NextState();
                }
            }
        }

        #region Capture Mini Window state

        /// <summary>
        /// Records the hidden flag and the maximized state at call time; the minimize itself is
        /// queued on the UI dispatcher at background priority.
        /// </summary>
        public void MinimizeMainWindow()
        {
            isMainWindowHidden = true;
            fullScreenBeforeResolutionChange = MainWndStatus.Instance.IsMaximized;

            UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                Application.Current.MainWindow.WindowState = WindowState.Minimized;
            }));
        }

        /// <summary>
        /// Does nothing unless this view model minimized the window. Otherwise it restores the
        /// window, brings it to front, then reapplies the saved rectangle if one exists.
        /// </summary>
        public void RestoreAndPopupMainWindow()
        {
            if (isMainWindowHidden)
            {
                isMainWindowHidden = false;
                UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                {
                    if (Application.Current.MainWindow != null)
                    {
                        Application.Current.MainWindow.WindowState = WindowState.Normal;
                        GUIUtils.PopWindowToFront(Application.Current.MainWindow);

                        RestoreMainWndRect();
                    }
                }));
            }
        }

        /// <summary>
        /// Saved the mainWndRect to restore it after changing the screen resolution
        /// </summary>
        private void SaveMainWndRect()
        {
            mainWndRectBeforeResolutionChange = new Rect(
                MainWndStatus.Instance.MainWndRect.Left,
                MainWndStatus.Instance.MainWndRect.Top,
                MainWndStatus.Instance.MainWndRect.Width,
                MainWndStatus.Instance.MainWndRect.Height);
            hasSavedMainWndPosition = true;
        }

        private void RestoreMainWndRect()
        {
            // Applies only when a rectangle was saved and the window wasn't maximized when it was
            // minimized, so a maximized window is not resized.
            if (!hasSavedMainWndPosition)
                return;

            var mainWindow = Application.Current.MainWindow as MainWnd;
            if (mainWindow != null
                && !fullScreenBeforeResolutionChange)
            {
                mainWindow.RepositionMainWindow(mainWndRectBeforeResolutionChange);
            }
        }

        #endregion

        public void MiniWindowCancelOrStop()
        {
            // The first argument is false only while editing saved settings.
            captureMiniWindow.CloseCaptureMiniWindow(State != SaveVideosSessionWindowState.ChangeRecordingSettings, CaptureMiniWindowCloseOccasion.Cancelled);
        }

        public void ChangeExpertOptionsState()
        {
            // Toggles expert options through the normal option path, so it can also move State.
            ChangeRecordingOption(VideosSessionRecordingOption.ExpertOptions, !VideoRecording.IsExpertOptionsEnabled);
        }

        #endregion
    }
}
