// Stand-in for the product's MediaManager library: only the members that this program uses.

    public partial class ArtistBrowser
    {
    }

    public partial class AudioCutterBusinessLogic
    {

        public static void CutEndToCurrentPosition(TormeraComponents.FileEditor.Audio.AudioTimeInterval ati, double cursorPos)
        {
        }

        public static void CutStartToCurrentPosition(TormeraComponents.FileEditor.Audio.AudioTimeInterval ati, double cursorPos)
        {
        }

        public void Stop()
        {
        }

        public System.Threading.Tasks.Task LoadData()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public TormeraComponents.AudioCutter.AudioCutterDataModel DataModel { get; set; }
        public event System.EventHandler<BelsaTra.Utils.PlaybackPositionChangedEventArgs> PlaybackPositionChanged;

        public void Play(object playbackPosition)
        {
        }

        public void DisposePlayer()
        {
        }

        public void RestoreGlobalPlaybackPosition()
        {
        }
    }

    public partial class AudioRecordingController
    {

        public void RecordingSourceChanged(TormeraCapture.Shared.AudioVideoRecording.Model.SharedRecordingSource recordingSource)
        {
        }

        public void RecordingMethodChanged(TormeraCapture.Shared.AudioVideoRecording.Model.SharedRecordingMethod recordingMethod)
        {
        }

        public AdditionalOptionsManager AdditionalOptionsManager { get; set; }

        public RecordingOptionsManager RecordingOptionsManager { get; set; }

        public SourcesManager SourcesManager { get; set; }
        public SessionInfo SessionInfo { get; set; }
    }

    public partial class AudioSiteHintsSettingsManager
    {

        public void SaveRecordingSettings(TormeraCapture.Audio.ViewModel.RecordingSession.AudioSiteHintSettings recordingSettings, Capture.SoundRecordingBase soundRecording)
        {
        }
        public TormeraCapture.Audio.ViewModel.RecordingSession.AudioSiteHintSettings ExtractSettings(string sourceName, bool arg2)
        {
            return default;
        }

        public void LogSelectedCaptureSettings(object type, string sourceName)
        {
        }
    }

    public enum CaptureRecordingMode
    {
        DownloadingQueue,
        Undefined,
        TVRecording,
        CaptureRecordingModeDownloading,
        CaptureRecordingModeTagging,
        Regular,
        Internal,
        ContinuousRecording,
        CaptureSourceKeyRecording,
        Speakers,
        Download,
        Record,
        DownloadInternetRecording,
    }

    public enum CaptureVideoNormalSubmode
    {
        NoVideosCaptured,
        VideostreamTabCaptured,
        VIDEOSELECTION,
        DownloadingView,
    }

    public partial class FileVm
    {

        public MediaManager.ViewModel.DeviceVm Device { get; set; }
        public MediaManager.Model.FileBase Entity { get; set; }

        public object FileName { get; set; }
    }

    public partial class GUITabSelector
    {
        /// <summary>The main window, which switches the tabs.</summary>
        public static BelsaTra.Utils.IGUITabSelector Instance { get; set; }
    }


    public partial interface IMetaProfile
    {

        bool IsDeviceSpecific { get; set; }
        bool IsUserDefined { get; set; }
    }

    public partial class InternalVideoRecordingViewModel
    {

        public InternalVideoRecordingViewModel(Capture.ICaptureDataModel captureDataModel, VideoSiteHintsSettingsManager settingsManager)
        {
        }

        public InternalVideoRecordingViewModel()
        {
        }

        public ManagedInterfaces.BrowserNavigationComponent BrowserNavigation { get; set; }

        public object CaptureBrowser { get; set; }

        public BrowserHoldersInfo BrowserHolders { get; set; }

        public ActiveSessionInfoInfo ActiveSessionInfo { get; set; }

        public void SetActiveSession()
        {
        }

        public void Init()
        {
        }

        public bool IsRecordingStarted()
        {
            return default;
        }

        public BelsaTra.Utils.InternalRecordingShieldWindowViewModel ShieldWindow { get; set; }

        public ParallelVideoRecording ParallelVideoRecording { get; set; }

        public ActiveVideoSession ActiveVideoSession { get; set; }

        public PreviewPanel PreviewPanel { get; set; } = new PreviewPanel();
        public void CancelPreview()
        {
        }
    }

    public enum ItemTypes
    {
        LongStreamLink,
        VideoLink,
        AudioLink,
        VideoFile,
        AudioFile,
        ChildItem,
        video,
        category,
        album,
        artist,
        genre,
        track,
        FolderName,
    }

    public partial class MediaFileVm
    {

        public MediaManager.ViewModel.GenreVm Genre { get; set; }

        public MediaManager.ViewModel.ArtistVm ArtistToUse { get; set; }

        public bool IsTvWithUid { get; set; }

        public bool IsTvSerieEpisodeWithUid { get; set; }

        public bool IsPodcastWithUid { get; set; }

        public bool IsFromRadio { get; set; }

        public bool IsSearchResult { get; set; }

        public FileErrorInfo FileError { get; set; }

        public Entity Entity { get; set; }
        public EditableDataInfo EditableData { get; set; }

        public AlbumInfo Album { get; set; }

        public MediaFileVm(object arg1)
        {
        }

        public MediaFileVm()
        {
        }

        public System.Collections.Generic.IEnumerable<string> ImagePaths { get; set; }
    }

    public partial class MediaTrack
    {

        public object IsLastFileSameVersion(MediaFileVm file)
        {
            return default;
        }

        public object ExistsLocally(MediaFileVm file)
        {
            return default;
        }

        public void AddFiles(System.Collections.Generic.List<MediaFileVm> arg1)
        {
        }

        public MoItemDisplayData ItemDisplayData { get; set; }

        public AllFiles AllFiles { get; set; }

        public MediaFileVm MediaFile { get; set; }

        public DuplicatesInfoInfo DuplicatesInfo { get; set; }
        public static MediaTrack Empty { get; set; }

        public MediaTrack(System.Collections.Generic.IEnumerable<MediaFileVm> allFiles)
        {
            AllFiles = new AllFiles();
            AllFiles.AddRange(allFiles);
        }

        public MediaTrack()
        {
        }
    }

    public partial class Model
    {
    }

    public partial class OtherFileVm
    {
        public MediaManager.ViewModel.MoEditableData EditableData { get; set; }
    }

    public enum PerformanceState
    {
        Finished,
    }




    public partial class RTHistoryItem : System.Windows.Window
    {
        public AutoRip.HistoryTrack Track { get; set; }

        public string Artist { get; set; }
    }

    public partial class RTListDataContext
    {
        public bool DonComputeItemsSize { get; set; }



        public SelectedItemsForCurrentList SelectedItemsForCurrentList { get; set; } = new SelectedItemsForCurrentList();

        public CurrentSingleStation CurrentSingleStation { get; set; } = new CurrentSingleStation();

        public enum eCurrentActiveList
        {
        MAIN_STATION_LIST,
        SUGGESTION_LIST,
        RADIO_PODCASTS_LIST,
        }

        public bool IsSingleStationViewVisible { get; set; }

        public GlobalPlayer.PlayList RadioTabSingleStationViewPlaylist { get; set; }

        public object ThisItemShouldBeAddedToSelectedItemsOfCurrentList { get; set; }
        public bool RemoveCurrentSelectionFromList { get; set; }

        public void SetSelectedItems(object arg1, System.Collections.IList removedItems, System.Collections.IList addedItems)
        {
        }

        public global::RTListDataContext.eCurrentActiveList CurrentActiveList { get; set; }
    }

    public partial class RTListItem : GlobalPlayer.PlayableItem
    {

        public bool IsVisible { get; set; }
        public object getDisplayItem()
        {
            return default;
        }
    }


    public partial class RTListLeftSideFavlistItem
    {
        public string FavlistUid { get; set; }
    }

    public partial class RTListLeftSideSubGenre
    {
    }

    public enum ServerRequestType
    {
        eIgnoreAndRetryOnNetworkLost,
        ENT_ChangeCountryAndGetCategories,
        ENT_GetCategories,
        ENT_BrowseAll,
        PlayItem,
        Search,
        Home,
        Refresh,
        eGenreList,
        SRT_Refresh,
        SRT_Navigate,
        eGoToParent,
        GetTvProgram,
    }

    public partial class SessionTagsViewModel
    {

        public SessionTagsViewModel(Capture.ICaptureAudioDataModel captureAudioModel)
        {
        }

        public SessionTagsViewModel()
        {
        }

        public void Enable(bool isEnabled)
        {
        }

        public bool Disable()
        {
            return default;
        }
        public bool IsExpanded { get; set; }
    }




    public partial class SubtitleItemVm : MediaManager.ViewModel.ITimedSubtitleEntry
    {

        public bool IsInteracting { get; set; }

        public EditableDataInfo2 EditableData { get; set; }
        public bool IsActiveEditTarget { get; set; }

        public double StartTime { get; set; }

        public double MidTime { get; set; }

        public double EndTime { get; set; }
    }




    public enum TaskDialogIcon
    {
        Information,
        ShieldError,
        Huge_Important,
        Warning,
        Error,
    }

    public partial class UserDevice
    {

        public string deviceName { get; set; }

        public bool IsThisTormera { get; set; }

        public string tormeraMajorVersion { get; set; }

        public string licenseDescription { get; set; }
        public string tormeraKind { get; set; }

        public bool IsActiveDevice { get; set; }

    }

    public partial class VideoRecordingController
    {

        public void RecordingSourceChanged(TormeraCapture.Shared.AudioVideoRecording.Model.SharedRecordingSource source)
        {
        }

        public void RecordingMethodChanged(TormeraCapture.Shared.AudioVideoRecording.Model.SharedRecordingMethod selectedMethod)
        {
        }

        public VideoDataModel VideoDataModel { get; set; }

        public ActualVideoSession ActualVideoSession { get; set; }

        public Capture.ICaptureDataModel CaptureDataModel { get; set; }

        public UIControlsHolder UIControlsHolder { get; set; }
        public AdditionalOptionsManager AdditionalOptionsManager { get; set; }
    }

    public partial class VideoRecordingOperation
    {

        private System.Func<TormeraCapture.Shared.Interfaces.MiniWindow.IAudioVideoRecordingWindow> getVideoRecordingWindow;

        public void SetRecordingOperationEvents(System.Func<TormeraCapture.Shared.Interfaces.MiniWindow.IAudioVideoRecordingWindow> getVideoRecordingWindow)
        {
            this.getVideoRecordingWindow = getVideoRecordingWindow;
        }

        public void ExecuteRecordingActionCommand()
        {
        }
        public bool IsRecordingOperationStarted()
        {
            return default;
        }

        public void StartRecordingOperation(object sessionInfo, bool arg2, string empty)
        {
        }

        public VideoRecordingOperation(Capture.ICaptureDataModel captureDataModel, object pluginsViewModel, InternalVideoRecordingViewModel internalRecording, VideoSiteHintsSettingsManager settingsManager)
        {
        }

        public VideoRecordingOperation()
        {
        }
    }

    public partial class VideoSiteHintsSettingsManager
    {

        public void SaveSettings(TormeraComponents.VideoSiteHintSettings settings, bool arg2 = false)
        {
        }

        public SettingsStorage SettingsStorage { get; set; }
        public TormeraComponents.VideoSiteHintSettings ExtractSettings(string sourceName)
        {
            return default;
        }

        public void AutoApplySavedSettings(Capture.VideoSession activeVideoSession, object videoRecording, TormeraComponents.VideoSiteHintSettings settings)
        {
        }

        public bool CanAutoApplySavedSettings(TormeraComponents.VideoSiteHintSettings settings)
        {
            return default;
        }

        public void FixSavedSettings(TormeraComponents.VideoSiteHintSettings sourceSettings, object videoRecording)
        {
        }

        public void LogSelectedCaptureSettings(object type, string sourceName)
        {
        }

        public void SaveRecordingSettings(TormeraComponents.VideoSiteHintSettings sourceSettings, object videoRecording, string arg3)
        {
        }

        public VideoSiteHintsSettingsManager(TormeraCapture.CaptureVideoDataModelBase captureVideoDataModel, object pluginsViewModel)
        {
        }

        public VideoSiteHintsSettingsManager()
        {
        }
    }

    public partial class ViewHistory
    {
    }

    public partial class WishlistItem
    {

        public bool IsWishlistItemSelected { get; set; }

        public bool isButton()
        {
            return default;
        }

        public ListItemId ListItemId { get; set; } = new ListItemId();

        public int WishlistRecordingCount { get; set; }

        public int CurrentlyRecordedCount { get; set; }

        public static WishlistItem ButtonItem_CreateNew { get; set; }

        public WishlistItem(string arg1, int arg2, string empty, int arg4)
        {
        }

        public WishlistItem()
        {
        }

        public CurrentFulfillmentJob CurrentFulfillmentJob { get; set; }

        public bool IsIdle { get; set; }

        public object WishlistName { get; set; }
        public bool HasWishes { get; set; }

        public TormeraComponents.WishlistState FulfillingState { get; set; }

        public object WishlistUID { get; set; }
    }

    public partial class global
    {
    }


    public partial class ActiveSessionInfoInfo
    {

        public object SiteUrl { get; set; }

        public object InternalBrowser { get; set; }

        public bool SupportDirectLinkDownload { get; set; }
        public string SiteSourceKey { get; set; }
    }

    public partial class ActiveVideoSession
    {
        public object CurrentRecordingItem { get; set; }
    }

    public partial class ActualVideoSession
    {
        public ItemSaverInfo ItemSaver { get; set; }

        public string Id { get; set; }
    }

    public partial class AdditionalOptionsManager
    {

        public bool IsUrlCorrect { get; set; }

        public bool IsQueuedMode { get; set; }
        public string SelectedBrowserName { get; set; }
    }

    public partial class BrowserHoldersInfo
    {
        public void PanelActivated(object browserHolder)
        {
        }
    }

    public partial class CaptureDataModel
    {
        public object AudioDataModel { get; set; }
    }

    public partial class CurrentFulfillmentJob
    {
        public bool AutoStopIfFulfilled { get; set; }
    }

    public partial class CurrentSingleStation
    {

        public RTHistoryItem SelectedHistoryItem { get; set; }
        public TormeraComponents.AutoRipContext.RTListServerItem MainStation { get; set; } = new TormeraComponents.AutoRipContext.RTListServerItem();
    }

    public partial class DuplicatesInfoInfo
    {

        public void MakeVisible(MediaFileVm mediaFileVm)
        {
        }

        public FileCount FileCount { get; set; }

        public int DuplicatesCount { get; set; }

        public bool HasDuplicates { get; set; }

        public bool HasInvisibleDuplicates { get; set; }

        public bool IsCleaningUpDuplicates { get; set; }
        public bool IsInEditMode { get; set; }
    }

    public partial class EditableDataInfo
    {

        public CategoryInfo2 Category { get; set; }
        public MediaTypeInfo2 MediaType { get; set; }
    }

    public partial class EditableDataInfo2
    {

        public EndTime EndTime { get; set; }

        public StartTime StartTime { get; set; }
        public bool IsInEditMode { get; set; }

        public object Text { get; set; }
    }

    public partial class Entity : MediaFile
    {

        public string SourceUrl { get; set; }

        public bool IsMae { get; set; }

        public bool IsAudio { get; set; }

        public string Extension { get; set; }

        public Autorip Autorip { get; set; }

        public MediaManager.Model.Device Device { get; set; }

        public bool IsMusic { get; set; }

        public bool IsReviewed { get; set; }
    }

    public partial class ExtractSettings
    {
    }

    public partial class FileErrorInfo
    {

        public object Type { get; set; }
        public bool IsEmpty { get; set; }
    }



    public partial class InternalRecording
    {

        public System.Threading.Tasks.Task StartRecording()
        {
            return default;
        }

        public bool IsRecordingStarted()
        {
            return default;
        }

        public RecordingWindowInfo RecordingWindow { get; set; }
        public void SetFuncGetNewCaptureBrowserControl(System.Func<ManagedInterfaces.ICaptureBrowser> getCaptureWebBrowserControl)
        {
        }
    }

    public partial class ListItemId
    {
    }

    public partial class ParallelVideoRecording
    {
        public uint TotalPartsNumber { get; set; }
    }

    public partial class PreviewPanel
    {
        public ActualLinkDescription ActualLinkDescription { get; set; }

        public BelsaTra.Utils.QualitySelectionViewModel QualitySelection { get; set; } = new BelsaTra.Utils.QualitySelectionViewModel();
    }

    public partial class RecordingOptionsManager
    {

        public BelsaTra.RSControls.AudioRecordingBaseOptionManager<TormeraCapture.Shared.CaptureOperations.TormeraRecordingSpeed> RecordingSpeedOptionManager { get; set; }
        public RecordingContentOptionManager RecordingContentOptionManager { get; set; }
    }

    /// <summary>The items selected in the current radio list (none until the kernel selects some).</summary>
    public partial class SelectedItemsForCurrentList
    {
        private readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

        public void RemoveAll(System.Func<object, bool> arg1)
        {
            items.RemoveAll(i => arg1(i));
        }

        public void Remove(object mainStation)
        {
            items.Remove(mainStation);
        }
    }

    public partial class SessionInfo
    {

        public Capture.CaptureSessionMethod Method { get; set; }
        public string GroupName { get; set; }
    }

    public partial class SettingsStorage
    {
        public bool FirefoxForceFullHDAddonInstalled { get; set; }
    }

    public partial class SourcesManager
    {
        public SelectedRecordingSource SelectedRecordingSource { get; set; }
    }

    public partial class UIControlsHolder
    {
        public object VideoRecordingTimer { get; set; }
    }

    public partial class VideoDataModel
    {
        public object RecordingOperation { get; set; }
    }


    public partial class ActualLinkDescription
    {
        public string Url { get; set; }

        public System.Collections.Generic.List<TormeraComponents.AlternativeQualityFormat> AlternativeQualityFormats { get; set; }
    }

    public partial class AllFiles : System.Collections.Generic.List<MediaFileVm>
    {
    }

    public partial class Autorip
    {

        public string StreamUid { get; set; }
        public bool IsLongStream { get; set; }
    }

    public partial class CategoryInfo2
    {
        public string Value { get; set; }
    }

    public partial class EndTime
    {
        public double Value { get; set; }
    }

    public partial class ItemSaverInfo
    {
        public void DeleteItem(bool arg1, Capture.CapturedItem capturedItem, bool arg3)
        {
        }
    }

    public partial class MediaTypeInfo2
    {
        public MediaManager.Model.MediaTypes Value { get; set; }
    }

    public partial class RecordingContentOptionManager
    {
        public Capture.SoundContentType GetActualSetting()
        {
            return default;
        }
    }

    public partial class RecordingWindowInfo
    {

        public void SetParentFrameworkElementForWindow(System.Windows.Controls.Grid browserHolderContainer)
        {
        }
        public void SetFuncGetNewInternalRecordingWindow(System.Func<TormeraCapture.Shared.InternalRecording.InternalRecordingViewModel, System.Windows.Window> getInternalAudioRecordingWindow)
        {
        }
    }

    public partial class SelectedRecordingSource
    {
        public MethodsManager MethodsManager { get; set; }
    }

    public partial class StartTime
    {
        public double Value { get; set; }
    }

    public partial class SubtitleItemInfo
    {
        public string Text { get; set; }
    }

    public partial class TrackInfo
    {

        public bool IsSaving { get; set; }
        public bool IsSavable { get; set; }
    }


    public partial class AlbumInfo
    {
        public object Name { get; set; }
    }

    public partial class FileCount
    {
        public int TotalCount { get; set; }
    }

    public partial class MainStation
    {
        public StreamItemInfo StreamItem { get; set; }
    }

    public partial class MethodsManager
    {
        public SelectedRecordingMethod SelectedRecordingMethod { get; set; }
    }

    public partial class ServerObject
    {
        public ProgramInfo program { get; set; }
    }


    public partial class SelectedRecordingMethod
    {
        public TormeraCapture.Shared.AudioVideoRecording.Model.RecordingMethodType MethodType { get; set; }
    }

    public partial class StreamItemInfo
    {
        public object StreamUID { get; set; }
    }


    public partial class ProgramInfo
    {
        public object programUID { get; set; }
    }



    public partial class BusinessLogicBridge
    {

        public void ResetDialogsToFirstTime()
        {
        }
        public object GetAllPluginsList()
        {
            return default;
        }
    }


    public partial class ShowDialog
    {
    }









    public partial class VideoSitesFactory
    {

        public event System.Action<bool, string, string> OnVideoSitesViewChanged;

        public void StartStopOpenedSourcesListener(bool arg1)
        {
        }

        public string SearchQuery { get; set; }
        public object LastSessionInfo { get; set; }
    }




    public partial class BusinessLogicBridge
    {

        public bool IsPluginByNameExists(string pluginName, bool arg2, ManagedInterfaces.EnumPluginFunctionality functionality)
        {
            return default;
        }

        public object GetPluginByName(string pluginName, bool arg2, ManagedInterfaces.EnumPluginFunctionality downloadMethod)
        {
            return default;
        }

        public ManagedInterfaces.ILocalPlayerPluginManaged GetLocalPluginBySourceKey(string associatedPluginSourceKey)
        {
            return default;
        }

        public void SavePluginConfig(uint arg1)
        {
        }

        public bool SynchronouslyDisconnectPlugin(string sourcekey)
        {
            return default;
        }

        public bool TemporarilyDisconnectPlugin(string sourcekey)
        {
            return default;
        }

        public bool TemporarilyConnectPlugin(string sourcekey)
        {
            return default;
        }
        public bool IsPluginBySourceKeyExists(string sourceKey, bool arg2, object player)
        {
            return default;
        }
    }


namespace TormeraComponents.AutoRipContext
{
    public partial class RTListLabelItem
    {

        public int Count { get; set; }

        public bool IsNavigable { get; set; }
        public string Name { get; set; }
    }
}

namespace TormeraComponents
{
    public partial class PodcastGUIEpisode
    {
    }

    public partial class PodcastGUIItem
    {
    }
}

namespace TVPrograms
{
    public partial class TVProgramEpisodeItem
    {
    }
}
