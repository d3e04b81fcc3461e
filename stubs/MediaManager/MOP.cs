// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MOP
{
    public partial class AlbumCoverInfo
    {

        public string Description { get; set; }
        public string Cover { get; set; }
    }

    public partial class AlbumCoverViewModel : System.Windows.Window
    {

        public System.Collections.ObjectModel.ObservableCollection<MOP.AlbumCoverInfo> AvailableCovers { get; } = new System.Collections.ObjectModel.ObservableCollection<MOP.AlbumCoverInfo>();

        public MOP.AlbumCoverInfo OriginalCover { get; set; }
        public MOP.AlbumCoverInfo CurrentCover { get; set; }

        public object Items { get; set; }
    }

    public partial class AlbumsViewData
    {
        public static bool HasCheckBoxes { get; set; }

        public static object Items { get; set; }
    }

    public partial class AllFilesViewData
    {
        public static bool HasCheckBoxes { get; set; }

        public static object Items { get; set; }
    }

    public partial class ArtistsViewData
    {
        public static bool HasCheckBoxes { get; set; }

        public static object Items { get; set; }
    }

    public partial class AvailableCovers
    {
        public static void Add(MOP.CoverInfo c)
        {
        }
    }

    public partial class CoverInfo
    {

        public string Description { get; set; }
        public string Cover { get; set; }
    }

    public partial class CoversViewModel : System.Windows.Window
    {
        public MOP.CoverInfo CurrentCover { get; set; }
    }

    public partial class CurrentPlaylistDataModel
    {

        public bool HasCheckBoxes { get; set; }

        public string CurrentPlaylistName { get; set; }

        public string EmptyListText { get; set; }

        public MOP.UIState UIState { get; set; } = new MOP.UIState();

        public bool IsShowFilterbar { get; set; }

        public MOP.PlaylistSort CurrentSort { get; set; }

        public bool IsRichView { get; set; }

        public MOP.EditableItemInfo EditableItem { get; set; }

        public bool IsRemoveFromPlaylistEnabled { get; set; }
        public MOP.MopCommonFilters MopCommonFilters { get; set; } = new MOP.MopCommonFilters();

        public bool IsCombineDuplicatesEnabled { get; set; }

        public object CurrentPlaylistType { get; set; }

        public MOP.MoDeviceViewModel SecondDevice { get; set; }

        public bool PlaylistViewCtrl_IsAutomaticEnabled { get; set; }

        public bool PlaylistViewCtrl_IsAutomaticOn { get; set; }

        public MOP.DropTypes DropType { get; set; }

        public object MiniPlayerGUIList { get; set; }

        /// <summary>The items of the playlist shown, group headers among them.</summary>
        public System.Collections.ObjectModel.ObservableCollection<MOP.MiniPlayerBaseItem> ItemsList { get; } = new System.Collections.ObjectModel.ObservableCollection<MOP.MiniPlayerBaseItem>();
    }

    public partial class DeviceConfigDataModel
    {

        public ManagedInterfaces.DeviceConfigItemList ExportOnlyDevices { get; set; }

        public ManagedInterfaces.DeviceConfigItemList NewDevices { get; set; }

        public ManagedInterfaces.DeviceConfigItemList ConfiguredDevices { get; set; }

        public ManagedInterfaces.DeviceConfigItemList CurrentDeviceActions { get; set; }

        public MOP.DeviceConfigItem CurrentDevice { get; set; }

        public bool IsEmpty { get; set; }

        public string EmptyText { get; set; }

        public void NotifyAll()
        {
        }

        public bool IsFirstDevice { get; set; }
        public void reset()
        {
        }
    }

    public partial class DeviceConfigItem
    {

        public bool IsCurrent { get; set; }

        public bool IsEnabled { get; set; }

        public int IconIndex { get; set; }

        public string Description { get; set; }

        public string Name { get; set; }

        public bool IsMouseOver { get; set; }
        public enum EDeviceType
        {
        ExportOnlyItem,
        ImportExportItem,
        EmptyItem,
        }

        public object CurrentDeviceType { get; set; }
    }

    public enum DropTypes
    {
        Copy,
        Move,
        AllowBetweenAndInside,
        AllowInside,
    }

    public partial class DuplicateFilesViewData
    {
        public static bool HasCheckBoxes { get; set; }
    }

    public enum EActionFrom
    {
        eDragDrop,
        User,
        PlaylistControl,
        EAF_UNDEFINED,
        MajorLibrary,
        EFromUser,
    }

    public enum EAnywhereStatus
    {
        Connected,
        WaitForRipping,
        RippingCurrently,
        RecordingCurrently,
        Idle,
    }

    public enum EContextMenuInfoSource
    {

        TAG_PANEL_SELECTION,

        CONTEXT_MENU_INFO,
        CUVTreeNode,
    }

    public enum EContextMenuItem
    {
        CreateM4bLstAac,
        CreateM4bLst,
        CreateM4bAac,
        CreateOpus,
        CreateM4bMp3,
        CreateMp3,
        CreateAac,
        ExportToMusic,
        ExportToMAE,
        ExportToITunes,
        ExportToVLC,
        ExportToWMP,
        ExportToFolder,
        ExportToRingHero,
        UNIFY_GENRE,
        APPEND_TO_PLAYLIST,
    }

    public enum EImportExport
    {
        Both,
        eExportToDevice1,
        eExportToDevice2,
        ImportTwo,
        ImportOne,
        Export,
        Lerusa,
        Clz,
    }

    public partial class Files
    {
        public static void Add(string arg1)
        {
        }

        public int Count { get; set; }
    }

    public partial class Filters
    {

        public static bool CleanDuplicatesShowReviewedFiles { get; set; }

        public static bool CleanDuplicatesShowAllDuplicates { get; set; }

        public static MOP.MopCommonFiltersViewModel MopCommonFilters { get; set; }

        public static string FilterText { get; set; }
        public static bool ShowTormeraOnlyOption { get; set; }

        public bool IsHideDuplicatesAllowed { get; set; }
    }

    public partial class ForeignFilesViewData
    {
        public static bool HasCheckBoxes { get; set; }

        public static object Items { get; set; }
    }

    public partial class GenresViewData
    {
        public static bool HasCheckBoxes { get; set; }

        public static object Items { get; set; }
    }

    public partial interface IMiniPlayerBusinessLogic : MOP.IMopBusinessLogic
    {

        void onDuplicatesRecordingDateOption(MOP.CurrentPlaylistDataModel context, BelsaTra.Utils.DuplicatesRecodingDate arg2);

        void onSortPlaylist(MOP.CurrentPlaylistDataModel context, MOP.PlaylistSort arg2);

        void onTabPlaylistsActivated(bool active);

        void onSetFocusToTabPlaylistPlaylistControl();

        bool initEditableDataModel(MOP.CurrentPlaylistDataModel currentPlaylistDataModel, MOP.MiniPlayerBaseItem arg2, System.Collections.Generic.List<MOP.MiniPlayerItem> listTrackItem);

        void onRenamePlaylist(MOP.PlaylistItem editedPlaylistItem, bool arg2);

        void onHideDuplicatesChanged();

        void onSearchLinksDropOnPlaylist(MOP.CurrentPlaylistDataModel currentPlaylistDataModel, byte[] memdata, int index, bool isMoveInside);

        void onFilesDropOnPlaylist(MOP.CurrentPlaylistDataModel currentPlaylistDataModel, string[] paths, int index, bool isMoveInside);

        string[] getDraggedMOPFilesFromPlaylist(MOP.CurrentPlaylistDataModel currentPlaylistDataModel, object arg2);

        string[] getDraggedRealFilesFromPlaylist(MOP.CurrentPlaylistDataModel currentPlaylistDataModel, object arg2);

        void openPlaylistView();

        MOP.MiniPlayerDataModel getDataModel();

        void onFilterTextChangedForPlaylist(MOP.CurrentPlaylistDataModel currentPlaylistDataModel, string newText);
        void setMPFilter(string plf);

        void onDeletePlaylists(object playlistTabSelectedPlaylists);

        void onSelectedPlaylistChangedInPlaylistsTab(object l);

        void onPlaylistKeyAction(object toggleInplaceEdit, MOP.CurrentPlaylistDataModel currentPlaylistDataModel);

        System.IntPtr getViewPtr(MOP.CurrentPlaylistDataModel miniplayerPlaylist);

        void onButtonClicked(MOP.CurrentPlaylistDataModel currentPlaylistDataModel, object richView);
    }

    public partial interface IMoTabBusinessLogic : MOP.IMopBusinessLogic, GlobalPlayer.ICustomLivePlayer
    {

        void endCleanDuplicatesMode();

        void onDisplayOptionsChanged();

        void showDevices(MOP.ShowDevices device);

        void setTwitterMode(bool arg1);

        void setFileViewsType(MOP.ViewDisplayType displayType);

        string[] getDraggedMOPFiles(MOP.MoView viewType);

        string[] getDraggedRealFiles(MOP.MoView viewType);

        object getCurrentGlobalPlayerPlaylist();

        MOP.MoTabViewModel getViewModel();

        System.IntPtr getViewPtr(MOP.MoView viewType);

        void setGlobalPlayerPlayList(MOP.MoView viewType, MOP.ViewDisplayType displayType, GlobalPlayer.PlayList playListImpl);

        void setViewGui(MOP.MoView viewType, System.Windows.Controls.ItemsControl arg2, MOP.ViewDisplayType displayType);

        BelsaTra.Utils.IMoConfig getMoConfig();

        void onViewGotFocus(MOP.MoView viewType);
        void onViewSelectedItemChanged(MOP.MoView viewType);

        void onButtonClicked(object exportToDevice, MOP.EActionFrom from);

        int compareItems(object item1, object item2, MOP.MoColumn sortColumn, int arg4);

        void inplaceSaveTags(object itemVM, object arg2);

        bool initEditableDataModel(object itemVM);

        void onDropFilesOnView(MOP.MoView viewType, string[] dropItems, object targetItem, MOP.EActionFrom from);

        void onViewItemCheckChanged(object item);
    }

    public partial interface IMopBusinessLogic
    {

        bool updateDeviceConfigData(MOP.DeviceConfigDataModel deviceConfigDataModel);

        void showImportExportDetails();

        void cancelImportExport();

        void onCancelProgressOp();
        System.Collections.Generic.List<MOP.UVItemViewModel> getRelatedItems(System.IntPtr ptr, System.Collections.Generic.List<MOP.UVItemViewModel> items);

        void onDeviceSelected(bool isFirstDevice, MOP.DeviceConfigItem deviceConfigItem);

        void autotagMovie(object item);

        BelsaTra.RSControls.CommandMenuFramework.ContextMenuInfo getContextMenuItems(System.IntPtr viewPtr, BelsaTra.RSControls.CommandMenuFramework.MenuItemListViewModel menuItems, BelsaTra.Utils.MoFunctionsLocation location, object cUVTreeNode, object arg5);
    }

    public partial interface IPlaylistsGUIList
    {
        void SelectItem(object item);
    }

    public partial interface IRichPanelItem
    {

        bool displayOnTwoLines();

        bool isImageItem();

        bool isNormalItem();

        bool isHeaderItem();
    }

    public partial class ImportExport
    {
        public static MOP.EImportExport ImportExportEnabled { get; set; }

        public MOP.EImportExport ImportExportEnabledDragDrop { get; set; }
    }

    public enum ItemActions
    {
        NotTagged,
        WriteToAudio,
    }

    public enum ItemDisplayType
    {
        ArtistsAlbumTitle,
        SMALL,
        LARGE,
    }

    public enum ItemTextColorType
    {
        Red,
        Green,
        Blue,
        lightgray,
        normal,
        green,
    }

    public partial class ItemsList
    {
        public static void Add(MOP.MiniPlayerBaseItem item)
        {
        }
    }

    public partial class MaeCategoriesViewData
    {
        public static bool HasCheckBoxes { get; set; }

        public static object Items { get; set; }
    }

    public partial class MiniPlayerBaseItem : MOP.UVItemViewModel
    {
        public string ItemText { get; set; }

        public ItemTypes Type { get; set; }
    }

    public enum MiniPlayerButtons
    {

        ExportPlaylist,

        ImportPlaylist,

        ClonePlaylist,

        CreatePlaylistFromPlayingList,

        NewPlaylist,

        ToggleRichView,

        FilterByArtist,

        DELETE,
        RichView,
    }

    public partial class MiniPlayerDataModel
    {

        public MOP.TabPlaylistDataModel tabPlaylistDataModel { get; set; }

        public MOP.MiniplayerPlaylistDataModel miniplayerPlaylistDataModel { get; set; }

        public bool SecondDeviceSelected { get; set; }

        public int PlaylistViewCtrl_NewTracksCount { get; set; }

        public MOP.MoCopyProgressViewModel copyProgressViewModel { get; set; }

        public MOP.MoProgressViewModel progressViewModel { get; set; }

        public MOP.CurrentPlaylistDataModel TabPlaylist { get; set; } = new MOP.CurrentPlaylistDataModel();

        public MOP.Playlists Playlists { get; set; } = new MOP.Playlists();
        public MOP.CurrentPlaylistDataModel MiniplayerPlaylist { get; set; } = new MOP.CurrentPlaylistDataModel();
    }

    public partial class MiniPlayerItem
    {

        public MOP.ItemTextColorType TextColorType { get; set; }

        public bool IsPlaying { get; set; }

        public MOP.ItemInfo ItemInfo { get; set; }

        public MOP.QualityTypes Quality { get; set; }

        public string ItemText { get; set; }

        public ItemTypes Type { get; set; }
        public bool IsTwoLines { get; set; }
    }

    public partial class MiniplayerPlaylist
    {

        public static MOP.MoDeviceViewModel SecondDevice { get; set; }

        public static bool PlaylistViewCtrl_IsAutomaticEnabled { get; set; }

        public static bool PlaylistViewCtrl_IsAutomaticOn { get; set; }

        public static string CurrentPlaylistName { get; set; }
        public static string EmptyListText { get; set; }
    }

    public partial class MoArtistDataProvider
    {
        public static MOP.MoArtistDataProvider Instance { get; set; } = new MOP.MoArtistDataProvider();

        public MOP.GetOwnTopArtists getOwnTopArtists(System.Collections.Generic.List<string> artists, int arg2)
        {
            return new MOP.GetOwnTopArtists();
        }
    }

    public partial class MoAskDeleteFilesDialogViewModel : System.Windows.Window
    {

        public string BtnDeleteText { get; set; }

        public MOP.Playlists Playlists { get; set; }

        public string PlaylistsHeader { get; set; }

        public MOP.SearchResults SearchResults { get; set; }

        public string SearchResultsHeader { get; set; }

        public MOP.Files Files { get; set; }

        public string FilesHeader { get; set; }
        public string MainInstruction { get; set; }

        public object HasSearchResults { get; set; }

        public object WillDeleteSearchResults { get; set; }

        public object HasFiles { get; set; }

        public object WillDeleteFiles { get; set; }
    }

    public enum MoColumn
    {
        Location2,
        Format,
        Format2,
        Audible,
        DevicesPlayed,
        DevicesAddedOn,
        DevicesListenedCount,
        DevicesListenedTime,
        TimeToPlay,
        TimeToLongPlay,
        TimeToHeavyPlay,
        LongPlayed,
        ListenedTime,
        UserLocation5,
        UserLocation4,
        UserLocation3,
        UserLocation2,
        SeasonsCnt,
        EpisodesCnt,
        DiskNo,
        FolderName,
        FileName,
        Language,
        Rating,
        TrackNo,
        AddedOn,
        LastPlayed,
        Plays,
        Episode,
        Season,
        AlbumNo,
        DuplicateFile,
        Album_Artist,
        TvNetworkName,
        TvEpisodeNumber,
        TvSeasonNumber,
        TvShow,
        MovieStudio,
        MovieWriters,
        MovieProducers,
        MovieDirectors,
        MovieActors,
        Reviewed,
        Visible,
        Source,
        File,
        Folder,
        Size,
        Bitrate,
        Resolution,
        Time,
        QualityScore,
        Quality,
        SongDuration,
        Genre,
        DiskNb,
        DiskTime,
        Album,
        AlbumArtist,
        Artist,
        TitleSuffix,
        TitlePure,
        Duplicates,
        SearchForTags,
        Title,
        MaeType,
        MoTabType,
    }

    public partial class MoCopyOpProgressViewModel
    {

        public bool IsVisible { get; set; }

        public string Text { get; set; }

        public int Max { get; set; }
        public int Pos { get; set; }
    }

    public partial class MoCopyProgressViewModel
    {

        public MOP.ExportProgress ExportProgress { get; set; }

        public MOP.ImportProgress ImportProgress { get; set; }

        public string StatusText { get; set; }

        public bool IsStatusTextVisible { get; set; }

        public bool IsDetailsButtonVisible { get; set; }

        public bool IsCancelButtonClose { get; set; }

        public string HeaderText { get; set; }

        public bool IsHeaderTextVisible { get; set; }

        public bool IsVisibleInMp { get; set; }
        public bool IsVisibleInMo { get; set; }
    }

    public partial class MoDeviceViewModel
    {

        public int NeededSpacePercent { get; set; }

        public int UsedSpacePercent { get; set; }

        public bool HasEnoughSpace { get; set; }

        public string FillStateControlTooltip { get; set; }

        public bool IsFillStateControlVisible { get; set; }

        public int IconIndex { get; set; }

        public string TypeDescription { get; set; }

        public string Text { get; set; }

        public MoDeviceViewModel(bool isFirstDevice)
        {
        }
        public MoDeviceViewModel()
        {
        }

        public void updateDeviceMode(bool arg1, bool arg2)
        {
        }
    }

    public partial class MoDuplicatesDialogViewModel : System.Windows.Window
    {

        public bool IsSingleFileSelected { get; set; }

        public bool IsToggleDeletedEnabled { get; set; }

        public int getMarkedToBeDeletedItemsCount()
        {
            return default;
        }

        public bool areAllItemsDeleted()
        {
            return default;
        }

        public bool existVisibleItem()
        {
            return default;
        }

        public MOP.DuplicateFilesViewData DuplicateFilesViewData { get; set; } = new MOP.DuplicateFilesViewData();

        public bool AreAllSelectedFilesDeleted { get; set; }

        public bool AreAllSelectedFilesReviewed { get; set; }

        public bool AreAllSelectedFilesVisible { get; set; }

        public object ItemCutWithNewPath { get; set; }
        public void reset()
        {
        }

        public object IsCutEnabled { get; set; }

        public bool existMoreAlbumArtists()
        {
            return default;
        }

        public bool existMoreAlbums()
        {
            return default;
        }

        public bool existMoreGenres()
        {
            return default;
        }
    }

    public partial class MoProgressViewModel : System.Windows.UIElement
    {

        public string SubOpText { get; set; }

        public string OpText { get; set; }

        public int Max { get; set; }
        public int Pos { get; set; }
    }

    public enum MoTab
    {
        Store,
        MOVIES,
        FilesList,
        ArtistBrowser,
        Online,
        DIRS,
        VIDEO,
        MUSIC,
        Tab_Files,
        Tab_MoviesAndEntertainment,
        Tab_Music,
    }

    public enum MoTabButtons
    {
        ExportToDevice,
    }

    public partial class MoTabViewModel
    {

        public event System.EventHandler<System.ComponentModel.PropertyChangedEventArgs> PropertyChanged;

        public MOP.MoCopyProgressViewModel CopyProgress { get; set; }

        public int CheckedCount { get; set; }

        public string InfoFilesStatus { get; set; }

        public MOP.MoCopyProgressViewModel copyProgressViewModel { get; set; }

        public MOP.MoProgressViewModel progressViewModel { get; set; }

        public MOP.MoDeviceViewModel secondDeviceViewModel { get; set; }

        public MOP.MoDeviceViewModel firstDeviceViewModel { get; set; }
        public MOP.MoUIStateViewModel UIState { get; set; }

        public object FirstDevice { get; set; }

        public object SecondDevice { get; set; }

        public MOP.UVListViewModel GenresViewData { get; set; } = new MOP.UVListViewModel();
        public MOP.UVListViewModel MaeCategoriesViewData { get; set; } = new MOP.UVListViewModel();
        public MOP.UVListViewModel ArtistsViewData { get; set; } = new MOP.UVListViewModel();
        public MOP.UVListViewModel AlbumsViewData { get; set; } = new MOP.UVListViewModel();
        public MOP.UVListViewModel RootDirsViewData { get; set; } = new MOP.UVListViewModel();
        public MOP.UVTreeViewModel SubDirsViewData { get; set; } = new MOP.UVTreeViewModel();
        public MOP.UVListViewModel OwnFilesViewData { get; set; } = new MOP.UVListViewModel();
        public MOP.UVListViewModel ForeignFilesViewData { get; set; } = new MOP.UVListViewModel();
        public MOP.UVListViewModel AllFilesViewData { get; set; } = new MOP.UVListViewModel();
    }

    public partial class MoTormeraConceptUtils
    {

        public static void setConcept(MOP.UVItemViewModel item)
        {
        }
        public static void resetConcept()
        {
        }
    }

    public partial class MoUIStateViewModel
    {

        public bool isValidFileViewsTwitterMode()
        {
            return default;
        }

        /// <summary>Every file view may be chosen: the stand-in knows no tab that forbids one.</summary>
        public bool isValidFileViewsMode(MOP.ViewDisplayType displayType)
        {
            return true;
        }

        public bool ShowAlbumImages { get; set; }

        public bool ShowArtistImages { get; set; }

        public bool ShowGenreImages { get; set; }

        public bool HorizontalLayout { get; set; }

        public bool ShowAlbumsImages { get; set; }

        public bool ShowAlbumsView { get; set; } = true;

        public bool ShowArtistsImages { get; set; }

        public bool ShowArtistsView { get; set; } = true;

        public bool ShowGenresImages { get; set; }
        public bool ShowGenresView { get; set; } = true;

        public bool IsCleaningDuplicatesMode { get; set; }

        public bool ShowFilterBar { get; set; }

        public bool IsDevicesTabVisible { get; set; }

        public MOP.EAnywhereStatus AnywhereStatus { get; set; }

        public bool IsAnywhereFeatureEnabled { get; set; }

        public bool ShowForeignFileList { get; set; }

        public bool ShowOwnFileList { get; set; }

        private MOP.MoTab moTab;

        /// <summary>The organizer tab shown; a change also tells the panels that the views shown changed.</summary>
        public MOP.MoTab MoTab { get => moTab; set => SetAndNotify(ref moTab, value, nameof(MoTab), "ViewsVisibility"); }

        public bool IsVisibleFirstDevice { get; set; }
    }

    public enum MoView
    {
        VIEW_CHECKED_FILES,
        AllFiles,
        ForeignFiles,
        SubDirs,
        RootDirs,
        MacInNewCat,
        OwnFiles,
        Details,
        FilesList,
        MPList,
        FileList,
        Structure,
        CardList,
        Output,
        ProcessingList,
        Other,
        Lerusa,
        Clz,
        DuplicatesList,
        REVIEW_ITEM_PROPERTIES,
        REVIEW_CURRENT_LIST,
        ITEM_PROPERTIES,
        TIP_OF_THE_DAY_LIST,
        DUPLICATES_LIST,
        AUDIO_VIDEO_LIST,
        PLAYLIST_LEFT,
        RICH_LIST,
        LIST,
        View_MoviesDetails,
        View_AlbumsDetails,
        View_ArtistsDetails,
        View_Movies,
        View_Samples,
        View_Albums,
        View_Artists,
        Video,
        Categories,
        Artists,
        Genres,
        Folder,
        Duplicates,
        Tags,
        Audio,
        Albums,
        MoMusicStoreNews,
        MoMusicStoreSales,
        MoMusicStore,
        MoMp,
        MoStatus,
        MoSettings,
        MoSeedsLink,
        MoMyMusic,
    }

    public partial class MoViewOptionsViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        public static MOP.MoViewOptionsViewModel Instance { get; set; } = new MOP.MoViewOptionsViewModel();

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private MOP.ItemDisplayType artistsDisplayType;

        /// <summary>How artists are shown; small artist images are its SMALL value, so both are notified.</summary>
        public MOP.ItemDisplayType ArtistsDisplayType
        {
            get => artistsDisplayType;
            set
            {
                artistsDisplayType = value;
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(ArtistsDisplayType)));
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(ShowArtistsSmallImages)));
            }
        }

        public bool ShowArtistsSmallImages
        {
            get => ArtistsDisplayType == MOP.ItemDisplayType.SMALL;
            set => ArtistsDisplayType = value ? MOP.ItemDisplayType.SMALL : MOP.ItemDisplayType.LARGE;
        }

        public bool HorizontalLayout { get; set; }
    }

    public partial class MopCommonFiltersViewModel
    {

        public bool HideDuplicates { get; set; }
        public MOP.Filters Filters { get; set; }
    }

    public partial class OwnFilesViewData
    {
        public static bool HasCheckBoxes { get; set; }

        public static object Items { get; set; }
    }

    public partial class PlaylistItem
    {

        public MOP.EditedPlaylistName EditedPlaylistName { get; set; }
        public bool IsPlaylistNameEditable { get; set; }

        public MOP.EditedPlaylistName PlaylistName { get; set; }

        public BelsaTra.RSControls.PlaylistItemTypes PlaylistItemType { get; set; }
    }

    public enum PlaylistSort
    {
        TrackNumber,
        Source,
        Title,
        UserDefined,
        HistoryTimeStamp,
        DiskNumber,
        PLSort_SourceGroup_Track,
        PLSort_ArtistAlbumGroup_Track,
        PLSort_ArtistGroup_Track,
        PLSort_RecordingDateDesc,
        PLSort_RecordingDateAsc,
        PLSort_Artist_AZ,
        PLSort_TitleAsc,
        PLSort_UserDefinedOrder,
        Artist,
        AlbumTrack,
        Quality_Reverse,
        Quality,
        Year,
        Playlist,
        Genre,
        Album,
    }

    /// <summary>The playlists of the mini player and the playlists tab (the kernel fills them; none here).</summary>
    public partial class Playlists : System.Collections.ObjectModel.ObservableCollection<MOP.PlaylistItem>
    {
        public static void Add(string arg1)
        {
        }

        public System.Collections.Generic.List<MOP.PlaylistItem> PlaylistTabSelectedPlaylists { get; set; }

        public bool IgnoreSelectionChanged { get; set; }

        public BelsaTra.RSControls.UserControlEx PlaylistsTabPLGUIList { get; set; }

        public MOP.PlaylistItem MiniplayerSelectedPlaylist { get; set; }

        public BelsaTra.RSControls.UserControlEx PlaylistsMiniplayerGUIList { get; set; }

        public bool selectedPlaylistCanBeDragged { get; set; }
    }

    public enum QualityTypes
    {
        high,
        avghigh,
        low,
        super,
        IQ_New,
    }

    public partial class RootDirsViewData
    {
        public static bool HasCheckBoxes { get; set; }

        public static object Items { get; set; }
    }

    public partial class SearchResults
    {
        public static void Add(string arg1)
        {
        }

        public int Count { get; set; }
    }

    public partial class SelectedItems
    {
        private readonly System.Collections.Generic.List<MOP.UVItemViewModel> items = new System.Collections.Generic.List<MOP.UVItemViewModel>();

        public void Add(MOP.UVItemViewModel item)
        {
            items.Add(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        public object this[int arg1]
        {
            get { return items[arg1]; }
            set { items[arg1] = (MOP.UVItemViewModel)value; }
        }
        public int Count => items.Count;
    }

    public enum ShowDevices
    {
        SecondDevice,
        Both,
        FirstDevice,
        ShowWithoutUpdates,
    }

    public partial class SubDirsViewData
    {

        public static bool HasCheckBoxes { get; set; }
        public static System.Windows.Controls.ItemCollection Items { get; set; }
    }

    public partial class UIState
    {

        public static bool ShowFilterBar { get; set; }

        public static bool IsDevicesTabVisible { get; set; }

        public static bool IsAnywhereFeatureEnabled { get; set; }

        public static bool ShowForeignFileList { get; set; }
        public static bool ShowOwnFileList { get; set; }

        public bool HorizontalLayout { get; set; }

        public event System.EventHandler<System.ComponentModel.PropertyChangedEventArgs> PropertyChanged;

        public MOP.MoTab MoTab { get; set; }
    }

    public partial class UVItemListViewModel : System.Collections.ObjectModel.ObservableCollection<MOP.UVItemViewModel>
    {
        public void update()
        {
        }

        public void Insert(int arg1, object textItem)
        {
        }

        public void add(object newItem)
        {
        }

        public bool IsInplaceEditMode { get; set; }

        public MOP.UVItemViewModel findNextItemStartingWithStr(MOP.UVItemViewModel arg1, string keyStr)
        {
            return default;
        }

        public void Add(object item)
        {
        }
    }

    public enum UVItemType
    {
        ImBall,
        ARTIST_UID,
        PACKAGE_UID,
        GENRE,
        CATEGORY,
        NONE,
    }

    public partial class UVItemViewModel
    {

        public bool IsAllItem { get; set; }
        public bool IsNormalItem { get; set; }

        public bool IsAlbum { get; set; }

        public bool IsAllOrOtherItem { get; set; }

        public MOP.UVItemType UVType { get; set; }

        public bool IsImageItem { get; set; }

        public bool IsHeaderItem { get; set; }

        public MOP.UVItemViewModel.ItemTemplateType ItemTemplate { get; set; }

        public bool IsDuplicateDeleted { get; set; }

        public bool IsReviewed { get; set; }

        public bool IsDuplicateVisible { get; set; }

        public bool IsArtistType { get; set; }

        public string StreamUID { get; set; }

        public object StationWebSite { get; set; }
    }

    public partial class UVListViewModel
    {

        public bool HasInfoColumn { get; set; }

        public bool HasHeaderItemsIcons { get; set; }

        public bool HasNormalItemsIcons { get; set; }

        public UVListViewModel(MOP.MoView viewType, MOP.MoUIStateViewModel arg2)
        {
        }

        public UVListViewModel()
        {
        }

        public MOP.UVItemListViewModel ImageItems { get; set; }

        public bool HasCheckBoxes { get; set; }

        public MOP.RichItems RichItems { get; set; } = new MOP.RichItems();

        public MOP.SelectedItems SelectedItems { get; set; } = new MOP.SelectedItems();
        public MOP.UVItemListViewModel Items { get; set; } = new MOP.UVItemListViewModel();

        public MOP.ItemDisplayType ItemDisplayType { get; set; }

        /// <summary>Starts with the list of items with their text (MoListWithCoversUserCtrl shows it).</summary>
        public MOP.ViewDisplayType DisplayType { get; set; } = MOP.ViewDisplayType.IMAGE_AND_TEXT;

        public MOP.MoView ViewType { get; set; }
    }

    public partial class UVTreeViewModel
    {

        public bool HasExpanders { get; set; }

        public bool HasCheckBoxes { get; set; }

        public UVTreeViewModel(MOP.MoView viewType, MOP.MoUIStateViewModel arg2)
        {
        }

        public UVTreeViewModel()
        {
        }
        public MOP.UVItemViewModel SelectedItem { get; set; }

        public System.Collections.Generic.List<int> getItemPath(object item)
        {
            return default;
        }
    }

    public enum ViewDisplayType
    {
        ColumnTableViewDisplay,
        RichTableViewDisplay,
        SimpleTableViewDisplay,
        ThumbnailsViewDisplay,
        VDT_TREE_CTRL,
        RICH_LIST,
        IMAGE_ONLY,
        IMAGE_AND_TEXT,
        Main,
        SimpleList,
        RichList,
        Complex,
    }

    public partial class ViewOptions
    {

        public static bool SelectAndCheckMode { get; set; }

        public static bool ShowGenresImages { get; set; }

        public static bool ShowAlbumsImages { get; set; }

        public static bool GroupViewsContent { get; set; }
        public static bool ShowGenresView { get; set; }

        public static MOP.ItemDisplayType ArtistsDisplayType { get; set; }
    }

    public enum WishedItemState
    {
        WasBestButNotTheFirst,
        WasTheBest,
        WereSourceItemAndRecording,
        WishedButWishlistModeOff,
        WishedButAlreadyInLibrary,
        WishedButUnformedProductionNotes,
        WishedButIdleProductionMode,
        WishedButOtherLoadingProblem,
        WishedButSourceItemQueueFull,
        WishedButQueueFull,
        WishedButLostConnection,
        EnqueueButNoUsed,
        WasWishedButFaded,
        WasWished,
    }

    public partial class CurrentCover
    {
        public object Cover { get; set; }
    }

    public partial class EditedPlaylistName
    {
        public int Length { get; set; }
    }

    public partial class ExportProgress
    {

        public bool IsVisible { get; set; }

        public string Text { get; set; }

        public int Pos { get; set; }
        public int Max { get; set; }
    }

    public partial class GetDataModel
    {

        public MOP.CurrentPlaylistDataModel MiniplayerPlaylist { get; set; }
        public MOP.CurrentPlaylistDataModel TabPlaylist { get; set; }
    }

    public partial class GetRelatedItems
    {
    }

    public partial class ImportProgress
    {

        public bool IsVisible { get; set; }

        public string Text { get; set; }

        public int Pos { get; set; }
        public int Max { get; set; }
    }

    public partial class ItemInfo
    {
        public string SongDuration { get; set; }
    }

    public partial class MopCommonFilters
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }

    public partial class OriginalCover
    {
        public object Cover { get; set; }
    }

    public partial class RichItems : MOP.UVItemListViewModel
    {
    }


    public partial class EditableItemInfo
    {
        public MOP.OrigMiniPlayerBaseItem OrigMiniPlayerBaseItem { get; set; }
    }

    public partial class GetOwnTopArtists : System.Collections.Generic.List<MOP.OwnTopArtist>
    {
    }

    /// <summary>One of the user's own most played artists.</summary>
    public partial class OwnTopArtist
    {
        public string ArtistName { get; set; }
    }

    public partial class MiniplayerPlaylistDataModel
    {
        public string StatusText { get; set; }
    }

    public partial class TabPlaylistDataModel
    {
        public string StatusText { get; set; }
    }


    public partial class OrigMiniPlayerBaseItem
    {
        public bool IsEditItemMode { get; set; }
    }


    public partial class MiniPlayerBusinessLogic
    {
        public MOP.GetDataModel getDataModel()
        {
            return default;
        }
    }

}
