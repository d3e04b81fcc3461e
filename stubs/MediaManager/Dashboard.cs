// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Dashboard
{
    public partial class AudioSessionTypeToNameConverter
    {
        public object Convert(object arg1, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return default;
        }
    }

    public partial class DashboardBusinessLogic
    {

        public void setTVProgramsBusinessLogic(ManagedInterfaces.TVProgramsBusinessLogic tvProgramsBusinessLogic)
        {
        }

        public void setPodcastBusinessLogic(Podcast.PodcastBusinessLogic podcastBusinessLogic)
        {
        }

        private TormeraComponents.AutoRipContext.RTBusinessLogic rtBusinessLogic;

        public void setRadioBusinessLogic(TormeraComponents.AutoRipContext.RTBusinessLogic rtBusinessLogic)
        {
            this.rtBusinessLogic = rtBusinessLogic;
        }

        private Capture.ICaptureDataModel captureDataModel;

        public void setCaptureInterface(Capture.ICaptureDataModel captureDataModel)
        {
            this.captureDataModel = captureDataModel;
        }

        public void updateSelectionButtonsState()
        {
        }

        public TormeraComponents.AutoRipContext.RTBusinessLogic getRadioBusinessLogic()
        {
            return rtBusinessLogic;
        }

        public Capture.ICaptureDataModel getCaptureInterface()
        {
            return captureDataModel;
        }

        public void search()
        {
        }

        public void navigateHome()
        {
        }

        public void refresh(bool arg1)
        {
        }

        public void firstRefresh()
        {
        }

        public void StartStopOpenedSourcesListener(bool active)
        {
        }

        public void setPlaylist(GlobalPlayer.PlayList playList)
        {
        }

        public bool IsViewInitialized { get; set; }

        public Dashboard.DashboardDataModel DataModel { get; set; } = new Dashboard.DashboardDataModel();
        public void toggleShowAllPreferredItems()
        {
        }

        public void setSelectedItems(object selectedItems)
        {
        }

        public System.Collections.Generic.List<ManagedInterfaces.GlobalItem> GetPopularCaptureItems(System.Collections.Generic.List<Capture.SiteSessionInfo> sites, bool arg2, object captureItem)
        {
            return new System.Collections.Generic.List<ManagedInterfaces.GlobalItem>();
        }

        public System.Collections.Generic.List<ManagedInterfaces.GlobalItem> getCaptureItems(System.Collections.Generic.List<Capture.SiteSessionInfo> sites, bool arg2, object captureItem)
        {
            return new System.Collections.Generic.List<ManagedInterfaces.GlobalItem>();
        }
    }

    public partial class DashboardProposalsWebCtrlDataModel
    {
    }

    public partial class DashboardTilesInfo
    {

        public int CaptureButtonTilesCount { get; set; }

        public int TracksForAnyArtistTilesCount { get; set; }

        public int ArtistTracksTilesCount { get; set; }

        public int CompilationsTilesCount { get; set; }

        public int ArtistsTilesCount { get; set; }
        public int BroadcastItemsTilesCount { get; set; }
    }

    public partial class GlobalArtistItem : ManagedInterfaces.GlobalItem
    {
        public global::jData.media.Artist ServerInfo { get; set; }

        public string Artist { get; set; }
    }

    public partial class GlobalCaptureItem : ManagedInterfaces.GlobalItem
    {

        public enum ItemType
        {
        CaptureItem,
        }

        public Dashboard.FirstSite FirstSite { get; set; }

        public bool IsShowFirstCaptureOnly { get; set; }

        public bool IsShowLastCaptureAlways { get; set; }

        public object GroupName { get; set; }

        public bool IsSpotify { get; set; }

        public bool IsMusic { get; set; }
        public Dashboard.Sites Sites { get; set; }
    }

    public partial class GlobalCaptureMethodItem
    {

        public Dashboard.CaptureMethodInfo Method { get; set; }
        public bool IsMusic { get; set; }
    }

    public partial class GlobalCompilationItem
    {
        public BelsaTra.RSControls.Compilation JDataCompilation { get; set; }
    }

    public partial class GlobalConvertItem
    {
        public enum ActionType
        {
        BurnAudiobooks,
        AddFilesToConvert,
        }

        public object Action { get; set; }
    }

    public partial class GlobalMaeCategory
    {
        public string Name { get; set; }
    }

    public partial class GlobalPodcastEpisodeItem
    {
    }

    public partial class GlobalPodcastLabelItem
    {
    }

    public partial class GlobalPodcastShowItem
    {
    }

    public partial class GlobalSectionHeaderItem
    {
        public enum EType
        {
        StreamConvert,
        Music,
        }

        public object Type { get; set; }
    }

    public partial class GlobalSeparatorItem
    {
    }

    public partial class GlobalSiteSessionInfo
    {

        public bool IsMusic { get; set; }
        public Dashboard.Site Site { get; set; }
    }

    public partial class GlobalSpotifyImportItem
    {
    }

    public partial class GlobalSwitchTabItem
    {
        public ManagedInterfaces.TormeraTabViews TabType { get; set; }
    }

    public partial class GlobalTVLabelItem
    {
    }

    public partial class GlobalTVProgramEpisodeItem
    {
    }

    public partial class GlobalTVProgramItem
    {
    }

    public partial class GlobalTabActionItem
    {

        public ManagedInterfaces.TormeraTabViews TabType { get; set; }

        public enum ActionType
        {
        ImportSpotifyPlaylist,
        }
        public static object createImportSpotifyPlaylistItem()
        {
            return default;
        }

        public Dashboard.GlobalTabActionItem.ActionType Action { get; set; }
    }

    public partial class GlobalTextItem
    {
    }

    public partial class GlobalTopArtistsItem
    {

        public ManagedInterfaces.TormeraTabViews Tab { get; set; }

        public bool IsMusicUniverse { get; set; }

        public GlobalTopArtistsItem(ManagedInterfaces.TormeraTabViews tab, bool arg2)
        {
            Tab = tab;
            IsMusicUniverse = arg2;
        }
        public GlobalTopArtistsItem()
        {
        }
    }

    public partial class GlobalTrackItem
    {

        public object JDataTrack { get; set; }

        public Dashboard.OwnTrack OwnTrack { get; set; }

        public bool IsForCurrentArtist { get; set; }

        public bool IsAnyArtist { get; set; }
        public bool IsServerItem { get; set; }
    }

    public partial class VideoSessionTypeToNameConverter
    {
        public object Convert(object arg1, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return default;
        }
    }

    public partial class FirstSite
    {
        public bool IsMusic { get; set; }
    }

    public partial class GetCaptureInterface
    {

        public Dashboard.VideoDataModelInfo2 VideoDataModel { get; set; }
        public object AudioDataModel { get; set; }
    }

    public partial class Site
    {
        public object PlayerName { get; set; }
    }

    public partial class Sites
    {

        public int Count { get; set; }
        public Dashboard.GlobalSiteSessionInfo this[int arg1]
        {
            get { return default; }
            set { }
        }
    }


    public partial class DashboardDataModel
    {

        public Dashboard.DashboardTilesInfo TilesInfo { get; set; } = new Dashboard.DashboardTilesInfo();

        public bool HasDashboard { get; set; } = true;
        public Dashboard.DashboardProposalsWebCtrlDataModel ProposalsWebCtrlDataModel { get; set; }
    }

    public partial class Method
    {
    }

    public partial class OwnTrack
    {
        public string Path { get; set; }
    }


    public partial class VideoDataModelInfo2
    {
        public bool CanStartRecording()
        {
            return default;
        }
    }

}
