// Stand-in for the product's TormeraComponents library: only the members that this program uses.
// (The main window's base, the kernel base and the types their members name; they sit in this
// assembly because MainWndBase, which XAML maps here, names them.)

namespace ManagedInterfaces
{
    public partial interface ITormeraKernel
    {

        void ShowNegativeFilterDialog();

        string Get_WhatsNew_LinkFor_StartPage();
        string Get_ShowTutorial_LinkFor_StartPage();

        void ShowFilterSettingsAdvancedDialog(bool arg1, object value);

        object getSelectedSearchPluginsCount();
    }

    public enum TormeraTabViews
    {
        Portrait,
        MusicGroup,
        MusicPlaylist,
        Capture_Audio,
        Undefined,
        PodcastFavorites,
        TvResults,
        TvFavorites,
        Videos,
        WishingOrDownloadedSongs,
        Favorites,
        SearchResults,
        Songs,
        MusicDownloadPage,
        TVPrograms,
        RadioBrowser,
        Invalid,
        StreamConvert,
        SaveVideo,
        SaveMusic,
        MyWishes,
        MUSIC_WISCHES,
        COMMUNITY,
        PLAYLIST,
        ONLINE_MUSIC,
        MUSIC_LOAD,
        MY_MUSIC,
        DEFAULT_VIEW,
        Screens_MyLibrary,
        SvpImporter,
        AudioVideoLab,
        AdvancedMedia,
        FixMyAudio,
        ColorImprover,
        SampleRate,
        Normalize,
        MultiplyFPS,
        BoostSpeech,
        Transcriber,
        UpscaleVideo,
        VideoImprover,
        AI,
        StemSplitter,
        Export,
        Convert,
        Library,
        None,
        FEATURE_TAB_WISHES,
        FEATURE_TAB_SEARCH,
        Settings,
        Video,
        Capture,
        VideoEntertainmentTab,
        Music_Wishes,
        VideoCapture,
        Options,
        LiveAudio,
        AudioImprover,
        VideoUpscale,
        Television,
        VideoStreams,
        OptionsTab,
        DefaultTab_NotAvailable,
        IMPROVE_AUDIO_TAB_VIEW,
        IMPROVE_VIDEO_TAB_VIEW,
        MUSIC,
        SearchOnline,
        ItemDisplay,
        Converter,
        CaptureMusic,
        Podcast,
        Music_Tracks,
        MediaAudiosExplorer,
        CaptureVideo,
        WishList,
        TormeraApps,
        Music,
        MusicTab,
        ImproveAudio,
        ImproveVideo,
        CaptureAudio,
        AudioCaptureQueueCapture,
        AudioCaptureFromScreen,
        Files,
        Playlists,
        Shows,
        TV,
        MyVideos,
        MyMusic,
        Wishes,
        MusicSearch,
        Dashboard,
        Podcasts,
        MyAudio,
        Unknown,
        Dashboard_CaptureVideo,
        Dashboard_CaptureAudio,
        Radio,
        Dashboard_ArtistBrowse,
        Dashboard_Wishes,
        Dashboard_Search,
        ArtistInformation,
        ATV_TV,
        Audio_Improvements = IMPROVE_AUDIO_TAB_VIEW,
        Video_Improvements = IMPROVE_VIDEO_TAB_VIEW,
        // older names of the same views
        TabPodcasts = Podcast,
        RadioStationsTab = Radio,
        Podcasting_Tab = Podcast,
        TabTV = TV,
        TabRadio = Radio,
    }

    public enum TormeraTabs
    {
        video,
        audio,
        CaptureYouTubeTab,
        MoviesEntertainmentTab,
        PodcastsTab,
        RadioStationsTab,
        Movies,
        Convert,
        MediaAudiosExplorer,
        Music,
        Podcast,
        Radio,
        TormeraApps,
        Playlists,
        Converter,
        Dashboard,
        TV,
        CaptureMusic,
        MusicStore,
        CaptureVideo,
        Tool,
        // the item display alone, the tabs folded: no tab button and no tab object
        ItemDisplay,
        // other names of the paste field's audio and video tabs, as the capture views pass them
        Capture = audio,
        VIDEO_CAPTURE = video,
        TabCaptureSound = audio,
    }

    public partial class ZoomFactorStrings
    {

        public bool isGrayed { get; set; }

        public bool isCurrent { get; set; }

        public int zoomToApply { get; set; }
        public object displayedText { get; set; }
    }

    public partial class SkinFrameStrings
    {

        public string SkinName { get; set; }
        public object DisplayedValue { get; set; }
    }

    public enum EnumTormeraFeatures
    {
        TV,
        MusicStreaming,
        VideoTracks,
        AudioTracks,
        Radio,
        TVPlayer_Feature_Record,
        Standard,
        Ultra,
        awAdvancedEditingOfRadioStationsListEnabled,
        AACMassRip,
        SynchPlainTextWithAudio,
        NORMAL,
        NEO_PROFILES,
        UNLIMITED_IMPROVE_DAILY,
        Boost_24_bit,
        UpscaleVideo,
        MyShare,
        Videoupscaler,
        ID3Autotag,
        TORMERAFEATURE_VISION_NEURAL_ENCODER,
    }
}

namespace TormeraComponents
{
    public enum TabResNames
    {
        MediaServer,
        Playlists,
        ImproveFiles,
        Files,
        Tv,
        Books,
        Podcast,
        Help,
        StreamRecorder,
        Tab_NetStream,
        Tab_Symphony,
        Tab_History,
        Tab_BandCamp,
        Tab_YouTube,
        Tab_Facebook,
        Tab_Flickr,
        Tab_SW,
        Tab_Wishlist,
        Tab_Media,
        Tab_VideoGallery,
        Tab_Library,
        CaptureYouTube,
        TormeraApps,
        TV,
        Playlist,
        Convert,
        CaptureAudio,
        CaptureVideo,
        MediaFiles,
        MoviesEntertainment,
        MusicEntertainment,
        RadioStation,
        Dashboard,
        Podcasts,
        Radio,
        ResNameCaptureAudio,
        Music,
    }

    public partial interface ISubtitlesAutotagger
    {
        void Stop();

        string DetectLanguage(object arg1);
    }

    /// <summary>The kernel's subtitle language detector: detects no language.</summary>
    public partial class SubtitlesAutotagger : ISubtitlesAutotagger
    {
        public void Stop() { }

        public string DetectLanguage(object arg1) => string.Empty;
    }

    public partial interface IOptionsBridge
    {

        void SetSelectedSoundCard(string newValue);

        void SetExtendedLoggingState(bool newValue);

        bool GetExtendedLoggingState();

        string GetDefaultSoundCard();

        string GetSelectedSoundCard();

        System.Collections.Generic.List<string> GetSoundCardList();

        void SetRetryDownloadCount(int obj);

        int GetRetryDownloadCount();

        void ResetDialogsToFirstTime();

        void SetVideoFps(double obj);

        void SetVideoFPSAutodetection(bool obj);

        void SetVideoResolution(int arg1);

        int GetVideoResolution();

        double GetVideoFps();
        bool GetVideoFPSAutodetection();
    }

    public partial class FeaturesInfo
    {

        public void updateDiskSpaceCheckerOnFoldersListChange()
        {
        }

        public TormeraComponents.ISubtitlesAutotagger createSubtitlesAutotagger()
        {
            return new TormeraComponents.SubtitlesAutotagger();
        }
        private readonly TormeraComponents.KernelOptionsBridge optionsBridge = new TormeraComponents.KernelOptionsBridge();

        public TormeraComponents.IOptionsBridge getOptionsBridge()
        {
            return optionsBridge;
        }
    }

    /// <summary>The kernel's options as the options pages read and write them: each value set is kept and
    /// read back; the host lists no sound cards and has no dialogs to reset.</summary>
    public partial class KernelOptionsBridge : TormeraComponents.IOptionsBridge
    {
        private readonly System.Collections.Generic.List<string> soundCards = new System.Collections.Generic.List<string>();
        private string selectedSoundCard;
        private bool extendedLogging;
        private int retryDownloadCount;
        private double videoFps;
        private bool videoFpsAutodetection;
        private int videoResolution;

        public void SetSelectedSoundCard(string newValue) { selectedSoundCard = newValue; }
        public string GetSelectedSoundCard() { return selectedSoundCard; }
        public string GetDefaultSoundCard() { return null; }
        public System.Collections.Generic.List<string> GetSoundCardList() { return soundCards; }
        public void SetExtendedLoggingState(bool newValue) { extendedLogging = newValue; }
        public bool GetExtendedLoggingState() { return extendedLogging; }
        public void SetRetryDownloadCount(int obj) { retryDownloadCount = obj; }
        public int GetRetryDownloadCount() { return retryDownloadCount; }
        public void ResetDialogsToFirstTime() { }
        public void SetVideoFps(double obj) { videoFps = obj; }
        public double GetVideoFps() { return videoFps; }
        public void SetVideoFPSAutodetection(bool obj) { videoFpsAutodetection = obj; }
        public bool GetVideoFPSAutodetection() { return videoFpsAutodetection; }
        public void SetVideoResolution(int arg1) { videoResolution = arg1; }
        public int GetVideoResolution() { return videoResolution; }
    }
}

namespace BelsaTra.Utils
{
    public enum TabButtonGroupType
    {
        eMixedObservation,
        MobileOffline,
    }

    public partial class TabButtonSelectionData
    {

        public TormeraComponents.TabResNames TabResourceType { get; set; }

        public ManagedInterfaces.TormeraTabs TabButtonsSelection { get; set; }

        public bool IsButtonVisible { get; set; }
        public BelsaTra.Utils.TabButtonGroupType OwnerGroupType { get; set; }
    }
}

namespace TormeraComponents
{
    /// <summary>Opens the help for a section (the kernel does it).</summary>
    public partial interface IHelpInvoker
    {
        void InvokeHelp(string helpSection);
    }

    /// <summary>
    /// The product's main window base: the kernel creates the window, hands it business logic and data
    /// models and calls the members below. Plain bodies: the window that derives from it does the work.
    /// </summary>
    public partial class MainWndBase : System.Windows.Window
    {
        public MainWndBase(object tormeraInterfaces)
        {
        }

        public MainWndBase()
        {
        }

        public TormeraComponents.TormeraKernelBase tormeraKernel { get; set; }

        public TormeraComponents.LastActiveViewsMap lastActiveViewsMap { get; } = new TormeraComponents.LastActiveViewsMap();

        public static event System.Action SkinChangedEvent;

        public static void OnSkinChanged()
        {
            SkinChangedEvent?.Invoke();
        }

        /// <summary>Navigates to an item in another tab: the main window sets it.</summary>
        public static System.Action<ManagedInterfaces.TormeraTabViews, object> NavigateToItemFromOtherTab { get; set; }

        public virtual void stopBeforeClosing() { }
        public virtual void initWindowState() { }
        public virtual void LoadWpfSkin() { }
        public virtual void updateGuiOnLicenseChanged() { }
        public virtual bool switchTab(ManagedInterfaces.TormeraTabViews newTabView, bool sendStatistics, bool ignoreCriticalOperations, bool useDispatcherForSwitchMOP) { return false; }
        public virtual void afterGuiIsDisplayed() { }
        protected virtual void correctlyPositionMainWindowAtStartup() { }
        public virtual void RepositionMainWindow(System.Windows.Rect? rRegistry, bool wantFullScreen = false) { }
        public virtual void reinitTabButtons(System.Collections.Generic.IEnumerable<BelsaTra.Utils.TabButtonSelectionData> tabSelectionModel) { }
        public virtual void MoveMainWndToBottomRightAsync() { }
        public virtual void MinimizeOrRestoreMainWndAsync(bool bMinimize) { }
        public virtual void showFilterSettingsAdvancedDialog() { }
        public virtual void showStationsRestrictionsDialog() { }
        public virtual void UnPauseRotatingBackgrounds() { }
        public virtual void PauseRotatingBackgrounds() { }
        public virtual void StopThreadMonitor() { }
        public virtual void StartThreadMonitor() { }
        public virtual void AddBusinessLogic(object bussinessLogic) { }
        public virtual void AddDataModel(object dataModel) { }
        public virtual void ApplyChrome() { }
        public virtual void ApplyNullChrome() { }
        public virtual System.Collections.Generic.List<ManagedInterfaces.ZoomFactorStrings> getZoomFactorList() { return new System.Collections.Generic.List<ManagedInterfaces.ZoomFactorStrings>(); }
        public virtual void ZoomHasChangeInOptions(int newPercent) { }
    }

    /// <summary>The view last shown in each tab.</summary>
    public partial class LastActiveViewsMap : System.Collections.Generic.Dictionary<ManagedInterfaces.TormeraTabs, ManagedInterfaces.TormeraTabViews>
    {
    }

    /// <summary>
    /// The product's kernel as the main window sees it. The kernel itself is absent: plain answers, as
    /// for an unregistered demo (the trial counts as ended, the help, skins and profiling do nothing).
    /// Exiting closes the application.
    /// </summary>
    public partial class TormeraKernelBase : IHelpInvoker, ManagedInterfaces.ITormeraKernel
    {
        public static TormeraComponents.TormeraKernelBase Instance { get; set; }

        public static TormeraComponents.FeaturesValidator FeaturesValidator { get; set; } = new TormeraComponents.FeaturesValidator();

        public static TormeraComponents.FeaturesInfo Features { get; set; } = new TormeraComponents.FeaturesInfo();

        public static string GetDefaultTempFolderPath()
        {
            return System.IO.Path.GetTempPath();
        }

        public static ManagedInterfaces.TormeraTabViews getStartingTab()
        {
            return ManagedInterfaces.TormeraTabViews.Dashboard;
        }

        public TormeraKernelBase()
        {
            Instance = this;
        }

        public bool isWindowsStartup { get; set; }

        public bool IsExitTormeraInProgress { get; private set; }

        public bool removeLicense(object licenseKey, bool arg2) { return false; }

        public virtual object GetTormeraInterfaces() { return null; }

        public void exitTormera(bool askUser)
        {
            IsExitTormeraInProgress = true;
            System.Windows.Application.Current?.Shutdown();
        }

        public bool canExitTormera() { return true; }
        public bool ICE_AllowsTormeraStart() { return false; }
        public bool checkEllemexRegistration_TrialEnded() { return true; }
        public bool checkExportAndTempFolders() { return true; }
        public bool allowDisturbingCriticalOperations() { return true; }
        public bool IsAllowingDisturbingCO() { return true; }
        public void initKernel_OnMainWndLoaded() { }
        public void AfterGuiIsDisplayed() { }
        public void reportUsageStatistics_TabSwitched(ManagedInterfaces.TormeraTabViews newTabView) { }
        public void reloadSkin() { }
        public void processPowerBroadcast(int powerEvent) { }
        public void onStopAllButtonClicked() { }
        /// <summary>The zoom steps are the main window's (the kernel asked it for them).</summary>
        public System.Collections.Generic.List<ManagedInterfaces.ZoomFactorStrings> getZoomFactorList() { return (System.Windows.Application.Current?.MainWindow as MainWndBase)?.getZoomFactorList(); }
        public System.Collections.Generic.List<ManagedInterfaces.SkinFrameStrings> getAvailableSkinList() { return new System.Collections.Generic.List<ManagedInterfaces.SkinFrameStrings>(); }
        public object getSelectedSearchPluginsCount() { return 0; }
        public void ShowNegativeFilterDialog() { }
        public void ShowFilterSettingsAdvancedDialog(bool arg1, object value) { }
        public void finishProfilingAndDumpAllHcps() { }
        public void ResetAllHpcs(string reason) { }
        public void DumpAllHpcs(string reason) { }
        public void DumpHeapAllocs(string memoryStats) { }
        public void OnPingWarning() { }
        public void OnPingError() { }
        public void InvokeHelp(string helpSection) { }
        public System.IntPtr HwndSourceHookHandler(System.IntPtr hwnd, int msg, System.IntPtr wParam, System.IntPtr lParam, ref bool handled) { return System.IntPtr.Zero; }
        public string Get_WhatsNew_LinkFor_CurrenTab() { return null; }
        public string Get_ShowTutorial_LinkFor_CurrenTab() { return null; }
        public string Get_WhatsNew_LinkFor_StartPage() { return null; }
        public string Get_ShowTutorial_LinkFor_StartPage() { return null; }
    }

    /// <summary>Feature checks: the stand-in allows no feature (as for an unregistered demo).</summary>
    public partial class FeaturesValidator
    {
        public int getFeatureTimeLimit(ManagedInterfaces.EnumTormeraFeatures feature, bool showDialog)
        {
            return 0;
        }

        public bool isFeatureAllowed(ManagedInterfaces.EnumTormeraFeatures feature, bool showDialog)
        {
            return false;
        }

        public static bool isFeatureVisible(ManagedInterfaces.EnumTormeraFeatures feature)
        {
            return false;
        }
    }
}
