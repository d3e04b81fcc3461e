// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.AutoRipContext
{
    public partial class AutoRipServerListParser
    {
        public static bool isRadioItem(object item)
        {
            return default;
        }
    }

    public partial class CustomWindowAutomationPeer : System.Windows.Automation.Peers.WindowAutomationPeer
    {
        public CustomWindowAutomationPeer(TormeraComponents.MainWndBase owner) : base(owner)
        {
        }
    }

    public partial interface IAutoRipConfig
    {
    }

    public partial class MassRippingDataModel
    {

        public TormeraComponents.AutoRipContext.JobLimitDataModel JobLimitDataModel { get; set; } = new TormeraComponents.AutoRipContext.JobLimitDataModel();
        public bool IsJobLimit { get; set; }

        public object CurrentRippingViewTitle { get; set; }

        public object ParallelLimitDataModel { get; set; }
    }

    public partial class RTBusinessLogic
    {

        public object JobLimitBusinessLogic { get; set; }

        public bool StartAutomatic()
        {
            return true;
        }

        public TormeraComponents.AutoRipContext.LimitationBusinessLogic LimitationBusinessLogic { get; set; } = new TormeraComponents.AutoRipContext.LimitationBusinessLogic();

        public TormeraComponents.AutoRipContext.RipManager RipManager { get; set; } = new TormeraComponents.AutoRipContext.RipManager();

        public void UpdateAvailableStations(BelsaTra.Utils.RadioStationsRestrictionsDataModel dataModel, bool arg2, bool arg3)
        {
        }

        public TormeraComponents.AutoRipContext.FeaturesValidatorInfo FeaturesValidator { get; set; } = new TormeraComponents.AutoRipContext.FeaturesValidatorInfo();

        public TormeraComponents.AutoRipContext.AutoRipCfg AutoRipCfg { get; set; } = new TormeraComponents.AutoRipContext.AutoRipCfg();

        public void Close_RecordingHintDialog()
        {
        }

        public void AddArtistsToWishList(object arg1)
        {
        }

        public BelsaTra.Utils.RTRecordingTimerBusinessLogic RecordingTimerBusinessLogic { get; set; } = new BelsaTra.Utils.RTRecordingTimerBusinessLogic();

        public TormeraComponents.AutoRipContext.RadioFavBsLogic RadioFavBsLogic { get; set; } = new TormeraComponents.AutoRipContext.RadioFavBsLogic();

        public void UserStopRTItemRipping(System.Collections.Generic.List<RTListItem> arg1)
        {
        }

        public void StartRTListItemRipping(object arg1, bool arg2)
        {
        }

        public void UnPinLabel(RTListLabelItem arg1)
        {
        }

        public void PinLabel(RTListLabelItem arg1)
        {
        }

        private bool showPinWarningMsg = true;

        public bool GetShowPinWarningMsg()
        {
            return showPinWarningMsg;
        }

        public void NewApiNavigateToSelectedItem(RTListLabelItem labelItem)
        {
        }

        public void ListSelectionChanged()
        {
        }


        public TormeraComponents.AutoRipContext.RTBusinessLogicDataModel DataModel { get; set; } = new TormeraComponents.AutoRipContext.RTDataModel();

        public bool CanDropItem(DragDropManager.DropInfo dropInfo)
        {
            return default;
        }

        public bool CanDragItem(DragDropManager.DragInfo dragInfo)
        {
            return default;
        }

        public void MoveFavoriteStation(int newIndex, int oldIndex)
        {
        }

        public object navigateToSingleStation_and_StartPlaying(RTListItem arg1, GlobalPlayer.PlayList playList)
        {
            return default;
        }

        public TormeraComponents.LivingItemDisplayData navigateToSingleStation_and_StartPlaying(global::AutoRipContext.RTListServerItem serverItem, GlobalPlayer.PlayList playList)
        {
            return default;
        }

        public static string DefaultFavoriteListName { get; set; }

        public static System.Action<string> ActionSearchStation { get; set; }
        public static string affiliateID { get; set; }

        public void ApplyRadioStationsRestrictions(object totalStations, object stationsAvailableForBrowsing)
        {
        }

        public void SearchMoreMusicForArtist(object arg1)
        {
        }

        public void SetShowPinWarningMsg(bool arg1)
        {
            showPinWarningMsg = arg1;
        }

        public System.Collections.Generic.List<AutoRip.HistoryTrack> GetSongHistoryForStreamIdForContextMenu(object streamID)
        {
            return new System.Collections.Generic.List<AutoRip.HistoryTrack>();
        }

        public global::DragDropManager.DragInfo.eDropTarget GetDragTarget(global::DragDropManager.DropInfo dropInfo)
        {
            return default;
        }

        public void NewApiNavigate2SingleStation(TormeraComponents.Radio_Database.RadioStreamItem radioStreamItem)
        {
        }

        public void SearchMoreMusicForArtistAndTitle(object artist, string title)
        {
        }

        public void RebuildHistoryList(bool isChecked)
        {
        }

        public void RequestHistorySongs(object streamUID)
        {
        }

        public void RequestFrequentlyPlayingArtists(object streamUID)
        {
        }

        public void RequestSimilarStations(object streamUID)
        {
        }

        public void RequestShowsAndPodcasts(object streamUID)
        {
        }

        public void PauseResource(string arg1)
        {
        }

        public void ResumeResource(string arg1)
        {
        }

        public GlobalPlayer.PlayList SingleStationGUIList { get; set; }

        public void OpenAddManuallyStationMFCDialog(string empty)
        {
        }

        public void NewApiNavigateHome(bool arg1)
        {
        }
    }


    public partial class RecordingTimerJob
    {

        public bool IsScheduled { get; set; }

        public object TaskUID { get; set; }

        public string Comment { get; set; }

        public string ServerName { get; set; }

        public TormeraComponents.AutoRipContext.DurationInfo Duration { get; set; } = new TormeraComponents.AutoRipContext.DurationInfo();

        public TormeraComponents.AutoRipContext.eRecordingTimerStatus RecordingStatus { get; set; }
    }

    public partial class RippingLimitationDataModel
    {

        public object BandwidthLimitation { get; set; }
        public object StationLimitation { get; set; }

        public object SelectedLimitation { get; set; }
    }

    public enum WishlistAutostopType
    {
        Duration,
    }

    public enum eLeftSideNavigationType
    {
        Countries,
    }

    public partial class AutoRipCfg
    {
        private readonly BelsaTra.Utils.RadioStationsRestrictionsDataModel radioStationsRestrictionsCfg = new BelsaTra.Utils.RadioStationsRestrictionsDataModel();

        public BelsaTra.Utils.RadioStationsRestrictionsDataModel getRadioStationsRestrictionsCfg()
        {
            return radioStationsRestrictionsCfg;
        }

        public void setShowOnlyLocalHistoryTracks(bool isChecked)
        {
        }
    }

    public partial class FeaturesValidatorInfo
    {
        public bool isFeatureAllowed(ManagedInterfaces.EnumTormeraFeatures awAdvancedEditingOfRadioStationsListEnabled, bool arg2)
        {
            return default;
        }
    }

    public partial class JobLimitDataModel
    {

        public TormeraComponents.AutoRipContext.RunningJob RunningJob { get; set; } = new TormeraComponents.AutoRipContext.RunningJob();
        public bool IsJobRunning { get; set; }
    }

    public partial class LimitationBusinessLogic
    {

        public bool CheckIfNOLimitTypeAllowed()
        {
            return default;
        }
        public void UpdateLimits()
        {
        }
    }

    public partial class RadioFavBsLogic
    {

        public void RemoveStationsFromBlackList(System.Collections.Generic.List<RTListItem> arg1)
        {
        }
        public void AddStationsBlackList(System.Collections.Generic.List<RTListItem> arg1)
        {
        }
    }

    public partial class RipManager
    {
        public bool IsAutomaticRunning { get; set; }
    }





    public partial class RunningJob
    {

        public TormeraComponents.JobItemData JobData2 { get; set; }

        public TormeraComponents.JobItemData JobData1 { get; set; }
        public TormeraComponents.JobItemType JobType { get; set; }
    }


    public partial class RTBusinessLogicDataModel
    {
        public RTListDataContext RipDataContext { get; set; } = new RTListDataContext();
    }

    public partial class DurationInfo
    {
        public double TotalSeconds { get; set; }
    }



}
