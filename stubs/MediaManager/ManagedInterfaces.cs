// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ManagedInterfaces
{
    public partial class AudioInfoBoxController
    {
    }

    public enum AudioSessionType
    {
        Default,
    }

    public partial class BindableObject
    {

        /// <summary>Notifies the property (the stand-in does not delay it).</summary>
        public void DelayNotify(int arg1, string arg2)
        {
            Notify(arg2);
        }

        protected virtual void AfterPropertyChanged(string propertyName)
        {
        }

        public System.Threading.Tasks.Task InitCountrySettings()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>Raises PropertyChanged with an empty name: every property has changed.</summary>
        public void NotifyAll()
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(string.Empty));
        }

        public static System.ComponentModel.PropertyChangedEventArgs GetPropertyChangedEventArgs(string propertyName)
        {
            return new System.ComponentModel.PropertyChangedEventArgs(propertyName);
        }

    }

    public partial class BroadcastCommands
    {

        public static ManagedInterfaces.BroadcastNavigateCommand BroadcastNavigateCommand { get; } = new ManagedInterfaces.BroadcastNavigateCommand();

        /// <summary>Asks the main window to show an item in another tab.</summary>
        public static System.Windows.Input.RoutedCommand NavigateToTabItemCommand { get; } = new System.Windows.Input.RoutedCommand("NavigateToTabItem", typeof(BroadcastCommands));

        public static void forwardNavigateToTabItemCommand(System.Windows.Input.ExecutedRoutedEventArgs args, System.Windows.IInputElement target)
        {
        }

        public static void getNavigateToTabItemCommandParams(System.Windows.Input.ExecutedRoutedEventArgs args, out ManagedInterfaces.TormeraTabViews tab, out object item)
        {
            tab = default;
            item = default;
        }

        public static void executeNavigateToTabItemCommand(ManagedInterfaces.TormeraTabViews tab, object globalItem, System.Windows.IInputElement target)
        {
        }
        public static void executePlayCommand(object globalItem, System.Windows.UIElement target)
        {
        }
    }

    public partial class BrowseFolderMessage
    {
        public string FolderPath { get; set; }
    }

    public partial class BrowserNavigationComponent
    {
    }

    public partial class CaptureVideoSortOrder
    {

        public enum EDirection
        {
        Descending,
        Ascending,
        }
        public enum EProperty
        {
        RecordedDuration,
        Domain,
        Title,
        RecordingDate,
        By_Length,
        RippingStatus,
        }

        public ManagedInterfaces.CaptureVideoSortOrder.EDirection Direction { get; set; }

        public ManagedInterfaces.CaptureVideoSortOrder.EProperty Property { get; set; }

        public CaptureVideoSortOrder(object rippingStatus, object ascending)
        {
        }

        public CaptureVideoSortOrder()
        {
        }
    }

    public partial class ClipIdFilter
    {
        public static ManagedInterfaces.ClipIdFilter Instance { get; set; } = new ManagedInterfaces.ClipIdFilter();

        public int getResultsCount(bool arg1)
        {
            return default;
        }

        public void clearResults(bool arg1)
        {
        }
    }

    public partial class ContentHost
    {
        public static ManagedInterfaces.BindableObject DataContext { get; set; }
    }

    public partial class ContextMenuWrapper
    {

        public ContextMenuWrapper(System.Windows.FrameworkElement parent, string arg2, System.Windows.Controls.Primitives.ToggleButton menuButton, object arg4)
        {
        }
        public ContextMenuWrapper()
        {
        }
    }

    public partial class DeleteFilesMessage
    {
        public System.Collections.Generic.List<FileVm> Files { get; set; } = new System.Collections.Generic.List<FileVm>();
    }

    public partial class DeviceConfigItemList
    {
        public void Add(MOP.DeviceConfigItem item)
        {
        }
    }

    public partial class DeviceSettings
    {

        public string Id { get; set; }

        public string Uuid { get; set; }

        public string Name { get; set; }

        public void Save()
        {
        }

        /// <summary>A device's stored settings; nothing is stored here, so they are created anew.</summary>
        public static ManagedInterfaces.DeviceSettings Load(string deviceId, System.Func<ManagedInterfaces.DeviceSettings> create)
        {
            return create();
        }

        public System.Collections.Generic.List<MediaManager.MediaRootFolderSettings> RootFolders { get; set; }
    }


    public partial class DomainRecognizerHelper
    {
        public static ManagedInterfaces.DomainRecognizerHelper Instance { get; set; } = new ManagedInterfaces.DomainRecognizerHelper();

        public string GetSourceKeyByLink(string info, ManagedInterfaces.SourceKeyType sourceKeyType)
        {
            return default;
        }
    }

    public enum EGroupTabMoDeviceIcon
    {
        scMyDevices,
        scGetAccelerators,
        scLicenseTransfer,
        scMediaCd,
        scRadio,
        scRadioHistory,
        scMusicPlayer,
        scMyMusic,
        scRecordings,
        scRecords,
        scPlaylists,
        scPlayer,
        scEdit,
        scFolderPreferences,
        scRecordsGuideService,
        scRecordsEditing,
        NONE,
    }

    public enum ETypeOfMODraggedFiles_SecondDeviceActivated
    {
        MixedMo,
        SecondDeviceMO,
        LocalMO,
        NoMoFiles,
    }

    public partial class EditPropertiesMessage
    {
        public enum Tab
        {
            Tags,
            IMatch,
            Subtitles,
        }

        public Tab? CurrentTab { get; set; }

        public MediaManager.Model.MediaTypes? MediaType { get; set; }

        public object EditedTags { get; set; }
        public MoItemDisplayData ItemDisplayData { get; set; }
    }

    public enum EnumPluginConnectMode
    {
        QueueDownloading,
        PLUGIN_CONNECT_MODE_IMMEDIATELY,
        PCM_LOCAL_PLAYER,
        CONNECT_OR_LOGIN,
        ShowDialogForSingleLogin,
    }


    public enum EnumPluginState
    {
        Connected,
        Broken,
        AppDetected,
        Initialising,
        Problem,
        Disabled,
        Off,
        Idle,
        PLUGIN_STATE_CONNECTED,
        PS_RUNNING,
        PS_BROKEN,
        PS_STOPPING,
        PS_STARTING,
        PS_INITIALIZING,
        PS_STOPPED,
        PS_NOT_INSTALLED,
        PLUGIN_STATE_REMOVED,
        PLUGIN_STATE_ADDED,
    }

    public partial class EnumPluginTextKey
    {

        public static object DragAndDrop_Warning_Message_Key { get; set; }

        public static object DragAndDrop_Warning_Title_Key { get; set; }

        public static object HighRecordingSpeed_Warning_Hyperlink_Url_Key_Further { get; set; }

        public static object HighRecordingSpeed_Warning_Hyperlink_Url_Key_First { get; set; }

        public static object HighRecordingSpeed_Warning_Hyperlink_Text_Key_Further { get; set; }

        public static object HighRecordingSpeed_Warning_Hyperlink_Text_Key_First { get; set; }

        public static object HighRecordingSpeed_Warning_Message_Key_Further { get; set; }

        public static object HighRecordingSpeed_Warning_Message_Key_First { get; set; }

        public static object CapturePlugin_broken_DialogText { get; set; }

        public static object IDC_TXT_Install_Dialog_Question { get; set; }

        public static object Warning_maxSizeDragSetDetails_Text { get; set; }

        public static object Warning_minSizeDragSetDetails_Text { get; set; }

        public static object Warning_maxSpeedSetDetails_Text { get; set; }

        public static object Warning_minSpeedSetDetails_Text { get; set; }

        public static object IDC_TXT_Connect_Dialog_Question { get; set; }

        public static object DAEMON_ERROR_MESSAGE { get; set; }

        public static object CapturePlugin_connectSite_DialogText { get; set; }

        public static object CapturePlugin_disconnectSite_DialogText { get; set; }

        public static object IDC_TXT_InitialisingInProgress_Question { get; set; }

        public static object IDC_TXT_InitialisingFailed_Question { get; set; }
        public static object IDC_TXT_Disconnect_Dialog_Question { get; set; }
    }

    public partial class GlobalItem : TormeraComponents.ListItemBase
    {

        public ManagedInterfaces.TormeraTabViews DefaultTab { get; set; }
        public object DisplayTitle { get; set; }
    }

    public partial interface IBrowserNavigation
    {

        void Start();

        void UpdateNavigationButtons();

        void NavigatingUrlChanged(string url);

        void Reset();
        void Stop();
    }

    public partial interface ICaptureAudioConfig
    {
    }

    public partial interface ICaptureBrowser
    {
        void NavigateToUrl(string url, bool isInitialNavigate = false);
    }

    public partial interface ICaptureVideoConfig
    {

        bool AvoidAutoRecordVideoCaptureAdvertisements { get; set; }

        int VideoCaptureAdvertisementMaxDuration { get; set; }

        string LastSelectedBrowserId { get; set; }

        string VideoRecordingWithTaggingSettings { get; set; }

        bool DoNotShowRAMLimitsWarningAgain { get; set; }

        bool FirefoxForceFullHDAddonInstalled { get; set; }

        bool DontShowAverageRamForVideoRecordingDialog { get; set; }

        string PreselectedBrowserId { get; set; }
        bool AlwaysUseSelectedBrowser { get; set; }

        ManagedInterfaces.CaptureVideoSortOrder ItemsSortOrder { get; set; }
    }

    /// <summary>The video capture settings, as the kernel's config keeps them.</summary>
    public partial class CaptureVideoConfig : ICaptureVideoConfig
    {
        public bool AvoidAutoRecordVideoCaptureAdvertisements { get; set; }
        public int VideoCaptureAdvertisementMaxDuration { get; set; }
        public string LastSelectedBrowserId { get; set; }
        public string VideoRecordingWithTaggingSettings { get; set; }
        public bool DoNotShowRAMLimitsWarningAgain { get; set; }
        public bool FirefoxForceFullHDAddonInstalled { get; set; }
        public bool DontShowAverageRamForVideoRecordingDialog { get; set; }
        public string PreselectedBrowserId { get; set; }
        public bool AlwaysUseSelectedBrowser { get; set; }
        public ManagedInterfaces.CaptureVideoSortOrder ItemsSortOrder { get; set; }
    }

    public partial interface IDomainRecognizer
    {

        bool IsDirectDownloadSupported(string siteHintSourceKey);
        string GetSiteHintSourceKey(string dataText);
    }

    public partial interface IEncodingSettings
    {
    }

    public static partial class IEnumerableExtensions
    {
        /// <summary>The sequence as an array: an array is returned as it is, anything else is copied.</summary>
        public static string[] ToArrayIfNeeded(this System.Collections.Generic.IEnumerable<string> source)
        {
            return source as string[] ?? System.Linq.Enumerable.ToArray(source);
        }

    }

    public partial interface IInternalBrowserHolder
    {
        void NavigateToUrl(string url);
    }

    public partial interface ILocalPlayerPluginManaged : IPluginManaged
    {

        void DisconnectSync();

        new string PluginName { get; set; }

        bool IsSelectedForSearch { get; set; }

        System.Collections.Generic.List<Capture.RecordingSpeed> GetRecordingSpeeds();

        Capture.RecordingQualityProfile RecordingQualityProfile { get; set; }

        bool IsRecommendedSpeedSelected { get; set; }

        Capture.RecordingSpeed RecordingSpeed { get; set; }

        string AssociatedSourceKey { get; set; }

        bool IsConnected { get; set; }

        bool IsAutoload { get; set; }

        void Disconnect();

        void Connect();

        void Connect(EnumPluginConnectMode connectMode);

        ManagedInterfaces.EnumPluginState GetCurrentState();

        void RemoveListener();

        void SetListener(object localPlayerPluginStateListener);

        uint GetPluginId();
        string GetName();

        object EquivalentEncodingProfile { get; set; }

        object EncodingSettings { get; set; }

        string GetDialogText(object iDC_TXT_Disconnect_Dialog_Question, object currentLanguage);
    }

    public partial interface ILocalPlayerPluginStateListener
    {
    }

    public partial interface IMoPluginManaged
    {
        object PluginName { get; set; }
    }

    public partial interface IMusicOrganizerManaged
    {

        void Drop_SecondDeviceActivated(string[] draggedMoFilePaths, bool arg2);

        bool SecondDeviceIsEjected();

        ManagedInterfaces.ETypeOfMODraggedFiles_SecondDeviceActivated GetTypeOfDraggedFiles_SecondDeviceActivated(string[] moFilePaths);
        void DropToMOTab(bool arg1, string[] draggedMoFilePaths);

        void onTagsMenuAction(object saveTagsToCurrentAudioItem, object arg2);
    }

    public partial interface IPluginManaged
    {

        bool AlwaysUseSelectedInfoBoxSettings { get; set; }

        bool SupportsDifferentContentRetrievingModes { get; set; }

        string GetName();

        string PluginName { get; set; }

        void SetRecordingModeActionsListener(object recordinFunctionalityActionsListener);

        uint GetPluginId();

        string ContentRetrievingModeId { get; set; }

        ManagedInterfaces.ContentRetrievingModes ContentRetrievingModes { get; set; }

        bool HasUsageRestrictions { get; set; }

        bool UsageRestrictionsAccepted { get; set; }
        string AssociatedSourceKey { get; set; }

        bool HasPluginFunctionality(object pluginFunctionality_WebBased);

        void ExecuteCommand(object pLUGIN_FUNC_COMMAND, string commandText);
    }

    public partial interface IPluginRecordingModeActionsListener
    {
    }

    public partial interface IPluginsOperations
    {
    }

    public partial interface IRadioSettingsStarter
    {
        void ShowRadioSettingsDialog();
    }

    public partial interface IRealFileInfo
    {
    }

    public partial interface IRecordScreenVideoArea
    {

        int MinHeight { get; }
        int MinWidth { get; }
    }

    public partial interface ITormeraSyncUiService
    {
    }

    public delegate void IsVisibleChangedDelegate(object sender, System.EventArgs e);

    public enum LastSelected
    {
        SiteHint,
        None,
        Site,
        Method,
    }

    public delegate void LocationChangedDelegate(object sender, System.EventArgs e);

    public partial class MovieAutotaggingViewModel
    {

        public bool IsSkipTags { get; set; }

        public bool CanEditTags { get; set; }

        public ManagedInterfaces.TagsViewModel SelectedTags { get; set; }

        public ManagedInterfaces.SearchInput SearchInput { get; set; } = new ManagedInterfaces.SearchInput();

        public ManagedInterfaces.AvailableTags AvailableTags { get; set; } = new ManagedInterfaces.AvailableTags();
        public bool IsSearching { get; set; }

        public object IsSaveTags { get; set; }

        public void setSearchInput(object searchInput)
        {
        }

        public object MainInstruction { get; set; }
    }

    public partial class PlaylistDescription
    {
    }

    public partial class PlaylistEntry
    {
    }

    public partial class PropertyChangedHelper
    {
        public static void IfPropertyChanged(object source, System.Action action, string propertyName)
        {
            IfPropertyChanged(source, source, action, propertyName);
        }

        public static void IfSpecificPropertyChanged(object deviceEditorVm, System.Action onCurrentStateChanged, string arg3)
        {
            IfPropertyChanged(deviceEditorVm, deviceEditorVm, onCurrentStateChanged, arg3);
        }
    }

    public partial class RSConfigWrapper
    {

        private readonly ManagedInterfaces.GetCommonConfig commonConfig = new ManagedInterfaces.GetCommonConfig();

        public ManagedInterfaces.GetCommonConfig getCommonConfig()
        {
            return commonConfig;
        }
        public static ManagedInterfaces.RSConfigWrapper Instance { get; set; } = new ManagedInterfaces.RSConfigWrapper();

        private readonly ManagedInterfaces.CaptureVideoConfig captureVideoConfig = new ManagedInterfaces.CaptureVideoConfig();
        private readonly ManagedInterfaces.GetCaptureAudioConfig captureAudioConfig = new ManagedInterfaces.GetCaptureAudioConfig();

        public ManagedInterfaces.ICaptureVideoConfig getCaptureVideoConfig()
        {
            return captureVideoConfig;
        }

        public ManagedInterfaces.GetCaptureAudioConfig getCaptureAudioConfig()
        {
            return captureAudioConfig;
        }

        public TormeraComponents.AutoRipContext.IAutoRipConfig getAutoRipConfig()
        {
            return default;
        }
    }


    public partial class SearchInput
    {

        public string EpisodeNr { get; set; }

        public string SeasonNr { get; set; }
        public string Title { get; set; }

        public bool IsMovie { get; set; }
    }


    public partial class SourceKeyType
    {

        public static ManagedInterfaces.SourceKeyType Video { get; set; }
        public static ManagedInterfaces.SourceKeyType Audio { get; set; }
    }

    public partial class SpecializedCollections
    {
    }

    public partial class TVProgramsBusinessLogic
    {

        public static bool isTVItem(object item)
        {
            return default;
        }

        public void doServerRequest(ServerRequestType requestType, object parameter)
        {
        }

        public void RefreshCountries()
        {
        }

        public void changeFilterType()
        {
        }

        public void navigateInSameView()
        {
        }

        public void navigateBack()
        {
        }

        public TormeraComponents.TVProgramsDataModel DataModel { get; set; } = new TormeraComponents.TVProgramsDataModel();
        public void setTabView(BelsaTra.RSControls.UserControlEx arg1)
        {
        }

        /// <summary>Keeps the user station as a row of the TV list: the name is its row text, the address kept on it.</summary>
        public void AddUserStation(string name, string url)
        {
            DataModel.Items.Add(new TVPrograms.TVProgramItem { ListViewFirstLine = name, Url = url });
        }

        public void setMinimalDurationValues(int minimalDuration, bool useMinimalDurationFilter)
        {
            ManagedConfig.TVProgramsConfig.Instance.MinimalDuration = minimalDuration;
            ManagedConfig.TVProgramsConfig.Instance.UseMinimalDurationFilter = useMinimalDurationFilter;
        }

        public bool getUseMinimalDurationFilter()
        {
            return ManagedConfig.TVProgramsConfig.Instance.UseMinimalDurationFilter;
        }

        public int getMinimalDuration()
        {
            return ManagedConfig.TVProgramsConfig.Instance.MinimalDuration;
        }
    }

    public partial class TabAutorip
    {





    }

    public partial class TagsCollection
    {
        public static void ApplyTags(object editableData, object editedTags, bool arg3)
        {
        }
    }

    public partial class TagsListViewModel
    {

        public void Add(ManagedInterfaces.TagsViewModel arg1)
        {
        }
        public System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            yield break;
        }
    }

    public enum TagsMenuActions
    {
        TagsFromInternet,
        ResetTagsOfAllAudioItems,
        ResetTagsOfCurrentAudioItem,
        SaveTagsToAllAudioItems,
        SwitchToEditMode,
        SaveTagsToCurrentAudioItem,
        EDIT_TAGS,
    }

    public partial class TagsViewModel
    {

        public string TagsSourceUrl { get; set; }

        public string TagsSourceName { get; set; }

        public string Language { get; set; }

        public string TvEpisodeNumber { get; set; }

        public string TvSeasonNumber { get; set; }

        public string TvNetworkName { get; set; }

        public string TvShow { get; set; }

        public string MovieStudio { get; set; }

        public string MovieWriters { get; set; }

        public string MovieProducers { get; set; }

        public string MovieDirectors { get; set; }

        public string MovieActors { get; set; }

        public string Countries { get; set; }

        public string Image { get; set; }

        public string Lyrics { get; set; }

        public string Year { get; set; }

        public string Genre { get; set; }

        public string Artist { get; set; }

        public string Title { get; set; }

        public void notifyTagsChanged()
        {
        }
        public enum EFullTagsState
        {
        FINISHED,
        PENDING,
        NOT_STARTED,
        UserSuppliedTags,
        CompleteTags,
        PartialTags,
        }

        public ManagedInterfaces.TagsViewModel.EFullTagsState FullTagsState { get; set; }
    }

    public partial class TormeraSync
    {
    }

    public enum TormeraViewType
    {
        RadioTV,
        MusicZoom,
        RadioTracker,
        Musicrocket,
    }

    public enum VideoSessionType
    {
        Unknown,
    }

    public partial class AvailableTags
    {

        public void Add(object tag)
        {
        }

        public void Clear()
        {
        }
        public ManagedInterfaces.TagsViewModel this[int arg1]
        {
            get { return default; }
            set { }
        }
    }

    /// <summary>Navigates a broadcast view (radio, podcasts, TV) to the item given as parameter.</summary>
    public partial class BroadcastNavigateCommand : System.Windows.Input.RoutedCommand
    {
    }

    public partial class ContentRetrievingModes : System.Collections.Generic.List<Capture.ContentRetrievingMode>
    {
    }


    public partial class GetCommonConfig
    {
        public int getForcedMainWndMinHeight()
        {
            return default;
        }

        public object getArtistBrowserImagesEnhancedLook()
        {
            return default;
        }
    }

    public partial class PluginId
    {
    }

    public partial class RecordingSpeeds
    {
    }



    public partial class GetCaptureAudioConfig
    {

        public bool AvoidAutoRecordSoundcardCaptureAdvertisements { get; set; }

        public int SoundcardCaptureAdvertisementMaxDuration { get; set; }

        public bool AutoRecordSoundcardCapture { get; set; }
        public bool AutoRecordMp3Links { get; set; }
    }


    public static partial class ObjectExtensions
    {
        public static void stopCaptureSession(this object source)
        {
        }

        public static void SetBusinessLogic(this object source, Dashboard.DashboardBusinessLogic businessLogic)
        {
        }

        public static void onSetProposalsWebCtrlDataModel(this object source)
        {
        }

        public static System.Collections.Generic.IEnumerable<Capture.SiteHintBrowser> GetCompatibleBrowsers(this object source)
        {
            return default;
        }
    }

    public partial class SetAndNotify<T>
    {
    }







}
