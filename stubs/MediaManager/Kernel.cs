// Stand-in for the product's kernel and its libraries (TormeraComponents, ManagedInterfaces, Converter,
// BelsaTra.Utils): only the members that this program uses. What the start (App) builds and
// hands the main window in the kernel's place.

namespace TormeraComponents
{
    /// <summary>The kernel the start builds: the base's plain answers, as for an unregistered demo.</summary>
    public partial class TormeraKernel : TormeraComponents.TormeraKernelBase
    {
        private readonly TormeraComponents.ITormeraInterfaces tormeraInterfaces;

        public TormeraKernel(TormeraComponents.ITormeraInterfaces tormeraInterfaces)
        {
            this.tormeraInterfaces = tormeraInterfaces;
        }

        public override object GetTormeraInterfaces()
        {
            return tormeraInterfaces;
        }
    }

    /// <summary>What the kernel hands the main window: the kernel itself and its services.</summary>
    public partial class TormeraInterfaces : TormeraComponents.ITormeraInterfaces
    {
        private readonly TormeraKernel kernel;
        private readonly TormeraComponents.ILicenseManager licenseManager = new DemoLicenseManager();
        private readonly BelsaTra.Utils.IFeaturesValidator featuresValidator = new DemoFeaturesValidator();
        private readonly TormeraComponents.ITormeraLoginManager login = new NoLoginService();

        public TormeraInterfaces()
        {
            kernel = new TormeraKernel(this);
        }

        public ManagedInterfaces.ITormeraKernel getTormeraKernel() { return kernel; }
        public TormeraComponents.ILicenseManager getLicenseManager() { return licenseManager; }
        public BelsaTra.Utils.IFeaturesValidator getFeaturesValidator() { return featuresValidator; }
        public TormeraComponents.ITormeraLogin getTormeraLogin() { return login; }
        public Converter.IConverterTrackCollectionAdder getConverterTrackCollectionAdder() { return converterTrackCollectionAdder; }
        public BelsaTra.Utils.IGlobalPlayerCLIHelper getGlobalPlayerCLIHelper() { return globalPlayerCLIHelper; }

        private readonly Converter.IConverterTrackCollectionAdder converterTrackCollectionAdder = new NoConverterTrackCollectionAdder();
        private readonly BelsaTra.Utils.IGlobalPlayerCLIHelper globalPlayerCLIHelper = new NoBrowserCLIHelper();
    }

    /// <summary>The kernel's converter queue is absent: files handed to it are not converted.</summary>
    public partial class NoConverterTrackCollectionAdder : Converter.IConverterTrackCollectionAdder
    {
        public void AddFiles(System.Collections.Generic.List<string> arg1) { }
    }

    /// <summary>The kernel's native browsers are absent: none is created, so none scrolls, and the actions kept for them never run.</summary>
    public partial class NoBrowserCLIHelper : BelsaTra.Utils.IGlobalPlayerCLIHelper
    {
        private readonly System.Collections.Generic.List<System.Action> browserActions = new System.Collections.Generic.List<System.Action>();

        public bool ShowPageInScrollBrowser(string myName, string url) { return false; }
        public void SetGUIZoom(string myName, int ieZOOM) { }
        public int GetScrollPos(string myName) { return 0; }
        public int GetScrollMax(string myName) { return 0; }
        public void SetExtraBorderColor(string myName, int arg2, int arg3, int arg4) { }
        public void ActionAfterBrowserCreationFinished(string myName, System.Action handleBrowserCreationFinished) { browserActions.Add(handleBrowserCreationFinished); }
        public void ActionAfterBrowserScrollPositionChange(string myName, System.Action handleDocumentPositionChange) { browserActions.Add(handleDocumentPositionChange); }
        public void ActionAfterBrowserScrollSizeChange(string myName, System.Action handleDocumentSizeChange) { browserActions.Add(handleDocumentSizeChange); }
        public void ScrollToY(string myName, int newValue) { }
    }

    /// <summary>No sign-in service: the user stays anonymous, and every login fails.</summary>
    public partial class NoLoginService : TormeraComponents.ITormeraLoginManager
    {
        public bool tryLoginWithFacebook(string title, BelsaTra.RSControls.WPFWindow owner) { return false; }

        public void signOut(System.Windows.Window optionsWindow) { }
    }

    /// <summary>No licence server: every licence is the demo, and no key is accepted.</summary>
    public partial class DemoLicenseManager : TormeraComponents.ILicenseManager
    {
        public bool IsDemoLicense() { return true; }

        public void openEditLicenseDlg(object owner) { }
    }

    /// <summary>The kernel's feature checks (the static TormeraKernelBase.FeaturesValidator allows nothing).</summary>
    public partial class DemoFeaturesValidator : BelsaTra.Utils.IFeaturesValidator
    {
    }

    /// <summary>The main window's commands (tray icon, hot keys): minimise, close, restart.</summary>
    public partial class MainWndCommands
    {
        private TormeraComponents.MainWndBase mainWnd;
        private TormeraComponents.TormeraKernelBase tormeraKernel;

        public static TormeraComponents.MainWndCommands Instance { get; } = new TormeraComponents.MainWndCommands();

        public void Initialize(TormeraComponents.MainWndBase mainWnd, TormeraComponents.TormeraKernelBase tormeraKernel, TormeraComponents.ILicenseManager licenseManager, BelsaTra.Utils.TormeraTrayIcon tormeraTrayIcon)
        {
            this.mainWnd = mainWnd;
            this.tormeraKernel = tormeraKernel;
        }

        public void Minimize()
        {
            if (mainWnd != null)
                mainWnd.WindowState = System.Windows.WindowState.Minimized;
        }

        public void Close()
        {
            tormeraKernel?.exitTormera(true);
        }

        public void restartTormera()
        {
            tormeraKernel?.exitTormera(false);
        }
    }
}

namespace TormeraComponents.AutoRipContext
{
    public partial class RTBusinessLogic
    {
        /// <summary>Starts the kernel's station search for a free text.</summary>
        public void searchStation(string freeSearchString)
        {
        }
    }
}

namespace Converter
{
    public delegate void VcdBurningStartedDelegate();

    public delegate void VcdRippingStartedDelegate();

    public partial interface IConverterVcdw
    {
        event Converter.VcdBurningStartedDelegate VcdBurningStarted;

        event Converter.VcdRippingStartedDelegate VcdRippingStarted;
    }

    /// <summary>The converter's track collection takes files as any track collection adder does.</summary>
    public partial interface IConverterTrackCollection : Converter.IConverterTrackCollectionAdder
    {
    }

    public partial interface IConverterService
    {
        /// <summary>Starts burning audiobooks (the converter's own dialog).</summary>
        void BurnAudiobooks();
    }
}

namespace BelsaTra.Utils
{
    public partial interface IImpedimentQueueDataModel
    {
        /// <summary>The impediment the queue waits on, or null.</summary>
        object CurrentImpediment { get; }

        void SubmitImpediment(object id);

        void CancelImpediment(object id);
    }
}

namespace SearchMusic
{
    public partial class SearchMusicBusinessLogic : Wishlist.WishesAndSearchBusinessLogicBase
    {
    }
}

namespace TormeraComponents.AutoRipContext
{
    public partial class RTBusinessLogic : global::AutoRipContext.RTBusinessLogic, BelsaTra.Utils.IRadioBussinessLogic
    {
        public BelsaTra.Utils.ManagedRadioBussinessLogic ManagedRadioBussinessLogic { get; set; } = new BelsaTra.Utils.ManagedRadioBussinessLogic();
    }
}

namespace TormeraComponents
{
    public partial class JobLimitBusinessLogicCSS : JobLimit.IJobLimitBussinessLogic
    {
    }
}

namespace BelsaTra.Utils
{
    public partial class ManagedRadioBussinessLogic
    {
        public void SendHistorySongToPPQ(AutoRip.HistoryTrack historyTrack)
        {
        }
    }
}

namespace TormeraComponents.AutoRipContext
{
    public partial class RTStreamItem
    {
    }
}

namespace SearchMusic
{
    public partial interface IGUISearchStarter
    {
        void startSearchForStation(TormeraComponents.AutoRipContext.RTStreamItem streamItem);
    }
}

namespace Dialog_API
{
    public partial class DialogAPI
    {
        /// <summary>The program's launcher of the server-driven dialogs (the start registers it).</summary>
        public Dialog_API.IDialogLauncher DialogLauncher { get; private set; }

        public void setDialogLauncher(Dialog_API.IDialogLauncher dialogLauncher)
        {
            DialogLauncher = dialogLauncher;
        }
    }
}

namespace MOP
{
    /// <summary>The kernel's music organizer (tabs music, media explorer, playlists): plain answers.</summary>
    public partial class KernelMoTabBusinessLogic : MOP.IMoTabBusinessLogic
    {
        public void endCleanDuplicatesMode() { }
        public void onDisplayOptionsChanged() { }
        public void showDevices(MOP.ShowDevices device) { }
        public void setTwitterMode(bool arg1) { }
        public void setFileViewsType(MOP.ViewDisplayType displayType) { }
        public string[] getDraggedMOPFiles(MOP.MoView viewType) { return default; }
        public string[] getDraggedRealFiles(MOP.MoView viewType) { return default; }
        public object getCurrentGlobalPlayerPlaylist() { return default; }
        public MOP.MoTabViewModel getViewModel() { return viewModel; }
        public System.IntPtr getViewPtr(MOP.MoView viewType) { return default; }
        public void setGlobalPlayerPlayList(MOP.MoView viewType, MOP.ViewDisplayType displayType, GlobalPlayer.PlayList playListImpl) { }
        public void setViewGui(MOP.MoView viewType, System.Windows.Controls.ItemsControl arg2, MOP.ViewDisplayType displayType) { }
        public BelsaTra.Utils.IMoConfig getMoConfig() { return moConfig; }
        public void onViewGotFocus(MOP.MoView viewType) { }
        public void onViewSelectedItemChanged(MOP.MoView viewType) { }
        public void onButtonClicked(object exportToDevice, MOP.EActionFrom from) { }
        public int compareItems(object item1, object item2, MOP.MoColumn sortColumn, int arg4) { return default; }
        public void inplaceSaveTags(object itemVM, object arg2) { }
        public bool initEditableDataModel(object itemVM) { return default; }
        public void onDropFilesOnView(MOP.MoView viewType, string[] dropItems, object targetItem, MOP.EActionFrom from) { }
        public void onViewItemCheckChanged(object item) { }
    }

    /// <summary>The kernel's mini-player and its playlists: plain answers.</summary>
    public partial class KernelMiniPlayerBusinessLogic : MOP.IMiniPlayerBusinessLogic
    {
        public void onDuplicatesRecordingDateOption(MOP.CurrentPlaylistDataModel context, BelsaTra.Utils.DuplicatesRecodingDate arg2) { }
        public void onSortPlaylist(MOP.CurrentPlaylistDataModel context, MOP.PlaylistSort arg2) { }
        public void onTabPlaylistsActivated(bool active) { }
        public void onSetFocusToTabPlaylistPlaylistControl() { }
        public bool initEditableDataModel(MOP.CurrentPlaylistDataModel currentPlaylistDataModel, MOP.MiniPlayerBaseItem arg2, System.Collections.Generic.List<MOP.MiniPlayerItem> listTrackItem) { return default; }
        public void onRenamePlaylist(MOP.PlaylistItem editedPlaylistItem, bool arg2) { }
        public void onHideDuplicatesChanged() { }
        public void onSearchLinksDropOnPlaylist(MOP.CurrentPlaylistDataModel currentPlaylistDataModel, byte[] memdata, int index, bool isMoveInside) { }
        public void onFilesDropOnPlaylist(MOP.CurrentPlaylistDataModel currentPlaylistDataModel, string[] paths, int index, bool isMoveInside) { }
        public string[] getDraggedMOPFilesFromPlaylist(MOP.CurrentPlaylistDataModel currentPlaylistDataModel, object arg2) { return default; }
        public string[] getDraggedRealFilesFromPlaylist(MOP.CurrentPlaylistDataModel currentPlaylistDataModel, object arg2) { return default; }
        public void openPlaylistView() { }
        private readonly MOP.MiniPlayerDataModel dataModel = new MOP.MiniPlayerDataModel();
        public MOP.MiniPlayerDataModel getDataModel() { return dataModel; }
        public void onFilterTextChangedForPlaylist(MOP.CurrentPlaylistDataModel currentPlaylistDataModel, string newText) { }
        public void setMPFilter(string plf) { }
        public void onDeletePlaylists(object playlistTabSelectedPlaylists) { }
        public void onSelectedPlaylistChangedInPlaylistsTab(object l) { dataModel.Playlists.PlaylistTabSelectedPlaylists = (System.Collections.Generic.List<MOP.PlaylistItem>)l; }
        public void onPlaylistKeyAction(object toggleInplaceEdit, MOP.CurrentPlaylistDataModel currentPlaylistDataModel) { }
        public System.IntPtr getViewPtr(MOP.CurrentPlaylistDataModel miniplayerPlaylist) { return default; }
        public void onButtonClicked(MOP.CurrentPlaylistDataModel currentPlaylistDataModel, object richView) { }
    }

    /// <summary>The kernel's music organizer as the other tabs reach it: plain answers, an empty collection.</summary>
    public partial class KernelMusicOrganizerManaged : ManagedInterfaces.IMusicOrganizerManaged
    {
        public void Drop_SecondDeviceActivated(string[] draggedMoFilePaths, bool arg2) { }
        public bool SecondDeviceIsEjected() { return false; }
        public ManagedInterfaces.ETypeOfMODraggedFiles_SecondDeviceActivated GetTypeOfDraggedFiles_SecondDeviceActivated(string[] moFilePaths) { return default; }
        public void DropToMOTab(bool arg1, string[] draggedMoFilePaths) { }
        /// <summary>The kernel's part of "edit" is switching the item display to its edit mode; the other tag actions are the library's.</summary>
        public void onTagsMenuAction(object saveTagsToCurrentAudioItem, object arg2)
        {
            if (Equals(saveTagsToCurrentAudioItem, ManagedInterfaces.TagsMenuActions.SwitchToEditMode))
                SolneTor.GlobalItemDisplayDataModel.Instance.IsEditMode = true;
        }
        /// <summary>The organizer's state takes the tab shown: the music tab its genres, artists and albums, the media explorer its categories.</summary>
        public void setTab(ManagedInterfaces.TormeraTabViews tabView)
        {
            MOP.MoUIStateViewModel uiState = MOP.MoTabHolder.MoTabBusinessLogic.getViewModel().UIState;
            if (tabView == ManagedInterfaces.TormeraTabViews.Music_Tracks)
                uiState.MoTab = MOP.MoTab.MUSIC;
            else if (tabView == ManagedInterfaces.TormeraTabViews.MediaAudiosExplorer)
                uiState.MoTab = MOP.MoTab.VIDEO;
        }
        public MOP.TagsMenuActionsState getTagsMenuActionsState(BelsaTra.Utils.MoFunctionsLocation location) { return new MOP.TagsMenuActionsState(); }
        public void getDuplicateFilesInfo(BelsaTra.RSControls.DuplicateFilesPathsInfo info) { }
        public System.Collections.Generic.IEnumerable<string> getMusicCollectionGenresList() { return new string[0]; }
        public void onActiveTabStateChanged() { }
        public bool setReviewedFlag(string path, bool reviewed) { return false; }
        public void cutTrack(string path) { }
    }
}

namespace Capture
{
    /// <summary>The kernel's audio and video capture: plain answers, no capture engine.</summary>
    public partial class KernelCaptureDataModel : Capture.ICaptureDataModel
    {
        public void DeleteAllItems(bool arg1) { }
        public void DeleteItem(bool arg1, Capture.CapturedItem item, bool arg3) { }
        public void AutotagMovie(Capture.CapturedItem capturedItem) { }
        public object MostRecentItemsCount { get; set; }
        public void DeleteFinishedItems(bool arg1) { }
        public void StopItems(System.Collections.Generic.List<Capture.CapturedItem> selectedItems) { }
        public void SaveItems(System.Collections.Generic.List<Capture.CapturedItem> selectedItems) { }
        public bool AreAllItemsDownloading(System.Collections.Generic.List<Capture.CapturedItem> selectedItems) { return default; }
        public bool DeleteItems(bool arg1, System.Collections.Generic.List<Capture.CapturedItem> selectedItems, bool deleteFromMop = false) { return default; }
        public bool ForceDeleteItems(bool arg1, System.Collections.Generic.List<Capture.CapturedItem> selectedItems, bool deleteFromMop) { return default; }
        public bool AskDeleteFilesDlg(int count) { return default; }
        public bool SetItemTags(Capture.CapturedItem capturedItem, SolneTor.TagsInformation newTags) { return default; }
        public void StartCaptureSession(Capture.CaptureSessionInfo sessionInfo, bool arg2) { }
        public ManagedInterfaces.IDomainRecognizer DomainRecognizer { get; set; } = new Capture.KernelDomainRecognizer();
        public Capture.ICaptureVideoDataModel VideoDataModel { get; set; } = new TormeraCapture.CaptureVideoDataModelBase();
        public Capture.ICaptureAudioDataModel AudioDataModel { get; set; } = new Capture.AudioDataModel();
        public bool DoActionForCaptureItem(object pickedItem, object startRecording) { return default; }
    }

    /// <summary>The kernel's site recognition: it knows no site.</summary>
    public partial class KernelDomainRecognizer : ManagedInterfaces.IDomainRecognizer
    {
        public bool IsDirectDownloadSupported(string siteHintSourceKey) { return false; }
        public string GetSiteHintSourceKey(string dataText) { return null; }
    }
}

namespace Converter
{
    /// <summary>The kernel's file converter: plain answers, no conversion engine.</summary>
    public partial class KernelConverterService : Converter.IConverterService
    {
        public KernelConverterService()
        {
            TrackCollection = new KernelConverterTrackCollection();
            Vcdw = new KernelConverterVcdw();
        }

        public event System.Action<bool, bool> SessionEnd;
        public event System.Action<int, bool> SessionBegin;
        public Converter.IConverterVcdw Vcdw { get; set; }
        public Converter.IConverterTrackCollection TrackCollection { get; set; }
        public Converter.IConverterTrackProgressFormatter TrackProgressFormatter { get; set; }
        public BelsaTra.RSControls.UserConfirmationResult StopConversion(bool arg1) { return default; }
        public void BurnAudiobooks() { }
    }
}

namespace Converter
{
    /// <summary>The converter's track collection: it takes files, and no addition is running.</summary>
    public partial class KernelConverterTrackCollection : Converter.IConverterTrackCollection
    {
        public event System.Action FileAdditionFinished;
        public event System.Action<Converter.IConverterFileAdditionProgress, bool> FileAdditionStarted;
        public void CancelFileAddition() { }
        public void AddFiles(System.Collections.Generic.List<string> files) { }
    }

    /// <summary>The converter's video CD worker: no disc is burnt or ripped.</summary>
    public partial class KernelConverterVcdw : Converter.IConverterVcdw
    {
        public event System.Action VcdRippingEnded;
        public event System.Action VcdBurningEnded;
        public event Converter.VcdRippingStartedDelegate VcdRippingStarted;
        public event Converter.VcdBurningStartedDelegate VcdBurningStarted;
    }
}

namespace DVDRip
{
    /// <summary>The kernel's DVD ripping: plain answers.</summary>
    public partial class KernelDVDRipBusinessLogic : DVDRip.IDVDRipBusinessLogic
    {
        public void onNextStep() { }
        public object getDataModel() { return default; }
    }
}

namespace BelsaTra.Utils
{
    /// <summary>The kernel's queue of impediments (logins a site asks for): none is waiting.</summary>
    public partial class KernelImpedimentQueueDataModel : BelsaTra.Utils.IImpedimentQueueDataModel
    {
        public void Init() { }
        public object CurrentImpediment { get; }
        public void SubmitImpediment(object id) { }
        public void CancelImpediment(object id) { }
    }
}

namespace GlobalPlayer
{
    /// <summary>The player's list: starting an item is the engine's work, so nothing plays.</summary>
    public partial class PlayList
    {
        public bool playPlayableItem(GlobalPlayer.PlayableItem playableItem, bool popUpVideoWindow)
        {
            return false;
        }
    }
}

namespace TormeraComponents
{
    public partial class ItemDisplayAndPlayerBusinessLogic
    {
        /// <summary>
        /// The item display's model keeps the one current display item (its empty item when handed
        /// none); a list handed with it becomes the current display list.
        /// </summary>
        public void setCurrentDisplayItem(GlobalPlayer.PlayList playList, SolneTor.ItemDisplayData itemDisplayData)
        {
            if (playList != null)
                SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayList = playList;
            SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayItem = itemDisplayData ?? SolneTor.GlobalItemDisplayDataModel.Instance.EmptyItem;
        }
    }
}

namespace GlobalPlayer
{
    /// <summary>A playable entry is what the item display shows as its current item.</summary>
    public partial class PlayableItem : TormeraComponents.ListItemBase
    {
    }
}

namespace MediaManager.ItemDisplay
{
    public partial class MediaFileItemDisplayData : SolneTor.ItemDisplayData
    {
    }
}

namespace TVPrograms
{
    /// <summary>A programme of the TV guide.</summary>
    public partial class TVProgramItem
    {
        public string ListViewFirstLine { get; set; }

        /// <summary>The stream address of a user station.</summary>
        public string Url { get; set; }

        public ServerObject ServerObject { get; set; }

        public TVProgramItem(global::jData.broadcast.tv.ProgramListItem programitem, TormeraComponents.Program program, TormeraComponents.ProgramEpisode latestEpisode, bool arg4, object arg5, object arg6)
        {
        }

        public TVProgramItem()
        {
        }

        public object JDataListItem { get; set; }
    }
}

namespace TormeraComponents
{
    public partial class SingleItemStateSelector<T> : BelsaTra.RSControls.CommandMenuFramework.IStateSelector
    {
        /// <summary>Answers for the first related item; -1 when it gives no display data.</summary>
        public int GetStateIndex(System.Collections.Generic.List<object> relatedItems)
        {
            return System.Linq.Enumerable.FirstOrDefault(relatedItems) is SolneTor.IItemDisplayDataProvider item ? GetStateIndex(item) : -1;
        }
    }
}

namespace Dialog_API
{
    public partial class DialogAPI
    {
        /// <summary>The shop is not part of this build: no dialog opens.</summary>
        public void ShowBuyNowDialog(ManagedInterfaces.EnumTormeraFeatures feature)
        {
        }
    }
}

namespace GlobalPlayer
{
    /// <summary>The list that plays now is one of the program's play lists.</summary>
    public partial class CurrentPlayList : GlobalPlayer.PlayList
    {
    }
}

namespace SearchMusic
{
    /// <summary>A group of search results (an album, an artist): playable as a whole.</summary>
    public partial class SearchMusicGroupBase : GlobalPlayer.PlayableItem
    {
    }

    /// <summary>One search result: a playable track.</summary>
    public partial class SearchResultData : SearchMusicItemBase
    {
    }
}

namespace TormeraComponents.AutoRipContext
{
    /// <summary>The radio and wishes filter settings that the filter dialog edits.</summary>
    public partial class RadioAndWishesFilterDataModel
    {
        public bool IsCalledFromOptions { get; set; }

        public RadioAndWishesFilterDataModel(TormeraComponents.AutoRipContext.IAutoRipConfig autoRipConfig, bool isCalledFromOptions)
        {
            IsCalledFromOptions = isCalledFromOptions;
        }

        public RadioAndWishesFilterDataModel()
        {
        }
    }
}

namespace BelsaTra.Utils
{
    public partial class User32
    {
        /// <summary>No pointer position is read here: the call reports failure.</summary>
        public static bool GetCursorPos(ref BelsaTra.Utils.Win32Structures.POINT point)
        {
            return false;
        }
    }

    public partial class GUIUtils
    {
        /// <summary>The screen's device pixels per WPF unit (the main window sets it once it is shown).</summary>
        public static double sysDPI { get; set; } = 1.0;

        /// <summary>Sets an application-wide resource.</summary>
        public static void SetResource(string key, object value)
        {
            if (System.Windows.Application.Current != null)
                System.Windows.Application.Current.Resources[key] = value;
        }

        /// <summary>Fills the window's minimum and maximum track sizes; the caller may then adjust them.</summary>
        public static void WmGetMinMaxInfo_AdjustedToWorkArea(System.IntPtr hwnd, System.IntPtr lParam, System.Action<BelsaTra.Utils.Win32Structures.MINMAXINFO> adjust)
        {
            WmGetMinMaxInfo_AdjustedToWorkArea(hwnd, lParam);
            adjust?.Invoke(new BelsaTra.Utils.Win32Structures.MINMAXINFO());
        }
    }
}

namespace MOP
{
    public partial interface IMoTabBusinessLogic
    {
        /// <summary>The window's action that shows the state of a music organizer group (its device icon and text).</summary>
        void setGUIActionUpdateMOGroupInfo(System.Action<ManagedInterfaces.EGroupTabMoDeviceIcon, string> updateMOGroupInfo);

        void applyTormeraConcept(TormeraComponents.TormeraConcept concept);
    }

    public partial class KernelMoTabBusinessLogic
    {
        private readonly MOP.MoTabViewModel viewModel = new MOP.MoTabViewModel() { UIState = new MOP.MoUIStateViewModel() };
        private readonly BelsaTra.Utils.IMoConfig moConfig = new MOP.KernelMoConfig();

        private System.Action<ManagedInterfaces.EGroupTabMoDeviceIcon, string> updateMOGroupInfo;
        public void setGUIActionUpdateMOGroupInfo(System.Action<ManagedInterfaces.EGroupTabMoDeviceIcon, string> updateMOGroupInfo) { this.updateMOGroupInfo = updateMOGroupInfo; }
        public void applyTormeraConcept(TormeraComponents.TormeraConcept concept) { }
    }

    public partial class MoUIStateViewModel
    {
        public bool IsLoading { get; set; }
    }

    /// <summary>The kernel's organizer settings: kept for the session, empty at start.</summary>
    public partial class KernelMoConfig : BelsaTra.Utils.IMoConfig
    {
        private bool dontShowWillDeleteLastDuplicateMsg;
        private readonly System.Collections.Generic.Dictionary<string, string> columnsConfig = new System.Collections.Generic.Dictionary<string, string>();
        private readonly System.Collections.Generic.Dictionary<string, System.Tuple<string, bool>> sortInfo = new System.Collections.Generic.Dictionary<string, System.Tuple<string, bool>>();

        public void setDontShowWillDeleteLastDuplicateMsg(bool arg1) { dontShowWillDeleteLastDuplicateMsg = arg1; }
        public bool getDontShowWillDeleteLastDuplicateMsg() { return dontShowWillDeleteLastDuplicateMsg; }
        public void setColumnTableCtrlColumnsConfig(string cfgId, string savedInfo) { columnsConfig[cfgId] = savedInfo; }
        public string getColumnTableCtrlColumnsConfig(string cfgId) { return columnsConfig.TryGetValue(cfgId, out string savedInfo) ? savedInfo : ""; }
        public void setColumnTableCtrlSortInfo(string cfgId, string cfgName, bool sortAscending) { sortInfo[cfgId] = System.Tuple.Create(cfgName, sortAscending); }

        public void getColumnTableCtrlSortInfo(string cfgId, out string cfgName, out bool sortAscending)
        {
            sortInfo.TryGetValue(cfgId, out System.Tuple<string, bool> info);
            cfgName = info?.Item1;
            sortAscending = info?.Item2 ?? false;
        }
    }
}

namespace ManagedInterfaces
{
    public partial interface IMusicOrganizerManaged
    {
        void setTab(ManagedInterfaces.TormeraTabViews tabView);
    }
}

namespace Dialog_API
{
    public partial class DialogAPI
    {
        /// <summary>The main window's handler for the dialogs' links into a tab.</summary>
        public static System.Action<ManagedInterfaces.TormeraTabViews, object> NavigateToItemFromOtherTab { get; set; }

        /// <summary>The main window's refresh of its buy and update buttons, called when the server's dialog data change.</summary>
        public System.Action actionRefreshButtons { get; set; }

        public Dialog_API.WebCtrlDataModel mainWndFooterWebCtrlDataModel { get; } = new Dialog_API.WebCtrlDataModel();

        public Dialog_API.WebCtrlDataModel tormeraAppsTabWebCtrlDataModel { get; } = new Dialog_API.WebCtrlDataModel();

        public Dashboard.DashboardProposalsWebCtrlDataModel dashboardProposalsWebCtrlDataModel { get; } = new Dashboard.DashboardProposalsWebCtrlDataModel();

        /// <summary>No server: the buy button keeps its plain state and the program's own caption.</summary>
        public Dialog_API.BuyNowButtonData GetBuyNowButtonData()
        {
            return new Dialog_API.BuyNowButtonData();
        }

        public void WindowsShuttingDown()
        {
        }

        /// <summary>No update server: no dialog opens.</summary>
        public void ShowUpdateDialog()
        {
        }

        /// <summary>No server: a search item from a dialog gives no proposal.</summary>
        public static BelsaTra.ArtistBrowser.SearchProposalItem createSearchProposal(Dialog_API.MusicSearchItem musicSearchItem)
        {
            return null;
        }
    }
}

public partial class MediaFile
{
    /// <summary>The id of the captured item that the file was recorded from (null for other files).</summary>
    public string TormeraId { get; set; }
}

/// <summary>A media file row of the library views: a file of a device.</summary>
public partial class MediaFileVm : FileVm
{
}

namespace BelsaTra.Utils
{
    public static partial class DependencyObjectExtensions
    {
        /// <summary>True when the element lies inside the parent's visual tree.</summary>
        public static bool IsVisualChildOf(this System.Windows.DependencyObject element, System.Windows.DependencyObject parent)
        {
            for (var d = element; d != null; d = System.Windows.Media.VisualTreeHelper.GetParent(d))
            {
                if (d == parent) return true;
            }
            return false;
        }

        /// <summary>The nearest visual parent of type T that passes the predicate (any, when it is null).</summary>
        public static T FindAncestor<T>(this System.Windows.DependencyObject source, System.Func<T, bool> predicate) where T : class
        {
            return GUIUtils.FindAncestor<T>(source, predicate);
        }
    }

    public partial class UIDispatcher
    {
        /// <summary>Queues the action on the UI thread at the given priority (runs it at once when no UI runs).</summary>
        public static void BeginInvokeIfNecessary_NoLog(System.Windows.Threading.DispatcherPriority priority, System.Action action)
        {
            var dispatcher = System.Windows.Application.Current?.Dispatcher;
            if (dispatcher == null)
                action();
            else
                dispatcher.BeginInvoke(priority, action);
        }
    }

    public static partial class IEnumerableExtensions
    {
        /// <summary>True when the sequence has items and all of them are equal; value is that item.</summary>
        public static bool AllSame<T>(this System.Collections.Generic.IEnumerable<T> source, out T value)
        {
            value = default;
            bool first = true;
            foreach (T item in source)
            {
                if (first)
                {
                    value = item;
                    first = false;
                }
                else if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(value, item))
                {
                    return false;
                }
            }
            return !first;
        }
    }
}

namespace MediaManager.ItemDisplay
{
    /// <summary>The group row of items that have no group value.</summary>
    public partial class NullGroupRichItem
    {
    }
}

namespace MediaManager.Model
{
    public partial class FileBase
    {
        public object Hash { get; set; }
    }

    public partial class UserPlaylist
    {
        public string Name { get; set; }
    }
}

namespace BelsaTra.ArtistBrowser
{
    public partial class GenreItem
    {
        public bool IsSuperGenre { get; set; }

        public string GenreDisplayImageUrl { get; set; }
    }
}
