// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents
{
    public partial class EncodingQuality
    {
        public TormeraComponents.EncodingQualityItemType QualityItemType { get; set; }

        public TormeraComponents.QualityProfile QualityProfile { get; set; } = new TormeraComponents.QualityProfile();

        public bool IsEnabled { get; set; }
    }

    public partial class EncodingQualityOption
    {

        public void SelectEncodingQuality(TormeraComponents.EncodingQuality quality2, bool arg2)
        {
        }
        public bool IsActivated { get; set; }
    }

    public partial class AbstractProfileGenerator
    {
        public static global::ConversionSettings.Profile GetEquivalentEncodingProfile(Capture.RecordingQualityProfile recordingQualityProfile, bool addIfAbsent)
        {
            return default;
        }

        public static global::ConversionSettings.Profile GetConvertedAbstractProfile(object abstractQualityProfile, object arg2, object arg3)
        {
            return default;
        }
    }

    public partial class AlternativeQualityFormat
    {

        public System.Collections.Generic.List<TormeraComponents.PrimaryAlternativeQualityFormat> PrimaryFormatList { get; set; }

        public bool IsDefault { get; set; }

        public string FileExtension { get; set; }

        public bool Is8K { get; set; }

        public bool Is4K { get; set; }

        public bool Is2K { get; set; }

        public bool IsHd { get; set; }

        public int VideoHeight { get; set; }
        public int VideoWidth { get; set; }
    }

    public partial class ArtistBrowserDataModelBase
    {

        public void Stop()
        {
        }


        public void RetrieveCompilation(string compilation)
        {
        }

        /// <summary>No server answers: nothing is retrieved, and the action after it runs at once.</summary>
        public void retrieveAlbums(string artist, System.Action actionAfterRetrieve)
        {
            actionAfterRetrieve?.Invoke();
        }

        public void RefreshMusicCollection()
        {
        }

        public void TriggerWishes(System.Collections.Generic.List<BelsaTra.Utils.WishableInterface> wishCandidateList)
        {
        }

        public void updateWishState(BelsaTra.Utils.WishableInterface item)
        {
        }

        public void Reset()
        {
        }

        public TormeraComponents.ArtistViewControlModel ArtistViewControlModel { get; set; } = new TormeraComponents.ArtistViewControlModel();

        public TormeraComponents.FuzzyComparer FuzzyComparer { get; set; } = new TormeraComponents.FuzzyComparer();

        public TormeraComponents.AlbumList AlbumList { get; set; } = new TormeraComponents.AlbumList();
        public bool Is_AB_Initialized { get; set; }

        public void FilterTitles(string name)
        {
        }

        public void RetrieveProposals(object arg1, object maxProposalCount)
        {
        }
    }

    public enum ArtistWishesSelectionType
    {
        Everything,
        OfficialDiscography,
        WellKnownTitles,
        TopTitles,
    }

    public partial class AutoCompleteTags_ProgressDialog_DataModel
    {

        public bool AllowOpenEditTagsDialog { get; set; }

        public string SingleFileName { get; set; }

        public int RemainingFilesCount { get; set; }

        public AutoCompleteTags_ProgressDialog_DataModel(int arg1, bool arg2)
        {
        }

        public AutoCompleteTags_ProgressDialog_DataModel()
        {
        }

        public virtual bool IsMultipleFilesCase { get; set; }

        public bool IsManualTagSearch { get; set; }

        public int TagsFound { get; set; }
        public virtual bool IsSingleFileCase { get; set; }
    }

    public partial class BannerManager
    {
    }

    public partial class BindingNotifier
    {
        public static object Instance { get; set; }

        public static object TvFavoritesChanged { get; set; }

        public static object PodcastFavoritesChanged { get; set; }
    }

    public partial class BreadcrumbItem
    {
        public string Text { get; set; }

        public BreadcrumbItem(object item, object arg2)
        {
        }

        public BreadcrumbItem()
        {
        }
    }

    public partial class BreadcrumbItemsData
    {

        public System.Collections.Generic.List<TormeraComponents.BreadcrumbItem> breadcrumbItems { get; set; }

        public string SearchText { get; set; }
        public bool IsSearchView { get; set; }
    }

    public partial class Breadcrumbs
    {
        public static void Add(TormeraComponents.BreadcrumbItem arg1)
        {
        }
    }

    public partial class BusinessLogic
    {
        public static TormeraComponents.DataModel DataModel { get; set; }

        public static object getContextMenuItems(object viewPtr, MOP.MenuItems menuItems, object location, object cUVTreeNode, object arg5)
        {
            return default;
        }
    }

    public partial class CompilationGuiItemData
    {

        public string ItemUid { get; set; }
        public bool IsSpecialCompilationItem { get; set; }

        public BelsaTra.ArtistBrowser.ArtistProposal getProposal()
        {
            return default;
        }
    }

    public enum ConceptTypes
    {
        SEARCH_TERM,
        /// <summary>The other version's name of the search-term concept.</summary>
        Concept_SearchTerm = SEARCH_TERM,
        RADIO_STATION,
    }

    public partial class ConversionSettings
    {
    }

    public partial class CurrentWishlistChangesNotifier
    {
        public static TormeraComponents.CurrentWishlistChangesNotifier Instance { get; set; } = new TormeraComponents.CurrentWishlistChangesNotifier();

        public void addWishlistChangesListener(object arg1)
        {
        }
    }

    public partial class CytaRoCallbacks
    {

        public static System.Action<bool> Action_RefreshCurrentSearch { get; set; }

        /// <summary>The kernel's sign-in to the social service: absent here, so no access token is given.</summary>
        public static System.Func<string, bool, string> Action_GetFacebookAccessToken { get; set; } = (user, silent) => null;

        public static System.Action<object> Action_ShowProductActivationDialog { get; set; }
        public static System.Action<string> Action_ImportUserTv { get; set; }
    }

    public enum ELedState
    {
        ErrorState,
        RecordState,
        InActive,
    }

    public enum ETabButtonsSelection
    {
        ETabButtonsSelection_SSDB,
        ETabButtonsSelection_MusicStore,
    }

    public partial class EncodingContainer
    {
    }

    public partial class EncodingContainerManager
    {

        public void SelectEncodingOption(TormeraComponents.EncodingContainer encodingContainer, bool arg2)
        {
        }
        public TormeraComponents.ManagerData ManagerData { get; set; } = new TormeraComponents.ManagerData();
    }

    public partial class EncodingGroupManager
    {
        public TormeraComponents.GroupData GroupData { get; set; } = new TormeraComponents.GroupData();
    }

    public enum EncodingGroupType
    {
        Channels,
        Download,
        Record,
    }

    public partial class EncodingHardwareAcceleration
    {

        public static object GetGPUEncodingHardwareName()
        {
            return default;
        }

        public static bool SwitchGPUHardwareAcceleration_Streaming(bool newValue)
        {
            return default;
        }
        public static bool SwitchGPUHardwareAcceleration(bool newValue)
        {
            return default;
        }
    }

    public partial class EncodingMethod
    {
        public bool IsActivated { get; set; }
    }

    public partial class EncodingMethodsManager
    {
        public void SelectEncodingOption(TormeraComponents.EncodingMethod method, bool arg2)
        {
        }
    }

    public partial class EncodingProfileManagersHolder
    {
        public static TormeraComponents.EncodingProfileManagersHolder Instance { get; set; } = new TormeraComponents.EncodingProfileManagersHolder();

        public TormeraComponents.CaptureProfileManager CaptureProfileManager { get; set; } = new TormeraComponents.CaptureProfileManager();
    }

    public partial class EncodingProfilesDataModel
    {

        public static TormeraComponents.EncodingProfilesDataModel Instance { get; set; } = new TormeraComponents.EncodingProfilesDataModel();

        /// <summary>Keeps the chosen profile's name as the selected audio or video profile.</summary>
        public void selectProfile(bool profilesTypeIsAudio, EncodingProfiles.IProfile profile)
        {
            if (profilesTypeIsAudio)
                SelectedAudioProfile = profile.FriendlyName;
            else
                SelectedVideoProfile = profile.FriendlyName;
        }

        public void createNewCustomProfile(bool profilesTypeIsAudio, object arg2)
        {
        }
        public System.Collections.Generic.IList<EncodingProfiles.IGroup> getProfilesGroups(bool profilesTypeIsAudio)
        {
            return new System.Collections.Generic.List<EncodingProfiles.IGroup>();
        }

        public TormeraComponents.ConversionSettings ConversionSettings { get; set; } = new TormeraComponents.ConversionSettings();

        public void deleteProfile(bool profilesTypeIsAudio, string name)
        {
        }

        public void editProfile(bool profilesTypeIsAudio, string name)
        {
        }

        public string SelectedVideoProfile { get; set; }

        public string SelectedAudioProfile { get; set; }
    }

    public enum EncodingQualityItemType
    {
        ExtensionItemType,
        InfoType,
        NormalItemType,
        UnsetItemType,
    }

    public enum EnumBuyNowButtonStateType
    {
        Unkown,
        BUYNOW_BUTTON_STATE_TYPE_MARKETING,
        BUYNOW_BUTTON_STATE_TYPE_DISCREET,
        BUYNOW_BUTTON_STATE_TYPE_DEFAULT,
        BUYNOW_BUTTON_STATE_TYPE_OFFENSIVE,
    }

    public partial class EqualizerDataModel
    {

        public bool IsEqualizerActive { get; set; }

        public double[] VolumeValues { get; set; }
        public static TormeraComponents.EqualizerDataModel Instance { get; set; } = new TormeraComponents.EqualizerDataModel();

        public void resetAllValues()
        {
        }
    }

    /// <summary>Asks a favourite list's name: a box holding it above the dialog's OK and Cancel.</summary>
    public partial class FavoriteListNameDialog : BelsaTra.RSControls.WPFDialog
    {
        private readonly System.Windows.Controls.TextBox nameBox = new System.Windows.Controls.TextBox { MinWidth = 240, Margin = new System.Windows.Thickness(8) };

        public FavoriteListNameDialog()
        {
            Content = nameBox;
            SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
        }

        public string FavoritesListName
        {
            get { return nameBox.Text; }
            set { nameBox.Text = value; }
        }
    }

    public partial class FeatureLimitations
    {
        public static TormeraComponents.FeatureLimitations Instance { get; set; } = new TormeraComponents.FeatureLimitations();

        public void setDemoCounter(ManagedInterfaces.EnumTormeraFeatures feature, uint arg2)
        {
        }

        public object getDemoLimit(ManagedInterfaces.EnumTormeraFeatures feature)
        {
            return default;
        }

        public TormeraComponents.GetDemoCounter getDemoCounter(ManagedInterfaces.EnumTormeraFeatures feature, bool arg2)
        {
            return default;
        }

    }

    public partial class FilterVm
    {
    }

    public partial class FilteredItems
    {
        public static void Add(Capture.CapturedItem item1)
        {
        }
    }

    public enum FulfillingJobType
    {
        FulfillWishesOnce,
        FulfillWishlist,
    }

    public partial class FulfillmentFilesInfo
    {

        public double WontLoadBecauseExhaustedCount { get; set; }

        public double CurrentlyRecordingInJobCount { get; set; }

        public double FulfilledInJobCount { get; set; }

        public double LocallyAvailableCount { get; set; }
        public int FilesToBeFulfilledInJobPlusLocallyAvailableCount { get; set; }
    }

    public partial class GlobalInformation
    {
        public static TormeraComponents.GlobalInformation Instance { get; set; } = new TormeraComponents.GlobalInformation();

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public bool IsShowCoverPicture { get; set; }
    }

    public partial interface ILicenseManager
    {

        void openEditLicenseDlg(object arg1);
        bool IsDemoLicense();
    }

    public partial interface IMethodInterceptor
    {
        object Intercept(System.Func<object> method, string methodName);
    }

    public partial interface ITormeraInterfaces
    {

        TormeraComponents.ILicenseManager getLicenseManager();

        BelsaTra.Utils.IFeaturesValidator getFeaturesValidator();

        TormeraComponents.ITormeraLogin getTormeraLogin();

        Converter.IConverterTrackCollectionAdder getConverterTrackCollectionAdder();

        BelsaTra.Utils.IGlobalPlayerCLIHelper getGlobalPlayerCLIHelper();
        ManagedInterfaces.ITormeraKernel getTormeraKernel();
    }

    public partial interface ITormeraLogin
    {
        bool tryLoginWithFacebook(string title, BelsaTra.RSControls.WPFWindow arg2);
    }

    public partial interface ITormeraLoginManager : TormeraComponents.ITormeraLogin
    {
        void signOut(System.Windows.Window optionsWindow);
    }

    public partial interface ITormeraNotifierListener
    {

        void onTormeraNotifierStopped();
        void onTormeraNotifierStarted();
    }

    public partial interface ITormeraOptionsBusinessLogic
    {

        void onOK(bool arg1);
        void onLoaded();
    }

    public partial interface ITormeraOptionsDialog
    {

        void restartRequiredFromOptionsPage();

        void initPages(System.Collections.Generic.IEnumerable<BelsaTra.Utils.IOptionsPage> pages);
        bool showDialog(TormeraComponents.ITormeraOptionsBusinessLogic bl);
    }

    public partial interface ITormeraTab
    {

        void SwitchTabView();

        void navigateToItemOnTabActivation(object item);

        void onSelectionInActiveTab(ManagedInterfaces.TormeraTabViews newTabType);

        void OnActivated(bool arg1);
        void OnStopBeforeClosing();
    }

    public partial interface IWishlistChangedListener
    {

        void onWishesRemoved(System.Collections.Generic.IEnumerable<TormeraComponents.WishItem> removedWishes);

        void onWishesAdded(System.Collections.Generic.IEnumerable<TormeraComponents.WishItem> addedWishes);
        void UpdateAfterWishlistChanged();
    }

    public partial class InternetStatus
    {
        public static TormeraComponents.InternetStatus Instance { get; set; } = new TormeraComponents.InternetStatus();

        public void addInternetDependingTab(BelsaTra.Utils.TabData td)
        {
        }

        public void checkForInternetAvailability()
        {
        }

        private readonly System.Collections.Generic.List<System.Action> reconnectedActions = new System.Collections.Generic.List<System.Action>();
        private bool noInternetAvailable;

        /// <summary>When the connection comes back, the registered actions run.</summary>
        public bool NoInternetAvailable
        {
            get => noInternetAvailable;
            set
            {
                bool reconnected = noInternetAvailable && !value;
                noInternetAvailable = value;
                if (reconnected)
                    reconnectedActions.ForEach(a => a());
            }
        }

        public void addInternetReconnectedAction(System.Action actionAfterReconnected)
        {
            reconnectedActions.Add(actionAfterReconnected);
        }
    }

    public partial class ItemDisplayAndPlayerBusinessLogic
    {

        /// <summary>The item display's model keeps the one current display list.</summary>
        public static bool isCurrentDisplayList(GlobalPlayer.PlayList arg1)
        {
            return ReferenceEquals(SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayList, arg1);
        }

        public static TormeraComponents.ItemDisplayAndPlayerBusinessLogic Instance { get; set; } = new TormeraComponents.ItemDisplayAndPlayerBusinessLogic();

        /// <summary>Makes the list the current display list; answers whether it was another one.</summary>
        public static bool changeDisplayList(GlobalPlayer.PlayList arg1)
        {
            if (isCurrentDisplayList(arg1))
                return false;
            SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayList = arg1;
            return true;
        }

        public static void setCurrentDisplayItem(object arg1, MoItemDisplayData itemDisplayData)
        {
            Instance.setCurrentDisplayItem(arg1 as GlobalPlayer.PlayList, (SolneTor.ItemDisplayData)itemDisplayData);
        }
        public static void Pause()
        {
        }

        public void setCurrentPlayingItemX(GlobalPlayer.PlayList arg1, GlobalPlayer.PlayableItem playableItem)
        {
        }

        public TormeraComponents.DisplayItem_DataModelInfo DisplayItem_DataModel { get; set; } = new TormeraComponents.DisplayItem_DataModelInfo();

        /// <summary>Shows the item from its list; playing it is the engine's.</summary>
        public static void setNewItemDisplay(object arg1, object playList, bool arg3)
        {
            Instance.setCurrentDisplayItem(playList as GlobalPlayer.PlayList, arg1 as SolneTor.ItemDisplayData);
        }

        public void HandleMouseDblClick(object item, GlobalPlayer.PlayList arg2, GlobalPlayer.PlayList arg3)
        {
        }
    }

    public partial class Items
    {
    }

    public partial class JobItemData
    {
    }

    public partial class JobItemType
    {
        public JobLimit.eJobType JobType { get; set; }
    }

    public partial class JobLimitBusinessLogicCSS
    {

        public void StopJobLimit()
        {
        }
        public void StartJobLimit(TormeraComponents.JobItemType jobtype, TormeraComponents.JobItemData jobnewdata1, TormeraComponents.JobItemData jobnewdata2)
        {
        }
    }

    public partial class Json
    {
        public static TormeraComponents.Json Instance { get; } = new TormeraComponents.Json();

        public T1 ToObject<T1>(string eventDescription)
        {
            return string.IsNullOrEmpty(eventDescription) ? default : System.Text.Json.JsonSerializer.Deserialize<T1>(eventDescription);
        }
    }

    public partial class LicenseGUIData
    {

        public LicenseGUIData(string arg1)
        {
        }

        public LicenseGUIData()
        {
        }

        public static System.Collections.Generic.List<TormeraComponents.LicenseGUIData> getDummyList()
        {
            return default;
        }

        public bool IsInvalid { get; set; }
        public string ProductName { get; set; }

        public string LicenseKey { get; set; }
    }

    public partial class LicenseInfo
    {

        public bool isAbo { get; set; }

        public TormeraComponents.LicensedVersion licensedVersion { get; set; } = new TormeraComponents.LicensedVersion();

        public TormeraComponents.TormeraRegistrationType regType { get; set; } = new TormeraComponents.TormeraRegistrationType();
        public TormeraComponents.TormeraProductId productId { get; set; } = new TormeraComponents.TormeraProductId();

        public string licenseKey { get; set; }
    }

    public partial class LicenseValidator
    {
        public static TormeraComponents.LicenseValidator Instance { get; set; } = new TormeraComponents.LicenseValidator();

        public TormeraComponents.LicenseInfo extractLicenseInfo(string lk)
        {
            return default;
        }
    }

    public enum LoopPlayMode
    {
        NONE,
        LOOP_ALL,
        ONE,
    }

    public partial class MUSectionDataModel
    {
    }

    public partial class MainWndCommands
    {

        public bool StopAllCommandAvailable { get; set; }


    }

    public partial class MessagingTestToolLicenseManager
    {

        public void saveToRegistry()
        {
        }

        public void showBuyNowForTestTool(bool arg1)
        {
        }

        public string CurrentLicenseKey { get; set; }

        public TormeraComponents.TormeraRegistrationType currentRegType { get; set; }

        public TormeraComponents.TormeraProductId currentProductId { get; set; }

        public ManagedInterfaces.TormeraViewType tormeraView { get; set; }

        public static System.Collections.IEnumerable getValidViewsForVersion()
        {
            return default;
        }

        public static string getLicenseKey(TormeraComponents.TormeraProductId p, TormeraComponents.TormeraRegistrationType r)
        {
            return default;
        }
        public static TormeraComponents.MessagingTestToolLicenseManager Instance { get; set; }

        public static System.Collections.IEnumerable getValidRegistrationTypes(ManagedInterfaces.TormeraViewType tormeraView)
        {
            return default;
        }

        public static System.Collections.Generic.List<TormeraComponents.TormeraProductId> getValidProductsForView(ManagedInterfaces.TormeraViewType tormeraView)
        {
            return default;
        }
    }

    public partial class MovieAutotaggingSearchInput
    {
    }



    public partial class MusicUniverseArtistItemData : MusicUniverseBaseItem
    {
        public string UId { get; set; }
    }

    public partial class MusicUniverseBaseItem
    {

        public System.Windows.Point? GetOrigin()
        {
            return default;
        }

        public void CreateSmallest(double minimumXValueForSmallestArtistPoints, double minimumYValueForSmallestArtistPoints)
        {
        }

        public System.Windows.UIElement VisualElement { get; set; }

        public void CalcSize(double minimumXValueForSmallestArtistPoints, double minimumYValueForSmallestArtistPoints)
        {
        }

        public string Text { get; set; }

        public int ZIndex { get; set; }
        public void UpdateCanvasSizeAndPosition()
        {
        }

        public double Importance { get; set; }

        public BelsaTra.Utils.MusicUniverseItemSize ItemSize { get; set; }
    }

    public partial class MusicUniverseDataModel
    {

        public TormeraComponents.GenresSectionDataModel GenresSectionDataModel { get; set; } = new TormeraComponents.GenresSectionDataModel();

        public void MoveAndZoom(double arg1, double arg2, double newZoom)
        {
        }

        public void Init(double actualWidth, double actualHeight)
        {
        }

        public void ViewportResize(double actualWidth, double actualHeight)
        {
        }

        public System.Windows.Rect ViewportRectangle { get; set; }

        public void Move(System.Windows.Point offset)
        {
        }

        public double Zoom { get; set; }

        public TormeraComponents.DebugDataModel DebugDataModel { get; set; } = new TormeraComponents.DebugDataModel();

        public TormeraComponents.SmallItems SmallItems { get; set; } = new TormeraComponents.SmallItems();

        public System.Collections.Generic.List<TormeraComponents.MusicUniverseBaseItem> GetItemsToDisplay()
        {
            return new System.Collections.Generic.List<TormeraComponents.MusicUniverseBaseItem>();
        }

        public void DeselectAll()
        {
        }

        public System.Collections.Generic.List<TormeraComponents.MusicUniverseGenreItemData> GetGenreItemsToDisplay()
        {
            return new System.Collections.Generic.List<TormeraComponents.MusicUniverseGenreItemData>();
        }

        public TormeraComponents.SearchDataModel SearchDataModel { get; set; } = new TormeraComponents.SearchDataModel();

        public void getSizeForSmallestArtistPoints(out double minimumXValueForSmallestArtistPoints, out double minimumYValueForSmallestArtistPoints)
        {
            minimumXValueForSmallestArtistPoints = default;
            minimumYValueForSmallestArtistPoints = default;
        }

        public void SelectItem(TormeraComponents.MusicUniverseBaseItem dataModel)
        {
        }

        public void SetViewport(System.Windows.Controls.Canvas arg1)
        {
        }

        public TormeraComponents.MUSectionDataModel StationsSectionDataModel { get; set; }

        public TormeraComponents.MUSectionDataModel TracksSectionDataModel { get; set; }

        public int VisibleHeight { get; set; }

        public int VisibleWidth { get; set; }

        public double ZoomFactor { get; set; }

        public System.Action<bool> actionExitTormera { get; set; }

        public bool IsFullScreenMusicUniverse { get; set; }

        /// <summary>Loads the map's data file (none here) and says that it has loaded.</summary>
        public void LoadDataFile(object arg1, bool arg2)
        {
            OnDataFileLoaded?.Invoke();
        }

        public event System.Action OnDataFileLoaded;

        public TormeraComponents.ArtistsSectionDataModel ArtistsSectionDataModel { get; set; } = new TormeraComponents.ArtistsSectionDataModel();

        public System.Windows.Point ZoomPoint { get; set; }

        public bool IsStandaloneMusicUniverse { get; set; }
        public bool IsMaximized { get; set; }

        public Dialog_API.WebCtrlDataModel MusicZoomWebCtrlDataModel { get; set; }

        public void selectItemOnMap(BelsaTra.ArtistBrowser.SearchProposalItem arg1)
        {
        }

        public void MoveItemToCenter(TormeraComponents.MusicUniverseArtistItemData art, object zoomValue)
        {
        }

        public object CalculateZoomValue(object mUAlgorithmSuportingPoints, TormeraComponents.MusicUniverseArtistItemData art, int arg3)
        {
            return default;
        }
    }

    public partial class MusicUniverseGenreItemData : MusicUniverseBaseItem
    {

        public enum GenreLevelEnum
        {
        Level0,
        }

        public System.Windows.UIElement VisualElementForGenreName { get; set; }
        public System.Windows.UIElement VisualElement { get; set; }

        public TormeraComponents.MusicUniverseGenreItemData.GenreLevelEnum GenreLevel { get; set; }
    }

    public partial class MusicUniverseRadioStationItemData : MusicUniverseBaseItem
    {
    }

    public partial class MusicUniverseTrackItemData : MusicUniverseBaseItem
    {
    }

    public enum OptionsPageTypes
    {
        TabAudioDevices,
        Podcast,
        FileConversion,
        TelevisionChannels,
        VideoStreaming,
        MusicStreaming,
        RadioWish,
        UserInterface,
        Account,
        Root,
        Finalizing,
        Podcasts,
        StorageOutput,
        AiImprovers,
        VideoChannels,
        StreamingVideo,
        StreamingAudio,
        MusicServices,
        RadioAndWishes,
        Player,
        UI,
        AccountLicense,
        General,
        SubtitlesSearchPage,
        plugins,
        MM_Subtitles,
        Preferences,
    }

    public partial class PPQDataModel
    {

        public static TormeraComponents.PPQDataModel Instance { get; set; } = new TormeraComponents.PPQDataModel();
        public static System.Collections.Generic.List<int> getDownloadLimitAllowedValues()
        {
            return default;
        }

        public System.Collections.IEnumerable ProcessingItems { get; set; } = new System.Collections.ObjectModel.ObservableCollection<TormeraComponents.PPQGuiItem>();
    }

    public partial class PPQGuiItem
    {
        public TormeraComponents.TormeraItemInfo2 TormeraItem { get; set; } = new TormeraComponents.TormeraItemInfo2();
    }

    public partial class PlayerAppHelper
    {

        public static bool IsITunesAvailable()
        {
            return default;
        }

        public static bool IsVlcAvailable(ref string playerPath)
        {
            return default;
        }

        public static bool IsWmpAvailable(ref string playerPath)
        {
            return default;
        }
        public static bool IsWinampAvailable(out string playerPath)
        {
            playerPath = default;
            return default;
        }
    }

    public partial class PodcastItemLocation
    {
        public static object eUnknown { get; set; }
    }

    public partial class PrimaryAlternativeQualityFormat
    {
    }

    public partial class Program
    {

        public int episodeCount { get; set; }

        public string channelName { get; set; }
        public string programName { get; set; }

        public object programUID { get; set; }
    }

    public partial class ProgramEpisode
    {

        public string displayDate { get; set; }
        public string episodeName { get; set; }
    }

    public partial class PropertySupport
    {
        public static string ExtractPropertyName<T>(System.Linq.Expressions.Expression<System.Func<T>> propertyExpression)
        {
            return ((System.Linq.Expressions.MemberExpression)propertyExpression.Body).Member.Name;
        }
    }

    public enum RadioSingleStationTab
    {
        Shows,
        News,
        Playlists,
        Suggestions,
    }

    public partial class Radio_LivingItemDisplayData
    {

        public object FakeServerItem { get; set; }

        public TormeraComponents.Radio_Database.RadioStreamItem RadioStreamItem { get; set; }
    }

    public partial class SearchHistoryItem
    {

        public static object GetSearchSubTabName(BelsaTra.ArtistBrowser.SearchProposalItem proposal)
        {
            return default;
        }
        public BelsaTra.ArtistBrowser.SearchProposalItem MainProposalItem { get; set; }

        public SearchMusic.SearchTabType TabType { get; set; }
    }

    public partial class ShowAllResultsOfGroupItem
    {

        public void ShowAll(int groupID)
        {
        }
        public TormeraComponents.ListItemDataInfo ListItemData { get; set; }
    }

    public enum SimpleSearchState
    {
        Failed,
        Searching,
        None,
    }

    public partial class SingleItemStateSelector<T>
    {
        protected virtual int GetStateIndex(SolneTor.IItemDisplayDataProvider item)
        {
            return default;
        }
    }

    public partial class TVProgramsDataModel
    {

        public bool IsProgramDetailsView { get; set; }

        public bool IsFavoritesSelected { get; set; }

        public bool IsLeftViewSelectionChangeHandlingAllowed { get; set; }

        public BelsaTra.Utils.ItemsOrderType CurrentItemOrderType { get; set; }
        public Capture.ICaptureVideoDataModel VideoCaptureDataModel { get; set; }

        public object SelectedTVItem { get; set; }
    }

    public partial class TVProgramsPlayer : GlobalPlayer.ItemPlayerBase
    {

        public static TormeraComponents.TVProgramsPlayer Instance { get; set; } = new TormeraComponents.TVProgramsPlayer();
        public void setZoomInState(bool useViewport)
        {
        }

        public TormeraComponents.BrowserPlayer browserPlayer { get; set; } = new TormeraComponents.BrowserPlayer();

        public void playExternalUrl(string uRL, string arg2)
        {
        }

        public void playInBrowser(TVProgram_LivingItemDisplayData livingItem)
        {
        }

        public void stopRecording()
        {
        }

        public void setCaptureVideoDataModel(Capture.ICaptureVideoDataModel dm)
        {
        }

        public void recordViaBrowser(object tvProgramItem)
        {
        }

        public void startRecordingInPlayer(object tate)
        {
        }
    }

    public partial class TabGroups
    {
        public static object getTabViews(TormeraComponents.TormeraTabGroup tabGroup)
        {
            return default;
        }
    }

    public partial class TabHeaderData
    {
    }

    public partial class TormeraConcept
    {

        public BelsaTra.ArtistBrowser.SearchProposalItem getProposal()
        {
            return default;
        }

        public static TormeraComponents.TormeraConcept CurrentTormeraConcept { get; set; } = new TormeraComponents.TormeraConcept_SearchTerm(string.Empty);

        public static void setNewTormeraConcept(TormeraComponents.TormeraConcept arg1)
        {
            CurrentTormeraConcept = arg1;
        }
        public static void resetCurrentTormeraConcept()
        {
            CurrentTormeraConcept = EmptyStringConcept;
        }

        public static TormeraComponents.TormeraConcept_SearchTerm EmptyStringConcept { get; set; } = new TormeraComponents.TormeraConcept_SearchTerm(string.Empty);

        public TormeraComponents.ConceptTypes ConceptType { get; set; }
    }

    public partial class TormeraConcept_RadioStation : TormeraConcept
    {

        public TormeraConcept_RadioStation(TormeraComponents.AutoRipContext.RTStreamItem arg1)
        {
            ConceptType = TormeraComponents.ConceptTypes.RADIO_STATION;
        }
        public TormeraConcept_RadioStation()
        {
            ConceptType = TormeraComponents.ConceptTypes.RADIO_STATION;
        }
    }

    public partial class TormeraConcept_SearchTerm : TormeraConcept
    {
        public string SearchTerm { get; set; }

        public TormeraConcept_SearchTerm(string currentText)
        {
            SearchTerm = currentText;
            ConceptType = TormeraComponents.ConceptTypes.SEARCH_TERM;
        }
        public TormeraConcept_SearchTerm()
        {
            ConceptType = TormeraComponents.ConceptTypes.SEARCH_TERM;
        }
    }

    public partial class TormeraEvents
    {
        public static TormeraComponents.TormeraEventsFacade TormeraEventsFacade { get; set; } = new TormeraComponents.TormeraEventsFacade();
    }

    public partial class TormeraInfo
    {

        public string AppVersion { get; set; }
        public static TormeraComponents.TormeraInfo Instance { get; set; } = new TormeraComponents.TormeraInfo();

        public bool CaptureVideoHasOnlyYoutube { get; set; }

        public bool IsNotifierAllowed { get; set; }

        public bool HasDashboardConvert { get; set; } = true;

        public string AppName4GUI { get; set; }

        public bool IsPelmerelTVRecorder { get; set; }

        public bool CanFavor { get; set; }

        public bool AllowImportExportPlaylists { get; set; }

        public string Language { get; set; }

        public System.Collections.IEnumerable AvailableLanguages { get; set; }

        public string GetUUID()
        {
            return default;
        }

        public bool IsAdvertisingControlAllowed { get; set; }

        public string CaptureBackendVersion { get; set; }

        public System.DateTime BuildDate { get; set; }

        public System.Uri AppIconUri { get; set; }

        public bool IsWindowsStore { get; set; }

        public string TormeraHomeURL { get; set; }

        public bool IsVelmeDexVersion { get; set; }

        public bool HasWishes { get; set; } = true;

        public bool AllowAudioImprovers { get; set; } = true;

        public bool ShowUltraImprovers { get; set; } = true;

        public bool ShowLicenseControls { get; set; }

        public bool IsTormeraTVRecorder { get; set; }

        public bool HasRadio { get; set; } = true;

        public bool DisableRecordSearchLinksInMM { get; set; }

        public bool HideWishingMenuOptions { get; set; }

        public bool isJobTypeAllowed(bool isVideo)
        {
            return default;
        }

        public bool IsTormeraTVPlayer { get; set; }

        public bool HasSearch { get; set; } = true;

        public bool HasDashboard { get; set; } = true;

        public bool IsMusicTube { get; set; }

        public bool IsTormeraMusicRecorderView { get; set; }

        public bool IsDvdNextVersion { get; set; }

        public bool IsTormeraUniverse { get; set; }

        public bool HasDashboardCaptureVideo { get; set; } = true;

        public bool HasDashboardCaptureAudio { get; set; } = true;

        public bool HasDashboardWishes { get; set; } = true;

        public bool HasDashboardSearch { get; set; } = true;

        public bool IsTormeraFreeware { get; set; }

        public bool IsTormeraVisionEdition { get; set; }
    }

    public partial class TormeraItemDataHelper
    {
        public static TormeraComponents.OrCreateMediaFile GetOrCreateMediaFile(SearchMusic.SearchResultData item)
        {
            return new TormeraComponents.OrCreateMediaFile();
        }
    }

    public partial class TormeraLicenses
    {
        public static TormeraComponents.TormeraLicenses Instance { get; set; } = new TormeraComponents.TormeraLicenses();

        /// <summary>The licence server is absent: no licence was ever accepted, old or current.</summary>
        public System.Collections.Generic.List<string> getOldLicenses()
        {
            return new System.Collections.Generic.List<string>();
        }

        public System.Collections.Generic.List<string> getAllLicenses()
        {
            return new System.Collections.Generic.List<string>();
        }
    }

    public partial class TormeraLoginDataModel
    {
        public static TormeraComponents.TormeraLoginDataModel Instance { get; set; } = new TormeraComponents.TormeraLoginDataModel();

        public bool IsFbLoginTemporary { get; set; }

        public bool IsAnonymousLogin { get; set; } = true;

        public void setFbLogin(object fbUsername, object isFbTemporaryAccount)
        {
        }
    }

    public partial class TormeraNotifier
    {
        public static TormeraComponents.TormeraNotifier Instance { get; set; } = new TormeraComponents.TormeraNotifier();

        public void StartTormeraNotifier()
        {
        }

        public void removeListener(ManagedInterfaces.BindableObject arg1)
        {
        }

        public void addListener(ManagedInterfaces.BindableObject arg1)
        {
        }

        public void StopTormeraNotifier()
        {
        }
    }

    public partial class TormeraNotifierUtils
    {

        public static bool IsNotifierRunning()
        {
            return default;
        }

        public static void DisableAutoStartWithWindows()
        {
        }

        public static void EnableAutoStartWithWindows()
        {
        }
        public static bool isAutoStartWithWindowsEnabled()
        {
            return default;
        }
    }



    public partial class TormeraProductId
    {
    }

    public partial class TormeraRecordingQualityProfile : Capture.RecordingQualityProfile
    {

        public TormeraRecordingQualityProfile(bool isLossless, int sampleRate, int bitDepth, int bitRate)
        {
            IsLossless = isLossless;
            SampleRate = sampleRate;
            BitsPerSample = bitDepth;
            BitRate = bitRate;
        }
        public TormeraRecordingQualityProfile()
        {
        }
    }

    public partial class TormeraRegistrationType
    {
    }

    public partial class TormeraStatus
    {
        public static TormeraComponents.TormeraStatus Instance { get; set; } = new TormeraComponents.TormeraStatus();

        public bool ShutDownInProgress { get; set; }

        public bool IsShutDownByICE { get; set; }
    }

    public enum TormeraTabGroup
    {
        Tool,
    }

    public partial class TormeraUpdateGuiData
    {
        public static TormeraComponents.TormeraUpdateGuiData Instance { get; set; } = new TormeraComponents.TormeraUpdateGuiData();

        public void DEBUG_toggleUpdateButtonVisibility()
        {
        }

        public void setDefaultTexts(string arg1, string arg2)
        {
        }

        public void updateState()
        {
        }
    }

    public partial class TormeraView
    {
        public static TormeraComponents.TormeraView Instance { get; set; } = new TormeraComponents.TormeraView();

        public object getDefaultSkin()
        {
            return default;
        }

        public ManagedInterfaces.TormeraViewType ActiveTormeraView { get; set; }

        public string[] getTormeraInAppLogo()
        {
            return default;
        }
    }

    public partial class TrackRichView_Playlist
    {
        public System.Collections.IEnumerable ObservableList { get; set; }
    }

    public partial class Track_WishItemDataModel : WishItem
    {
        public string Artist { get; set; }

        public string Title { get; set; }
    }

    public enum TvGroupLevels
    {
        _ANY,
    }

    public partial class UserDataEvents
    {

        public static void SaveVideo_ScreenCaptureStop(bool isAutoMode, string id)
        {
        }

        public static TormeraComponents.SaveAudioIncidentTypeInfo SaveAudioIncidentType { get; set; } = new TormeraComponents.SaveAudioIncidentTypeInfo();
        public static TormeraComponents.SaveVideoIncidentType SaveVideoIncidentType { get; set; } = new TormeraComponents.SaveVideoIncidentType();

        public static void SaveVideo_ScreenCaptureStart(bool isAutoMode, string id, object currentSessionInfo, object systemStats)
        {
        }

        public static void SaveAudio_Incident(object renameItem, object metaWebId, object sessionId, System.Collections.Generic.Dictionary<string, string> kvList)
        {
        }

        public static void SFE_ButtonPressed(string buttonName, string arg2, object arg3)
        {
        }

        public static void SFE_EditorOpened(string arg1, object arg2)
        {
        }

        public static void SFE_TabChanged(string arg1, object arg2)
        {
        }

        public static void SaveVideo_Incident(object problemReport, int arg2 = 0, string vendorId = null, System.Collections.Generic.Dictionary<string, string> problem = null)
        {
        }
    }

    public partial class ValueGreaterThanParamConverter
    {
    }

    public partial class VideoHookingBufferFillState
    {
        public static void Add(int arg1)
        {
        }
    }

    public partial class VideoHookingFpsChanges
    {
        public static void Add(int arg1)
        {
        }
    }

    public partial class VideoRecordingFeedback
    {
        public static bool FAKE_ERROR_STATE { get; set; }
    }

    public partial class VideoRecordingWithTaggingSettings
    {
        public System.Collections.Generic.List<TormeraComponents.VideoSourceSettings> Settings { get; set; } = new System.Collections.Generic.List<TormeraComponents.VideoSourceSettings>();
    }

    public partial class VideoSiteHintSettings
    {

        public TormeraComponents.SourceSettings SourceSettings { get; set; } = new TormeraComponents.SourceSettings();

        public bool IsExpertOptionsEnabled { get; set; }

        public bool IsRecordingVideoAsAudioEnabled { get; set; }

        public bool IsAdvancedSplittingEnabled { get; set; }

        public bool IsUsingGPUEncodingEnabled { get; set; }

        public double AccurateSpeed { get; set; }

        public bool IsHighRecordingSpeedEnabled { get; set; }

        public string SubtitleLanguage { get; set; }

        public bool IsRecordingSurroundSoundEnabled { get; set; }
        public bool IsRunningWithForcedFullHDEnabled { get; set; }

        public string BrowserId { get; set; }

        public TormeraComponents.InfoBoxSettings InfoBoxSettings { get; set; } = new TormeraComponents.InfoBoxSettings();

        public Capture.VideoRecordingBase.SubtitleModes SubtitleMode { get; set; }
    }

    public partial class VideoSourceSettings
    {

        public bool IsChanged()
        {
            return default;
        }

        public string SourceName { get; set; }
        public bool IsUsingGPUEncodingEnabled { get; set; }

        public object IsExpertOptionsEnabled { get; set; }

        public object IsRecordingVideoAsAudioEnabled { get; set; }

        public object IsFrameRateAutodetectEnabled { get; set; }

        public object IsHighRecordingSpeedEnabled { get; set; }

        public object IsRecordingSubtitlesEnabled { get; set; }

        public object IsRunningWithForcedFullHDEnabled { get; set; }
    }

    public partial class WishInformation
    {
        public static TormeraComponents.WishInformation Instance { get; set; } = new TormeraComponents.WishInformation();

        public bool ShowTextOnFulFillmentStateBtn { get; set; }

        public bool IsTrackWished(object arg1, object pureTitle)
        {
            return default;
        }

        public bool? IsAlbumArtistWished(object album)
        {
            return default;
        }

        public bool IsArtistWished(object arg1)
        {
            return default;
        }
    }

    /// <summary>A wish in the wishes list; the item display shows it as its display data.</summary>
    public partial class WishItem : SolneTor.ItemDisplayData
    {

        public TormeraComponents.ServerListItemId ServerListItemId { get; set; } = new TormeraComponents.ServerListItemId();

        public bool canDragItem()
        {
            return default;
        }

        public bool HasBestLocalTrackInfo { get; set; }

        public TormeraComponents.WishItemType ItemType { get; set; }

        public System.Collections.Generic.IEnumerable<object> Tracks { get; set; } = new System.Collections.Generic.List<object>();

        public string PlaylistFilteringValue { get; set; }

        public object WishUID { get; set; }

        public bool IsExpanded { get; set; }

        public bool IsTrack { get; set; }

        public bool IsReviewed { get; set; }
        public void updateBestLocalTrackInfo()
        {
        }

        public object BestLocalTrack { get; set; }

        public string BestLocalTrackPath { get; set; }
    }

    public enum WishItemType
    {
        EmptyArtistChild,
        Wish_Track,
        Track,
        Wish_Album,
        Playlist,
        Album,
        Artist,
    }

    public partial class WishesCounters
    {

        public int tracksCount { get; set; }

        public object albumTracksCount { get; set; }

        public int albumsCount { get; set; }
        public int artistsCount { get; set; }
    }

    public enum WishlistState
    {
        Stopped,
        Stopping,
        Exhausted,
        Fulfilled,
        AwaitingNewWishes,
        NotFulfilling,
        Fulfilling,
    }


    public partial class preBuyNowFeatures
    {
        public static preBuyNowFeatures PUSH_TO_ALL_FEATURES { get; } = new preBuyNowFeatures();

        public static preBuyNowFeatures VIDEOEDITOR_BENEFIT_IMPROVE_FILES { get; } = new preBuyNowFeatures();
    }

    public partial class AlbumList
    {
        public event System.EventHandler<System.Collections.Specialized.NotifyCollectionChangedEventArgs> CollectionChanged;
    }

    public partial class ArtistViewControlModel
    {
        public void AddArtistSearchKeyword(object text)
        {
        }
    }

    public partial class ArtistsSectionDataModel : MUSectionDataModel
    {
        public object SuportingPointsListForItemsize { get; set; }
    }

    public partial class BreadcrumbItems
    {

        public TormeraComponents.LastOrDefaultInfo LastOrDefault()
        {
            return default;
        }

        public TormeraComponents.Last Last()
        {
            return default;
        }
        public int Count { get; set; }

        public TormeraComponents.Take Take(int arg1)
        {
            return default;
        }
    }

    public partial class DataModel
    {
        public bool IsProgramDetailsView { get; set; }

        public object ProgramDetailsView_ProgramUID { get; set; }

        public object PodcastDetailView_Podcast { get; set; }

        public bool IsPodcastDetailView { get; set; }
    }

    public partial class DebugDataModel
    {
        public void UpdateLog(string arg1)
        {
        }
    }

    public partial class FuzzyComparer
    {
        public int Compare(string title, string name)
        {
            return default;
        }
    }

    public partial class GenresSectionDataModel
    {
        public void ViewportPositionChanged()
        {
        }
    }

    public partial class GroupData
    {
        public TormeraComponents.EncodingGroupType GroupType { get; set; }
    }

    public partial class IsAlbumArtistWished
    {
    }

    public partial class LicensedVersion
    {
        public bool StartsWith(string arg1)
        {
            return default;
        }
    }

    public partial class ListItemDataInfo
    {
        public int itemID { get; set; }
    }

    public partial class ManagerData
    {
        public TormeraComponents.EncodingOptions EncodingOptions { get; set; } = new TormeraComponents.EncodingOptions();
    }


    public partial class OrCreateMediaFile
    {
        public bool IsAttached { get; set; }
    }

    public partial class SaveAudioIncidentTypeInfo
    {
        public object RenameItem { get; set; }
    }

    public partial class SaveVideoIncidentType
    {

        public object NotEnoughRAM { get; set; }

        public object NotEnoughRamToStartVideoRecordingDialog_StartRecording { get; set; }

        public object ACTION_PROBLEM_FEEDBACK { get; set; }

        public object ACTION_PROBLEM_SETTINGS { get; set; }

        public object ACTION_PROBLEM_HELP { get; set; }

        public object REPORT_PROBLEM { get; set; }

        public object ResolveSuggestion { get; set; }

        public object RenameItem { get; set; }

        public object TrackSaved_WithoutChangingFrameRate { get; set; }

        public object TrackSaved_AfterChangingFrameRate { get; set; }

        public object InfoAverageRamForVideoRecordingDialogShown { get; set; }

        public object FrameRateMismatched { get; set; }

        public object SET_FPS { get; set; }

        public object DEV_CUSTOMER_SILENCE { get; set; }
        public object ProblemReport { get; set; }
    }

    public partial class SearchDataModel
    {
        public TormeraComponents.SearchedItem SearchedItem { get; set; }
    }

    public partial class ServerListItemId
    {
    }

    public partial class SmallItems
    {

        public void Clear()
        {
        }

        public void Add(TormeraComponents.MusicUniverseBaseItem itemToAdd)
        {
        }
        public void Remove(TormeraComponents.MusicUniverseBaseItem itemToRemove)
        {
        }
    }

    public partial class SourceSettings
    {
        public TormeraComponents.SettingsByMethodType GetSettingsByMethodType(TormeraCapture.Shared.AudioVideoRecording.Model.RecordingMethodType screenRecording)
        {
            return new TormeraComponents.SettingsByMethodType();
        }
    }

    public partial class TormeraEventsFacade
    {
        public TormeraComponents.TormeraEventsFacade Instance => this;

        public event System.Action EventsSequenceNumberMismatch;
    }

    public partial class TormeraItemInfo2
    {
        public bool isActionAllowed(global::ManagedSolneTortate.Action action)
        {
            return default;
        }
    }


    public partial class BrowserPlayer
    {
        public void setZoomInfo(BelsaTra.Utils.TVProgramsZoomInfo zoomInfo)
        {
        }
    }

    public partial class CaptureProfileManager
    {

        public BelsaTra.Utils.EncodingAutoQualitiesManager AutoQualitiesManager { get; set; } = new BelsaTra.Utils.EncodingAutoQualitiesManager();

        public string GetTabEncodingSummary(ManagedInterfaces.TormeraTabViews actualTab)
        {
            return default;
        }

        public global::ConversionSettings.Profile GetMaxAllowedProfile(string associatedSourceKey)
        {
            return default;
        }

        public void SetPluginsData(System.Collections.Generic.Dictionary<string, string> pluginsData)
        {
        }

        public event System.EventHandler NewSettingsApplied;
        public TormeraComponents.EncodingProfileSettings GetEncodingProfileSettings(SolneTor.SourceType arg1, string associatedSourceKey, object arg3, object arg4)
        {
            return new TormeraComponents.EncodingProfileSettings();
        }
    }

    public partial class DisplayItem_DataModelInfo
    {
        public GlobalPlayer.PlayList CurrentDisplayList
        {
            get => SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayList as GlobalPlayer.PlayList;
            set => SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayList = value;
        }
    }


    public partial class EncodingOptions
    {
        public bool Any()
        {
            return default;
        }
    }

    public partial class GetDemoCounter
    {
    }

    public partial class InfoBoxSettings
    {
        public bool DoNotShowAgain { get; set; }
    }

    public partial class Last
    {

        public bool IsClickable { get; set; }

        public string Text { get; set; }

        public TormeraComponents.Favorites.FavoriteListItem FavListItem { get; set; }
        public string LogoUrl { get; set; }
    }

    public partial class LastOrDefaultInfo
    {
        public bool IsLastItem { get; set; }
    }

    public static partial class ObjectExtensions
    {
        public static void setBusinessLogic(this object source, MOP.IMoTabBusinessLogic bussinessLogic, bool arg2)
        {
        }

        public static void setMiniPlayerBusinessLogic(this object source, MOP.IMiniPlayerBusinessLogic bussinessLogic)
        {
        }

        public static void setMoBusinessLogic(this object source, MOP.IMoTabBusinessLogic moBusinessLogic)
        {
        }

        public static void SetBusinessLogic(this object source, Podcast.PodcastBusinessLogic businessLogic)
        {
        }
    }

    public partial class SettingsByMethodType
    {
        public bool IsGPUEncodingEnabled { get; set; }
    }


    public partial class EncodingProfileSettings
    {

        public object Profile { get; set; }
        public bool IsAuto { get; set; }

        public string OutputSummary { get; set; }
    }

    public partial class SearchedItem
    {

        public int ZIndex { get; set; }
        public System.Windows.UIElement VisualElement { get; set; }
    }


    public partial class Take
    {
        public TormeraComponents.BreadcrumbItems ToList()
        {
            return default;
        }
    }



    public partial class QualityProfile
    {
        public TormeraComponents.EncodingProfileSettings EncodingProfileSettings { get; set; } = new TormeraComponents.EncodingProfileSettings();
    }


    public partial interface ITormeraAction
    {
    }






}
