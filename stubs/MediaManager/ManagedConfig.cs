// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ManagedConfig
{
    public partial class CMusicFinderConfig
    {
        public static ManagedConfig.CMusicFinderConfig Instance { get; set; } = new ManagedConfig.CMusicFinderConfig();

        public bool ShowDeletedFulfilledWishesWarningMessage { get; set; }
    }

    public partial class CSearchMusicConfig
    {
        public static ManagedConfig.CSearchMusicConfig Instance { get; set; } = new ManagedConfig.CSearchMusicConfig();

        public int MinimumStarsRating { get; set; }

        public double SaveAsVideoLoadingItemHeight { get; set; }

        public bool IsSearchVABVisible { get; set; }

        public bool IsSearchVABInitialized { get; set; }
    }

    public partial class CaptureBackendConfig
    {
        public static ManagedConfig.CaptureBackendConfig Instance { get; set; } = new ManagedConfig.CaptureBackendConfig();

        public bool VideoHookingAutodetectFPS { get; set; }
    }

    public partial class CaptureConfig
    {

        public static ManagedConfig.CaptureConfig Instance { get; set; } = new ManagedConfig.CaptureConfig();
        public enum PreferredVideoResolution
        {
            Lowest,
            Highest,
            MaxHD,
            MaxFullHD,
            MaxQuadHD,
            MaxUltraHD,
            High1080p,
        }

        public double VideoFPS { get; set; }

        public bool ShowWebAddressForAudioWebView2 { get; set; }

        public bool ShowUnregisterFiltersWarning { get; set; }

        public bool FirstTimeBatchingAudioWithItunes { get; set; }

        public bool FirstTimeBatchingVideoWithItunes { get; set; }

        public bool FirstTimeBatchingWithWmp { get; set; }

        public bool VideoHookingAutodetectFPS { get; set; }

        public bool EmbedSubtitles { get; set; }

        public bool StoreSubtitlesAsSrtFile { get; set; }

        public string PreferredSubtitleLanguages { get; set; }

        public bool ShowWebAddressForVideoWebView2 { get; set; }

        public ManagedConfig.CaptureConfig.PreferredVideoResolution PreferredDownloadResolution { get; set; }
    }

    public partial class CaptureTabConfig
    {
        public static ManagedConfig.CaptureTabConfig Instance { get; set; } = new ManagedConfig.CaptureTabConfig();

        public bool DoNotShowRAMLimitsWarningAgain { get; set; }
    }

    public partial class CommonConfig : BelsaTra.Utils.ICommonConfig
    {
        public bool ShowLegalWarning_SaveMusic { get; set; }
        public bool ShowLegalWarning_SearchMusicRecord { get; set; }
        public bool ShowLegalWarning_MusicWishes { get; set; }

        public static ManagedConfig.UserPreferredPhoneForAdsProperty UserPreferredPhoneForAdsProperty { get; set; } = new ManagedConfig.UserPreferredPhoneForAdsProperty();
        public static ManagedConfig.CommonConfig Instance { get; set; } = new ManagedConfig.CommonConfig();

        public bool ShowAdultContent { get; set; }

        public object EtailEmail { get; set; }

        public object EtailName { get; set; }

        public bool LocalPluginSuccessfullyConnected { get; set; }

        public string TempFolder { get; set; }

        public string Language { get; set; }

        public bool ShowExtractSubtitlesFromPodcastsMessage { get; set; }

        public bool ShowPinCategoriesWarningMessage { get; set; }

        public int ConnectLocalPluginsWhenStartPlaying { get; set; }

        public bool MarketingTormeraFooter { get; set; }

        public bool MarketingTormeraStartEnd { get; set; }

        public bool MarketingTormeraNotifier { get; set; }

        public string MessagingTestTool_Server { get; set; }

        public bool MessagingTestTool_PollNotifierFlag { get; set; }

        public string ViewServerInsteadOfDiscovery { get; set; }

        public int UserPreferredPhoneForAds { get; set; }

        public bool ShowDebugInformationMenuItems { get; set; }

        public LastUsedExportItemSetting LastUsedExportItem { get; set; } = -1;

        public bool IsInMessagingTestToolMode { get; set; }

        private int zoomFactor = 100;
        /// <summary>The zoom in percent. When it changes, the kernel has the main window zoom by it.</summary>
        public int ZoomFactor
        {
            get => zoomFactor;
            set
            {
                if (zoomFactor == value)
                    return;
                zoomFactor = value;
                (System.Windows.Application.Current?.MainWindow as TormeraComponents.MainWndBase)?.ZoomHasChangeInOptions(value);
            }
        }

        public bool AppFullScreen { get; set; }

        public int ItemDisplayOnlyRectHeight { get; set; }

        public int ItemDisplayOnlyRectWidth { get; set; }

        public int ItemDisplayOnlyRectTop { get; set; }

        public int ItemDisplayOnlyRectLeft { get; set; }

        public int MiniplayerWidth { get; set; }

        public int HeightOfMPItemDisplay { get; set; }

        public int HeightOfTabItemDisplay { get; set; }

        public bool AppGuiLeftButtonsVisible { get; set; }

        public int AppGuiState { get; set; } = (int)BelsaTra.Utils.EGuiState.normalView;

        public int AppHeight { get; set; }

        public int AppWidth { get; set; }

        public int AppPositionX { get; set; }

        public int AppPositionY { get; set; }

        public string CurrentSkinName { get; set; }

        public string TormeraHome { get; set; }
    }

    public partial class ConfigUpdate
    {
        public static ManagedConfig.ConfigUpdate Instance { get; set; } = new ManagedConfig.ConfigUpdate();

        public string uuid { get; set; }

        public string PartnerId { get; set; }

        public string AffiliateId { get; set; }
    }

    public partial class DebugConfig
    {
        public static ManagedConfig.DebugConfig Instance { get; set; } = new ManagedConfig.DebugConfig();

        public bool EnableDebugMode { get; set; }
    }

    public partial class EncodingProfilesConfig
    {
        public static ManagedConfig.EncodingProfilesConfig Instance { get; set; } = new ManagedConfig.EncodingProfilesConfig();

        public object ProfileRecomendedForVideoCapture { get; set; }
    }

    public partial class FinalizeConfig
    {
        public static ManagedConfig.FinalizeConfig Instance { get; set; } = new ManagedConfig.FinalizeConfig();

        public bool Normalize { get; set; }

        public bool AddLyrics { get; set; }

        public bool InternetTagsInsertion { get; set; }

        public double NormalizeDb { get; set; }

        public bool AutoTagMovies { get; set; }
    }

    public partial class MediaImprovementConfig
    {
        public static ManagedConfig.MediaImprovementConfig Instance { get; set; } = new ManagedConfig.MediaImprovementConfig();

        public bool PodcastUseVad { get; set; }

        public string PodcastVadPluginId { get; set; }

        public string PodcastSpeechToTextPluginId { get; set; }
    }

    public partial class MetaWebConfig
    {
        public static ManagedConfig.MetaWebConfig Instance { get; set; } = new ManagedConfig.MetaWebConfig();

        public int VideoCaptureAdvertisementMaxDuration { get; set; }

        public bool AvoidAutoRecordVideoCaptureAdvertisements { get; set; }
    }

    public partial class NewsTabConfig
    {
        public static ManagedConfig.NewsTabConfig Instance { get; set; } = new ManagedConfig.NewsTabConfig();

        // Each news control's source and type, by its name, kept for the session.
        private readonly System.Collections.Generic.Dictionary<string, int> sources = new System.Collections.Generic.Dictionary<string, int>();
        private readonly System.Collections.Generic.Dictionary<string, int> newsTypes = new System.Collections.Generic.Dictionary<string, int>();

        public void SetSource(string myName, int arg2)
        {
            sources[myName] = arg2;
        }

        public void SetNewsType(string myName, int arg2)
        {
            newsTypes[myName] = arg2;
        }

        /// <summary>The source set for the name; none set: the first.</summary>
        public int GetSource(string name)
        {
            return sources.TryGetValue(name, out int source) ? source : 0;
        }

        /// <summary>The type set for the name; none set: the first.</summary>
        public int GetNewsType(string name)
        {
            return newsTypes.TryGetValue(name, out int newsType) ? newsType : 0;
        }
    }

    public partial class PlayerConfig
    {
    }

    public partial class PluginManagerConfig
    {
        public static ManagedConfig.PluginManagerConfig Instance { get; set; } = new ManagedConfig.PluginManagerConfig();

        public bool RecordingByPlugins_HideNewRecordings { get; set; }
    }

    public partial class PodcastConfig
    {
        public static ManagedConfig.PodcastConfig Instance { get; set; } = new ManagedConfig.PodcastConfig();

        public bool ExtractSubtitles { get; set; }
    }

    public partial class PostProcessingConfig
    {
        public static ManagedConfig.PostProcessingConfig Instance { get; set; } = new ManagedConfig.PostProcessingConfig();

        public int MaxDownloadLimit { get; set; }

        public int MaxSimultaneousEncodings_Audio { get; set; }

        public bool FadeUserDefined { get; set; }

        public bool FadePerfectCuts { get; set; }

        public bool FadeBadCuts { get; set; }

        public double FadingOnUnknownTrackAtSilencePointsEndValue { get; set; }

        public bool FadingOnUnknownTrackAtSilencePointsEnd { get; set; }

        public double FadingOnUnknownTrackAtSilencePointsBeginValue { get; set; }

        public bool FadingOnUnknownTrackAtSilencePointsBegin { get; set; }

        public double FadingOnIncompleteTrackBordersEndValue { get; set; }

        public bool FadingOnIncompleteTrackBordersEnd { get; set; }

        public double FadingOnIncompleteTrackBordersBeginValue { get; set; }

        public bool FadingOnIncompleteTrackBordersBegin { get; set; }

        public double FadingOnCompleteTrackBordersEndValue { get; set; }

        public bool FadingOnCompleteTrackBordersEnd { get; set; }

        public double FadingOnCompleteTrackBordersBeginValue { get; set; }

        public bool FadingOnCompleteTrackBordersBegin { get; set; }

        public bool FilterTheNewCopiesOfReviewed { get; set; }

        public int MaxSimultaneousEncodings_Video { get; set; }

        public bool DownloadOneResultPerPlugin { get; set; }

        public int Height { get; set; } = 160;

        public bool Visible { get; set; }
    }

    public partial class SingleFileEditorConfig
    {

        public enum SFETabTypes
        {
        Tags,
        Audio,
        Subtitles,
        Video,
        }
        public static ManagedConfig.SingleFileEditorConfig Instance { get; set; } = new ManagedConfig.SingleFileEditorConfig();

        public bool HideResetValuesConfirmationDialog { get; set; }

        public ManagedConfig.SingleFileEditorConfig.SFETabTypes LastAudioFileTab { get; set; }

        public ManagedConfig.SingleFileEditorConfig.SFETabTypes LastVideoFileTab { get; set; }
    }

    public partial class StreamRecorderConfig
    {
        public static ManagedConfig.StreamRecorderConfig Instance { get; set; } = new ManagedConfig.StreamRecorderConfig();

        public bool TrimSilence { get; set; }
    }

    public partial class TVProgramsConfig
    {
        public static ManagedConfig.TVProgramsConfig Instance { get; set; } = new ManagedConfig.TVProgramsConfig();

        public int MinimalDuration { get; set; }

        public bool UseMinimalDurationFilter { get; set; }
    }

    public partial class VisibleTabsConfig
    {
        public static ManagedConfig.VisibleTabsConfig Instance { get; set; } = new ManagedConfig.VisibleTabsConfig();

        public bool GetTabHidden(string arg1)
        {
            return default;
        }
    }

    public partial class UserPreferredPhoneForAdsProperty
    {
        private readonly System.Collections.Generic.List<System.Action> changedActions = new System.Collections.Generic.List<System.Action>();

        /// <summary>Keeps the action for a change of the setting (the stand-in config never changes it).</summary>
        public void IfChanged(System.Action checkUserPreferredPhoneForAdsSetting)
        {
            changedActions.Add(checkUserPreferredPhoneForAdsSetting);
        }
    }


    public partial class NewHomeConfig
    {
        public static ManagedConfig.NewHomeConfig Instance { get; set; } = new ManagedConfig.NewHomeConfig();

        public string SectionsInOrder { get; set; }
    }

}
