// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace SearchMusic
{
    public partial class ArtistDataForTrackSearch
    {
        public string Artist { get; set; }
    }

    public partial class ExportPlaylistDataModel
    {

        public SearchMusic.TracksAndSearchResults TracksAndSearchResults { get; set; } = new SearchMusic.TracksAndSearchResults();

        public object Name { get; set; }
        public SearchMusic.SearchPluginInfo SelectedPlugin { get; set; }

        public bool IsCreatingPlaylist { get; set; }
    }

    public partial interface IAlbum
    {

        int Year { get; set; }
        string Album { get; set; }
    }

    public partial interface IGUISearchStarter
    {

        void startSearchForArtistOrTrack(string artist, string trackTitle);
    }

    public partial class ListView_AlbumBase
    {

        public bool isImageItem()
        {
            return default;
        }
        public object AlbumCover { get; set; }
    }

    public partial class OverviewBusinessLogic_SearchTab : BelsaTra.Utils.OverviewBusinessLogic
    {
        public void SearchForChildrenOfTrack(BelsaTra.Utils.OverviewTrackItem_SearchTab oiSearch)
        {
        }
    }

    public partial class SearchAlbumData
    {
        public string ArtistUID { get; set; }
    }

    public partial class SearchArtistGUIData
    {

        public global::jData.media.Artist getArtistData()
        {
            return default;
        }
        public string SearchArtistName { get; set; }
    }

    public partial class SearchHistoryItem_TopSongs
    {

        public object SelectedCompilationUid { get; set; }
        public BelsaTra.Utils.RecentnessOptionMenuItem RecentnessOption { get; set; }
    }

    public partial class SearchMusicBusinessLogic
    {

        public void setInMusicUniverseWindow(bool arg1)
        {
        }

        public SearchMusic.PluginsStore PluginsStore { get; set; } = new SearchMusic.PluginsStore();

        private System.Action pluginsInitializedAction;

        public void setGUIActions(System.Action pluginsInitializedAction)
        {
            this.pluginsInitializedAction = pluginsInitializedAction;
        }

        public void StopSearch(bool arg1)
        {
        }

        public void SavePluginConfig(uint pluginId)
        {
        }

        public bool IsPluginBySourceKeyExists(string sourceKeyWithoutType, bool ignoreFunctionality, ManagedInterfaces.EnumPluginFunctionality functionality)
        {
            return default;
        }

        public bool IsPluginByNameExists(string pluginName, bool ignoreFunctionality, ManagedInterfaces.EnumPluginFunctionality functionality)
        {
            return default;
        }

        public System.Collections.Generic.List<ManagedInterfaces.IMoPluginManaged> GetAllMoPluginsList()
        {
            return default;
        }

        public System.Collections.Generic.List<ManagedInterfaces.ILocalPlayerPluginManaged> GetLocalPluginsList()
        {
            return default;
        }

        public System.Collections.Generic.List<ManagedInterfaces.IPluginManaged> GetAllPluginsList()
        {
            return default;
        }

        public void ForceAutoplay(bool isNeedToBePlayed)
        {
        }

        public void applyMainItemSelectionInCurrentTab()
        {
        }

        public void setItemWishedState(Wishlist.IWishableItem arg1, bool arg2)
        {
        }

        public void updateItemWishedState(Wishlist.IWishableItem arg1)
        {
        }

        public void startDrag(System.Collections.Generic.IList<SearchMusic.SearchResultData> draggableSearchResults)
        {
        }

        public void patchAlbumInformation(System.Collections.Generic.IList<SearchMusic.SearchResultData> draggableSearchResults)
        {
        }

        public void startSearchForCurrentProposal(bool arg1)
        {
        }

        public void setDoNotStartAutoplay()
        {
        }

        public void applyHistoryItemInTopArtists(BelsaTra.ArtistBrowser.SearchHistoryItem_TopArtists arg1)
        {
        }

        public void LoadSearchResultExtraInfoAndPreview(SearchMusic.SearchResultData sr)
        {
        }

        public void updateRecentnessOption(BelsaTra.Utils.RecentnessOptionMenuItem item, bool arg2)
        {
        }

        private System.Action autoplayAction;

        public void SetActionForAutoplay(System.Action setFocusOnAlbumsAndPlayFirstAvailableItem)
        {
            autoplayAction = setFocusOnAlbumsAndPlayFirstAvailableItem;
        }

        public System.Action actionResetGuiOnStartSearch { get; set; }

        public void refreshCurrentAlbumTracks()
        {
        }

        public void searchNewProposal(BelsaTra.ArtistBrowser.ArtistProposal artistProposal, object arg2, bool arg3)
        {
        }

        private readonly System.Collections.Generic.List<SearchMusic.SearchPluginInfo> pluginsForCurrentAudioVideoSettings = new System.Collections.Generic.List<SearchMusic.SearchPluginInfo>();

        public System.Collections.Generic.List<SearchMusic.SearchPluginInfo> getPluginsForCurrentAudioVideoSettings()
        {
            return pluginsForCurrentAudioVideoSettings;
        }

        public void refreshCurrentSearch()
        {
        }

        public static SearchMusic.SearchMusicBusinessLogic Instance { get; set; }

        /// <summary>The kernel's one music search business logic is the Instance.</summary>
        public SearchMusicBusinessLogic()
        {
            Instance = this;
        }

        public ManagedInterfaces.IPluginManaged GetPluginBySourceKey(string sourceKeyWithoutType, bool ignoreFunctionality, ManagedInterfaces.EnumPluginFunctionality localPlayerPlugin)
        {
            return default;
        }

        public ManagedInterfaces.IPluginManaged GetPluginByName(string pluginName, bool ignoreFunctionality, ManagedInterfaces.EnumPluginFunctionality localPlayerPlugin)
        {
            return default;
        }
    }

    public partial class SearchMusicDataModel : System.ComponentModel.INotifyPropertyChanged
    {

        public System.Collections.Generic.IEnumerable<TormeraComponents.SearchHistoryItem> SearchHistoryItems { get; set; } = new System.Collections.Generic.List<TormeraComponents.SearchHistoryItem>();

        public bool IsMainItem_FavList { get; set; }

        public bool IsRankedViewAutoplayEnabled { get; set; }

        public void forceTemplateChangeForAllTracks()
        {
        }

        public bool TopSongs_InitiallyShowBestResults { get; set; }

        public bool IsArtistTracksViewMode_Albums_ShowMoreResults { get; set; }

        public bool IsArtistTracksViewMode_Albums_ShowBestResult { get; set; }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public bool IsVisualArtistBrowserAllowed { get; set; }

        public SearchMusic.SearchViewType SelectedSearchView { get; set; }

        public bool IsArtistTracksViewMode_List { get; set; }

        public bool IsSmallWidthMode { get; set; }

        public bool ShowResultList { get; set; }

        private SearchMusic.SearchTabType selectedTab;
        public SearchMusic.SearchTabType SelectedTab
        {
            get { return selectedTab; }
            set { selectedTab = value; OnPropertyChanged(nameof(SelectedTab)); OnPropertyChanged(nameof(IsMusicZoomTabSelected)); }
        }

        public bool IsMainItemValidForCurrentTab { get; set; }

        public void onTabWasSwitched()
        {
        }

        /// <summary>Whether the selected tab is the music zoom (the music universe).</summary>
        public bool IsMusicZoomTabSelected => SelectedTab == SearchMusic.SearchTabType.MUSIC_ZOOM;

        public bool IsVisualArtistBrowserEnabledBySize { get; set; }

        public bool IsVisualArtistBrowserVisible { get; set; }

        public System.Collections.Generic.IList<SearchMusic.SearchResultData> BuildSearchResultList(System.Collections.IEnumerable arg1)
        {
            return default;
        }

        public bool IsWishingAllowed { get; set; }

        public bool isInSearchTab()
        {
            return default;
        }

        public SearchMusic.SearchResultsSortMethod CurrentSearchResultsSortMethod { get; set; }

        public bool IsAlbumsViewModeText { get; set; }

        public void removeFromItemHistory(TormeraComponents.SearchHistoryItem item)
        {
        }

        public void resetCurrentHistoryItems()
        {
        }

        public TormeraComponents.SearchHistoryItem popFromItemHistory()
        {
            return default;
        }

        public System.Collections.Generic.IEnumerable<SearchMusic.Recentness_MenuItemItem> GetRecentness_MenuItems()
        {
            return new SearchMusic.Recentness_MenuItemItem[0];
        }

        public SearchMusic.TracksAndSearchResults TracksAndSearchResults { get; set; } = new SearchMusic.TracksAndSearchResults();

        public SearchMusic.SearchMusicItemBase FindSearchTrackData(SearchMusic.SearchResultData arg1)
        {
            return default;
        }

        public bool IsSearchTabSelected { get; set; }

        public BelsaTra.ArtistBrowser.SearchProposalItem MainItemSelection { get; set; } = new BelsaTra.ArtistBrowser.SearchProposalItem();

        public SearchMusic.FilterInfo Filter { get; set; } = new SearchMusic.FilterInfo();

        public bool IsFilterToolbarVisible { get; set; }
        public bool selectedMediaTypeAllowsAudioPlugins()
        {
            return default;
        }

        public object LastSelectedCompilationUid { get; set; }

        public object GetSimilarArtistsFunc { get; set; }

        internal System.Action actionOnMainItemChanged;

        public void addActionOnMainItemChanged(System.Action onMainItemChanged)
        {
            actionOnMainItemChanged += onMainItemChanged;
        }

        public TormeraComponents.MusicUniverseDataModel MusicUniverseDataModel { get; set; } = new TormeraComponents.MusicUniverseDataModel();
    }

    public partial class SearchMusicDataModelBase
    {
        public bool IsNonVisualArtistBrowserVisible { get; set; }
    }

    public partial class SearchMusicGroupBase
    {

        public System.Collections.Generic.List<SearchMusic.SearchResultData> SearchResults { get; set; } = new System.Collections.Generic.List<SearchMusic.SearchResultData>();
        public bool WasExpanded { get; set; }
    }


    public partial class SearchPluginInfo
    {

        public string ImagePath { get; set; }

        public ManagedInterfaces.EnumPluginState LocalPlayerFunctionalityState { get; set; }

        public bool IsAudio { get; set; }

        public bool HasLocalPlayerFunctionality { get; set; }

        public bool HasFunctionality_ExportToPlaylist { get; set; }

        public static SearchMusic.SearchPluginInfo BuildFakePluginInfo(string name, string displayText)
        {
            return new SearchMusic.SearchPluginInfo() { Name = name, isFakePlugin = true };
        }

        public bool IsSelectedForSearch { get; set; }

        public bool IsAddedToGUI { get; set; }

        public bool IsShowingResults { get; set; }

        public bool isFakePlugin { get; set; }

        public System.Action isShowingResultsChanged { get; set; }
        public string Name { get; set; }
    }

    public partial class SearchResultData
    {

        public SearchMusic.SearchMusicGroupBase ParentGroup { get; set; }

        public bool CanBeDisplayedOnTwoLines { get; set; }

        public bool ShowMoreBtnOnSameListItem { get; set; }

        public string UrlOfSourcePage { get; set; }

        public SearchMusic.TormeraItemInfo TormeraItem { get; set; }

        public bool IsMusicCollectionSearchResult { get; set; }

        public bool IsVideo { get; set; }

        public void ShowAll(object groupID)
        {
        }
    }

    public partial class SearchResultFilter
    {

        public void MovePlugin(int currentIndex, int targetIndex)
        {
        }

        public void ResetPluginsOrderToDefault()
        {
        }

        public void SelectAllWebsites()
        {
        }

        public void SelectNone()
        {
        }
        public void SelectAll()
        {
        }

        public System.Action RefreshEverything { get; set; }
    }

    /// <summary>The order of the search results.</summary>
    public enum SearchResultsSortMethod
    {
        Popularity,
        Title,
    }

    public enum SearchTabType
    {
        ArtistBrowser,
        MUSIC_ZOOM,
        USER_TOP_ARTISTS,
        TOP_ARTISTS,
        TOP_SONGS,
        BASIC,
        DEFAULT,
        TopArtists,
        Overview,
        Tracks,
        TopCharts,
        MusicZoom,
        News,
    }

    public partial class SearchTrackData : SearchMusic.SearchMusicItemBase
    {

        public bool CanBeDisplayedOnTwoLines { get; set; }

        public bool ShowLessBtnOnSameListItem { get; set; }
        public System.Collections.Generic.IEnumerable<SearchMusic.SearchResultData> SearchResults { get; set; }
    }

    public enum SearchViewType
    {
    }

    public partial class TabMusicNormalView
    {
    }

    public partial class FilterInfo
    {
        /// <summary>Sets the filter back to its defaults; true when a value changed.</summary>
        public bool resetValuesToDefault()
        {
            return false;
        }
    }

    public partial class ListItemData
    {
        public object groupID { get; set; }
    }



    public partial class PluginsStore
    {
        public System.Action NotifyAboutPluginChangedStateAction { get; set; }
    }

    public partial class Recentness_MenuItemItem
    {
        public object getMenuItem(System.Action<BelsaTra.Utils.RecentnessOptionMenuItem> onRecentnessMenuItemClicked)
        {
            var menuItem = new BelsaTra.Utils.RecentnessOptionMenuItem();
            menuItem.Click += (s, e) => onRecentnessMenuItemClicked(menuItem);
            return menuItem;
        }
    }




    public partial class TormeraItemInfo
    {

        public SolneTor.IconType Icon { get; set; }
        public bool isRunning()
        {
            return default;
        }
    }

    public partial class TracksAndSearchResults : System.Collections.ObjectModel.ObservableCollection<SearchMusic.SearchMusicItemBase>
    {

        public System.Windows.Controls.UserControl PinnedItem { get; set; }
    }



}
