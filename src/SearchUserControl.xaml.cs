/*
 * Code-behind for the search view: it connects list boxes, context menus, playlists, the music
 * universe control and the artist browser to a SearchMusicBusinessLogic and its
 * SearchMusicDataModel, which setSearchBusinessLogic must supply before most handlers can run.
 * User actions such as list selections, proposal picks, history items, concepts and menu clicks
 * become calls like selectMainItemInCurrentTab, startSearchForCurrentProposal or
 * refreshCurrentAlbumTracks. Data model events come back to refresh the proposal texts and the
 * artist browser. The tracks list keeps its scroll position anchored to a remembered item, and
 * search results or wish items can be dragged out of the lists. A small-width mode narrows the
 * left column while saving and restoring display options, a scroll-together mode moves the artist
 * browser and filter toolbar into the tracks list container, and GridRowHeightWrapper keeps row
 * heights in CSearchMusicConfig.
 */
using BelsaTra;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TormeraInfo = TormeraComponents.TormeraInfo;
using ConceptType = TormeraComponents.ConceptTypes;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using BelsaTra.ArtistBrowser;
using BelsaTra.BaseServices.DebugUtils;
using System.Windows.Threading;
using ManagedConfig;
using TormeraComponents;
using MOP;
using ManagedInterfaces;
using System.Windows.Data;
using Wishlist;
using SearchMusic;
using jData;
using System.Windows.Resources;

namespace CytaRo
{
    /// <summary>
    /// Interaktionslogik für SearchUserControl.xaml.
    /// </summary>
    public partial class SearchUserControl
    {
        /// <summary>
        /// Used only as a change hook. BindTracksVerticalOffset binds it to the tracks
        /// ScrollViewer's VerticalOffset, so every offset change reaches OnPropertyChanged and then
        /// OnVerticalScrollChanged.
        /// </summary>
        private static readonly DependencyProperty VerticalOffsetOfScrollViewerProperty = DependencyProperty.Register("VerticalOffsetOfScrollViewerProperty", typeof(object), typeof(SearchUserControl), new FrameworkPropertyMetadata(OnPropertyChanged));
        /// <summary>
        /// Set by setSearchBusinessLogic together with dataModel. Handlers that can fire before
        /// that call, such as the size and visibility handlers, check dataModel for null first.
        /// </summary>
        private SearchMusicBusinessLogic businessLogic;
        private SearchMusicDataModel dataModel;
        /// <summary>
        /// Looked up in the tracks list's visual tree on Loaded and null until then.
        /// </summary>
        private ScrollViewer listBoxTracks_scrollViewer = null;

        /// <summary>
        /// Loaded in the constructor. Every item must be a MenuItem whose Tag is a
        /// SearchResultsSortMethod, because the sorting methods cast both without checks.
        /// </summary>
        private ContextMenu contextMenuSearchResultsSorting = null;

        /// <summary>
        /// Scroll anchor of the tracks list, written by listBoxTracks_ScrollChanged and used by
        /// UpdateScrollPosition. It holds the item, its itemID (-1 when there is none) for finding
        /// a replacement instance after the list is rebuilt, and the item's distance from the top
        /// of the viewport.
        /// </summary>
        private SearchMusicItemBase fixedItem;
        private int fixedItemId;
        private double fixedItemOffset;

        /// <summary>
        /// Settings that EnterSmallWidthMode overrode. Each one holds a value only if that mode
        /// changed it, so EnterNormalWidthMode restores exactly those settings and clears them.
        /// </summary>
        private ItemDisplayType? desiredDisplayType;
        private SearchViewType? desiredSearchViewType;

        /// <summary>
        /// Hosts the artist browser panel and the filter toolbar while scroll-together is on. A
        /// non-null TopElement is what IsScrollTogetherEnabled tests.
        /// </summary>
        private ScrollableListBoxItemContainer scrollableListBoxItemContainer = new ScrollableListBoxItemContainer();

        /// <summary>
        /// Filled by setExternalProposalControls; one control can be mapped to several tabs.
        /// </summary>
        private Dictionary<SearchTabType, SearchProposalsUserControl> externalProposalControls = new Dictionary<SearchTabType, SearchProposalsUserControl>();

        /// <summary>
        /// Set while UpdateScrollTogether runs, so calls it triggers while moving elements between
        /// parents return at once.
        /// </summary>
        private bool updatingScrollTogether;

        /// <summary>
        /// Both are created in setSearchBusinessLogic, and the albums playlist receives
        /// playListTracks as its secondary list.
        /// </summary>
        private PlayListForListBoxImpl playListAlbums = null;
        public PlayListForListBoxImpl playListTracks = null;

        /// <summary>
        /// Cleared the first time the control becomes visible, so OnIsVisibleChanged picks the
        /// artist browser visibility only once.
        /// </summary>
        private bool firstVABHeightAdaptation = true;

        public SearchUserControl()
        {
            using (new ScopedTraceNET("SearchUserControl ctor"))
            {
                InitializeComponent();
            }

            // In the designer nothing after InitializeComponent runs, so no menus, session events
            // or width handlers are wired there.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            var menDisplayOptions = GUIUtils.GetResource("contextMenuDisplayOptions", this.Resources) as ContextMenu;
            // Separators are tidied before the menu is attached to the display options button.
            Utils.ContextMenuSeparatorHelper.AutoRemoveSeparators(menDisplayOptions);

            this.buttonDisplayOptions_Search.attachContextMenu(menDisplayOptions, null);


            // A session change and an event sequence mismatch both rerun the current search. The
            // lambda adapts the parameterless mismatch event by passing false.
            TormeraComponents.TormeraSessions.TormeraSession.Instance.TormeraSessionChanged += refreshSearchAndVABOnServerProblems;

            TormeraComponents.TormeraEvents.TormeraEventsFacade.Instance.EventsSequenceNumberMismatch += () => refreshSearchAndVABOnServerProblems(false);

            // In small-width mode, hovering over these containers widens the left column until the
            // mouse leaves again.
            RegisterListBoxForSmallWidthMode(compilationsListBoxContainer);
            RegisterListBoxForSmallWidthMode(ownArtistsListBox);
            RegisterListBoxForSmallWidthMode(topArtistsListBox);

            contextMenuSearchResultsSorting = GUIUtils.GetResource("contextMenuSearchResultsSorting", base.Resources) as ContextMenu;
            // updateSortMethodsMenuItemsCheckedState is passed with the menu so the entry for the
            // current sort method can be checked.
            buttonSortSearchResultsMethod.attachContextMenu(contextMenuSearchResultsSorting, updateSortMethodsMenuItemsCheckedState);
        }

        /// <summary>
        /// Meant to run once: every call adds the five list boxes to allListBoxes again and
        /// subscribes their handlers a second time.
        /// </summary>
        public void initSearchUserControl(SearchTabButtons tabButtonsControl)
        {
            tabButtonsControl.actionSwitchTab = TabSwitched;

            using (new ScopedTraceNETSafe("SearchUserControl.InitializeComponent", this))
            {
                initAllListBoxes();
 
                newsControl.init("News_SearchAndWishesTab");

                searchFilterToolbar.initFilterToolbar();
            }
        }

        public void setExternalProposalControls(SearchProposalsUserControl spSearch, SearchProposalsUserControl spTopSongs)
        {
            // The search control serves BASIC, USER_TOP_ARTISTS and MUSIC_ZOOM, and the top-songs
            // control serves TOP_SONGS and TOP_ARTISTS. A later call replaces all five entries.
            externalProposalControls[SearchTabType.BASIC] = spSearch;
            externalProposalControls[SearchTabType.TOP_SONGS] = spTopSongs;
            externalProposalControls[SearchTabType.TOP_ARTISTS] = spTopSongs;
            externalProposalControls[SearchTabType.USER_TOP_ARTISTS] = spSearch;
            externalProposalControls[SearchTabType.MUSIC_ZOOM] = spSearch;
        }

        public void updateProposalsControlsText()
        {
            // Does nothing until the data model is set. A control mapped to several tabs receives
            // the same text once per mapping.
            if (dataModel == null) return;
            foreach (var pc in externalProposalControls.Values)
                pc.CurrentText = dataModel.MainItemSelection.getDisplayText();
        }

        private SearchProposalsUserControl getExternalSearchProposalControl(SearchTabType tabType)
        {
            // Returns null for a tab that setExternalProposalControls never mapped; callers check
            // for that.
            return externalProposalControls.ContainsKey(tabType) ? externalProposalControls[tabType] : null;
        }

        private List<WPFListBox> allListBoxes = new List<WPFListBox>();

        /// <summary>
        /// Gives all five lists the same three handlers: a selection change applies the selection,
        /// keyboard focus applies it later, and mouse move drives dragging on the wishes tab.
        /// </summary>
        private void initAllListBoxes()
        {
            allListBoxes.Add(listBoxTracks);
            allListBoxes.Add(listViewAlbums);
            allListBoxes.Add(topArtistsListBox);
            allListBoxes.Add(ownArtistsListBox);
            allListBoxes.Add(compilationsListBox);

            foreach (var lb in allListBoxes)
            {
                lb.SelectionChanged += itemsControls_SelectionChanged;
                lb.GotKeyboardFocus += listBoxes_GotKeyboardFocus;
                lb.MouseMove += wishesTabListBoxes_MouseMove;
            }
        }

        private void itemsControls_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The selection is applied to the search first. In the albums list a change also
            // clears the tracks scroll anchor and scrolls the tracks to the top, and only then are
            // linked entries added.
            applyNewListBoxSelection(sender as WPFListBox);

            ListBox listbox = (ListBox)sender;
            if (listViewAlbums == listbox)
                resetTracksScrollPosition();

            LinkSelection(listbox);
        }

        /// <summary>
        /// Adds every album entry that Contains finds among the selected items by default equality,
        /// minus the selected instances themselves, which Except removes using
        /// SearchMusicItemBase.ReferenceComparer. The handler is detached meanwhile, because adding
        /// to SelectedItems raises SelectionChanged and would call this method again; the finally
        /// block reattaches it even after an exception.
        /// </summary>
        private void LinkSelection(ListBox listbox)
        {
            listbox.SelectionChanged -= itemsControls_SelectionChanged;
            try
            {
                var selectedAlbumItems = listbox.SelectedItems.OfType<ListView_AlbumBase>().ToList();
                var allAlbumItems = listbox.Items.OfType<ListView_AlbumBase>().ToList();
                var linkedItems = allAlbumItems
                    .Where(i => selectedAlbumItems.Contains(i))
                    .Except<SearchMusicItemBase>(selectedAlbumItems, SearchMusicItemBase.ReferenceComparer)
                    .ToList();
                linkedItems.ForEach(i => listbox.SelectedItems.Add(i));
            }
            finally
            {
                listbox.SelectionChanged += itemsControls_SelectionChanged;
            }
        }

        public void applyNewListBoxSelection(WPFListBox listBox)
        {
            if (listBox == null)
                return;

            // Clearing the flag cancels a pending onListBoxGotFocus, so a selection is not applied
            // twice.
            applySelectionInGotFocus = false;

            // Only a list that holds keyboard focus and has a selection acts. A selection set from
            // code in an unfocused list starts no search.
            if (listBox.IsKeyboardFocusWithin && listBox.SelectedItems.Count > 0)
            {
                // An artist entry starts a search for an ArtistProposal built from its data. No
                // more album or compilation checks are made for this list.
                if (listBox.SelectedItem is SearchArtistGUIData)
                {
                    var artistItem = listBox.SelectedItem as SearchArtistGUIData;
                    if (artistItem != null)
                    {
                        var artistProposal = new ArtistProposal(artistItem.getArtistData());
                        businessLogic.searchNewProposal(artistProposal, null, false);
                    }
                }
                else if (listBox == compilationsListBox)
                {
                    var selectedCompilations = listBox.SelectedItems.OfType<CompilationGuiItemData>().ToList();
                    // With several compilations selected, only the first one in SelectedItems
                    // order is searched.
                    businessLogic.searchNewProposal(selectedCompilations[0].getProposal(), null, false);
                }
                else if (listBox == listViewAlbums)
                {
                    // For albums, the selection itself is read when the current album tracks are
                    // refreshed.
                    businessLogic.refreshCurrentAlbumTracks();
                }
            }
        }

        /// <summary>
        /// Set when a list gets keyboard focus and cleared by every applyNewListBoxSelection call.
        /// This lets the deferred focus callback apply the selection only if no SelectionChanged
        /// did so in between.
        /// </summary>
        bool applySelectionInGotFocus = false;
        void listBoxes_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender is WPFListBox)
            {
                applySelectionInGotFocus = true;

                // Runs later through the dispatcher instead of now. If a SelectionChanged is
                // handled first, it clears the flag and this callback does nothing.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Input, (Action)(() => onListBoxGotFocus(sender as WPFListBox)));
            }
        }

        private void onListBoxGotFocus(WPFListBox listBox)
        {
            // Do delayed selection so not all selections are applied to gui
            if (applySelectionInGotFocus)
            {
                applyNewListBoxSelection(listBox);
            }
        }

        // Call from outside
        public void setSearchBusinessLogic(SearchMusicBusinessLogic logic)
        {
            // Must run before any handler that uses businessLogic or dataModel. The order below
            // matters: the data model must be set before the DataContext and the bindings, and
            // playListTracks must exist before the albums playlist and the command menus that
            // receive it.
            businessLogic = logic;
            dataModel = logic.DataModel;

            // The music universe control reports picks and play requests back through
            // onSelectedMusicUniverseItem and onPlaySelectedMusicUniverseItem.
            musicUniverseUserControl.SetDataModel(dataModel.MusicUniverseDataModel, onSelectedMusicUniverseItem, onPlaySelectedMusicUniverseItem);

            logic.actionResetGuiOnStartSearch = resetGuiOnStartSearch;

            // Every change of the main item refreshes the artist browser and the proposal texts
            // through onMainItemChanged.
            logic.DataModel.addActionOnMainItemChanged(this.onMainItemChanged);
            
            artistBrowserUserControl.setActionTriggerAutoplayInOwner(setFocusOnAlbumsAndPlayFirstAvailableItem);
            // The artist browser and the business logic both use the same autoplay action, which
            // focuses the tracks and plays the first available item.
            logic.SetActionForAutoplay(setFocusOnAlbumsAndPlayFirstAvailableItem);

            searchFilterToolbar.initSearchFilterToolbarBusinessLogic(logic);
            
            // Set after the wiring above, so the XAML bindings resolve against a data model that
            // is already connected.
            this.DataContext = dataModel;

            updateSortMethodButtonTooltip();

            // Connects the scroll-together container and the filter toolbar to the data model, and
            // subscribes the property and visibility handlers that switch scroll-together mode.
            LinkTracksAndSearchResultsLists();

            dataModel.TracksAndSearchResults.CollectionChanged += TracksAndSearchResults_CollectionChanged;

            // The tracks playlist reports each displayed item to onDisplayItemSelectedImpl, which
            // loads extra info and a preview for search results.
            playListTracks = new PlayListForSearchTracksOfAlbums("SEARCH TRACKS", "MultiSelectionItemDisplayData_Summary_SearchTracks", listBoxTracks, businessLogic);
            playListTracks.onDisplayItemSelected = onDisplayItemSelectedImpl;
            playListTracks.HasAutoPlayNextFeature = true;

            // The albums playlist is built on top of the tracks playlist, which it uses as its
            // secondary list.
            playListAlbums = new PlayListForListBoxWithSecondaryPlayListImpl("SEARCH ALBUMS", listViewAlbums, playListTracks);
 
            commandMenuMusicTracks.Initialize(logic, playListTracks);
            commandMenuMusicAlbums.Initialize(logic, playListTracks);
            commandMenuMusicAlbums2.Initialize(logic, playListTracks);
            commandMenuMusicCompilations.Initialize(logic, playListTracks);
            (FindResource("commandMenuMusicArtists") as CommandMenuMusicArtists)?.Initialize(logic, playListTracks);
            artistBrowserUserControl.CommandMenu.Initialize(logic, playListTracks);
            // The data model asks the artist browser for similar artists through this delegate.
            dataModel.GetSimilarArtistsFunc = artistBrowserUserControl.GetArtists; 

            // Initializing a Menu
            buttonRecentness.attachContextMenu(recentnessMenu, updateRecentnessMenuForCurrentMusicTaste);

            // Only in the Tormera Universe build do the universe search buttons get the business
            // logic.
            if (TormeraInfo.Instance.IsTormeraUniverse)
            {
                searchFilterToolbar.tormeraUniverseSearchButtons.setSearchBL(businessLogic);
            }

            // A change of the active favorites list matters only while a favorites list is the
            // main item, because the proposal text then shows that list.
            TormeraComponents.Favorites.FavoritesDataModel.Instance.ActiveListPropertyChanged +=
                 (s, e) => { if (dataModel.IsMainItem_FavList) updateProposalsControlsText(); };
        }

        /// <summary>
        /// Called by the data model on every main item change; true asks the artist browser to
        /// update its item display too.
        /// </summary>
        private void onMainItemChanged()
        {
            updateVisualArtistBrowser(true);

            updateProposalsControlsText();
        }

        /// <summary>
        /// Rebuilt every time through updateRecentnessMenuForCurrentMusicTaste, which is passed
        /// when the menu is attached to buttonRecentness.
        /// </summary>
        private ContextMenu recentnessMenu = new ContextMenu();

        private void onRecentnessMenuItemClicked(RecentnessOptionMenuItem item)
        {
            // true is passed here; the history replay in searchByItemFromHistory passes false for
            // the same call.
            businessLogic.updateRecentnessOption(item, true);
        }

        private void updateRecentnessMenuForCurrentMusicTaste()
        {
            // Cleared first so the entries always match the data model's current recentness
            // options and no old items are left.
            recentnessMenu.Items.Clear();

            foreach (var item in dataModel.GetRecentness_MenuItems())
            {
                recentnessMenu.Items.Add(item.getMenuItem(onRecentnessMenuItemClicked));
            }
        }

        /// <summary>
        /// Used as the autoplay action by both the artist browser and the business logic.
        /// </summary>
        private void setFocusOnAlbumsAndPlayFirstAvailableItem()
        {
            playListTracks.setFocusAndPlayFirstAvailableItem(true);
        }

        private void onDisplayItemSelectedImpl(object obj)
        {
            // Only SearchResultData items load extra info; other displayed items are ignored.
            var sr = obj as SearchResultData;
            if (sr != null)
            {
                // delayed async loading of preview url
                businessLogic.LoadSearchResultExtraInfoAndPreview(sr);
            }
        }

        // Special case: Called from outside even if items are nor lready in list - so they are prepared for search run
        public void searchByItemFromHistory(SearchHistoryItem item)
        {
            // Without an item, the history is popped and its current items are reset. A given item
            // is instead removed from the history before it is replayed.
            if (item == null)
            {
                item = dataModel.popFromItemHistory();
                dataModel.resetCurrentHistoryItems();
            }
            else
                dataModel.removeFromItemHistory(item);

            if (item != null)
            {
                // A favorites list entry first makes its list the active favorite, so the proposal
                // that follows refers to it.
                if (item.MainProposalItem is SpecialProposal_FavList)
                    TormeraComponents.Favorites.FavoritesBusinessLogic.Instance.SetFavorite(((SpecialProposal_FavList)(item.MainProposalItem)).FavlistItem);

                // The tab is switched before the item is applied, so selectMainItemInCurrentTab
                // works on the tab the history item came from.
                dataModel.SelectedTab = item.TabType;

                switch (item.TabType)
                {
                    case SearchTabType.TOP_SONGS:
                        // Restores the recentness option (false is passed here) and the selected
                        // compilation, then falls through to the common selection below.
                        SearchHistoryItem_TopSongs topSongsItem = item as SearchHistoryItem_TopSongs;

                        businessLogic.updateRecentnessOption(topSongsItem.RecentnessOption, false);

                        dataModel.LastSelectedCompilationUid = topSongsItem.SelectedCompilationUid;
                        break;
                    case SearchTabType.TOP_ARTISTS:
                        // Top artists are restored entirely by applyHistoryItemInTopArtists, so
                        // the return skips the common selection.
                        businessLogic.applyHistoryItemInTopArtists(item as SearchHistoryItem_TopArtists);
                        return;
                }

                businessLogic.selectMainItemInCurrentTab(item.MainProposalItem, false);
            }
        }

        #region scrolling
        /// <summary>
        /// Wired as the business logic's actionResetGuiOnStartSearch. It clears the filter text and
        /// the tracks scroll anchor and scrolls both lists to the top.
        /// </summary>
        private void resetGuiOnStartSearch()
        {
            searchFilterToolbar.resetFilterText();
            resetTracksScrollPosition();
            listViewAlbums.scrollToTop();

        }
        #endregion


        /// <summary>
        /// Turns off autoplay and then queues a rerun of the current search on UIDispatcher. The
        /// call does nothing before setSearchBusinessLogic.
        /// </summary>
        private void refreshSearchAndVABOnServerProblems(bool accountChanged)
        {
            if (businessLogic != null)
            {
                businessLogic.setDoNotStartAutoplay();
                UIDispatcher.Dispatcher.BeginInvoke((Action)(() =>
                {
                    businessLogic.startSearchForCurrentProposal(false);
                }));
            }
        }

        #region Handle Events from outside e.g. from VisualArtistBrowser
        public void browseTopArtists(bool isMusicUniverse)
        {
            // Only the selected tab changes here; the data model is left to react.
            dataModel.SelectedTab = isMusicUniverse ? SearchTabType.MUSIC_ZOOM : SearchTabType.TOP_ARTISTS;
        }

        /// <summary>
        /// Wraps the artist chosen in the artist browser in an ArtistProposal and selects it in the
        /// current tab.
        /// </summary>
        void SearchCalledFromVisualArtistBrowser(NewArtistBrowser.ArtistData artist, bool autoplay)
        {
            ArtistProposal proposal = new ArtistProposal(artist);
            businessLogic.selectMainItemInCurrentTab(proposal, false);
        }
#endregion


        /// <summary>
        /// Keeps the albums list from ending up with no selection: when the selection becomes empty
        /// and the removed item is still in the list, it is selected again.
        /// </summary>
        private void listViewAlbums_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var listBox = (ListBox)sender;
            if (listBox.SelectedItem == null)
            {
                if (e.RemovedItems.Count > 0)
                {
                    var removedItem = e.RemovedItems[0];
                    if (listBox.Items.Contains(removedItem))
                    {
                        listBox.SelectedItem = removedItem;
                    }
                }
            }


        }

        /// <summary>
        /// Flips between text mode and cover mode, swapping the item template and the container
        /// style as a pair from the resources.
        /// </summary>
        private void menuItemShowAlbumCovers_Click(object sender, RoutedEventArgs e)
        {
            dataModel.IsAlbumsViewModeText = !dataModel.IsAlbumsViewModeText;
            if (dataModel.IsAlbumsViewModeText)
            {
                listViewAlbums.ItemTemplate = GUIUtils.GetResource("AlbumItemTextDataTemplate") as DataTemplate;
                listViewAlbums.ItemContainerStyle = GUIUtils.GetResource("Style_OneLineListBoxItemWithAlternatingBackground") as Style;
            }
            else
            {
                listViewAlbums.ItemTemplate = GUIUtils.GetResource("SearchAlbumItemCoverDataTemplate") as DataTemplate;
                listViewAlbums.ItemContainerStyle = GUIUtils.GetResource("Style_ListBoxItemWithAlternatingBackground") as Style;
            }
        }

        #region search results sorting
        /// <summary>
        /// The menu item's Tag carries the sort method. Picking the method already in use does
        /// nothing; any other choice reloads the album tracks and updates the tooltip.
        /// </summary>
        private void onMenuItemSortByPopularityOrTitle(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                var sortMethod = (SearchResultsSortMethod)menuItem.Tag;
                if (dataModel.CurrentSearchResultsSortMethod != sortMethod)
                {
                    dataModel.CurrentSearchResultsSortMethod = sortMethod;
                    businessLogic.refreshCurrentAlbumTracks();

                    updateSortMethodButtonTooltip();
                }
            }
        }

        /// <summary>
        /// Puts the header of the menu entry that matches the current sort method into the
        /// formatted tooltip. If no entry matches, the old tooltip stays.
        /// </summary>
        private void updateSortMethodButtonTooltip()
        {
            foreach (MenuItem mItem in contextMenuSearchResultsSorting.Items)
            {
                if ((SearchResultsSortMethod)mItem.Tag == dataModel.CurrentSearchResultsSortMethod)
                {
                    this.buttonSortSearchResultsMethod.ToolTip = string.Format(GUIUtils.GetStringResource("listHeader_sortOrder_tt"), mItem.Header.ToString());
                    break;
                }
            }
        }

        /// <summary>
        /// Exactly the entry whose Tag equals the current sort method is checked; all others are
        /// unchecked.
        /// </summary>
        private void updateSortMethodsMenuItemsCheckedState()
        {
            foreach (MenuItem mItem in contextMenuSearchResultsSorting.Items)
            {
                mItem.IsChecked = (SearchResultsSortMethod)mItem.Tag == dataModel.CurrentSearchResultsSortMethod;
            }
        }
        #endregion search results sorting

        #region scroll adapter
        
        /// <summary>
        /// The binding is made here because the tracks ScrollViewer only exists once the list's
        /// template has been applied.
        /// </summary>
        private void searchUserControl_Loaded(object sender, RoutedEventArgs e)
        {
            artistBrowserUserControl.setSelectNewArtistAction(this.SearchCalledFromVisualArtistBrowser);

            BindTracksVerticalOffset();
        }

        #region whole-offset scrolling of the tracks list

        private void BindTracksVerticalOffset()
        {
            // Fetching the ScrollViewer applies templates along the way, so this works right after
            // loading.
            listBoxTracks_scrollViewer = GetDescendantByType(listBoxTracks, typeof(ScrollViewer)) as ScrollViewer;

            Binding binding = new Binding("VerticalOffset");
            binding.Source = listBoxTracks_scrollViewer;
            SetBinding(VerticalOffsetOfScrollViewerProperty, binding);
        }

        /// <summary>
        /// Static callback for VerticalOffsetOfScrollViewerProperty. NewValue is the ScrollViewer's
        /// double offset, passed on to the instance.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var c = o as SearchUserControl;
            c.OnVerticalScrollChanged((double)e.NewValue);
        }

        /// <summary>
        /// Rounds a fractional offset down, so 12.5 becomes 12. Scrolling to 12 raises this
        /// callback again with a whole number, which fails the check, so there is no loop.
        /// </summary>
        private void OnVerticalScrollChanged(double value)
        {
            Trace.WriteLine("OnVerticalScrollChanged " + value);

            if (Math.Floor(value) != value)
            {
                listBoxTracks_scrollViewer.ScrollToVerticalOffset(Math.Floor(value));
            }
        }


        /// <summary>
        /// Depth-first search for the first element whose runtime type equals type exactly;
        /// subclasses do not match. Null input gives null.
        /// </summary>
        public static Visual GetDescendantByType(Visual element, Type type)
        {
            if (element == null)
            {
                return null;
            }

            if (element.GetType() == type)
            {
                return element;
            }

            Visual foundElement = null;
            // Applying the template first creates templated children, such as a ListBox's
            // ScrollViewer, before they are enumerated.
            if (element is FrameworkElement)
            {
                (element as FrameworkElement).ApplyTemplate();
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                Visual visual = VisualTreeHelper.GetChild(element, i) as Visual;
                foundElement = GetDescendantByType(visual, type);

                if (foundElement != null)
                {
                    break;
                }
            }

            return foundElement;
        }
        #endregion whole-offset scrolling of the tracks list 

        /// <summary>
        /// Dropping the anchor stops UpdateScrollPosition from scrolling back to an item after the
        /// reset.
        /// </summary>
        private void resetTracksScrollPosition()
        {
            fixedItem = null;
            this.listBoxTracks.scrollToTop();
        }

        public void SelectExpandedItem(object item)
        {
            // If an expanded group's first result is selected, the selection moves to the group
            // item itself; anything else is left alone.
            var groupItem = item as SearchMusicGroupBase;
            if (groupItem != null)
            {
                if (groupItem.WasExpanded && groupItem.SearchResults.Count > 0)
                {
                    var itemToSelect = groupItem.SearchResults[0];
                    if (listBoxTracks.SelectedItem == itemToSelect)
                        listBoxTracks.SelectedItem = groupItem;
                }
            }
        }

        /// <summary>
        /// Scrolls the tracks list so that the anchor item is again fixedItemOffset below the top
        /// of the viewport. Nothing happens without an anchor.
        /// </summary>
        public void UpdateScrollPosition()
        {
            using (new HpcHelperNET("SearchUserControl.UpdateScrollPosition"))
            {
                if (fixedItem != null)
                {
                    var lb = listBoxTracks;

                    var fixedListBoxItem = lb.ItemContainerGenerator.ContainerFromItem(fixedItem) as FrameworkElement;
                    if (fixedListBoxItem == null)
                    {
                        // When the list was rebuilt with new instances, the anchor is found again
                        // by its itemID and replaced by the new instance.
                        var fixedItemFromItemCollection = lb.Items.OfType<SearchMusicItemBase>().FirstOrDefault(i => i.ListItemData.itemID == fixedItemId);
                        if (fixedItemFromItemCollection != null && fixedItemFromItemCollection != fixedItem)
                        {
                            fixedItem = fixedItemFromItemCollection;
                            fixedListBoxItem = lb.ItemContainerGenerator.ContainerFromItem(fixedItem) as FrameworkElement;
                        }
                    }

                    var panel = lb.GetPanel();
                    if (fixedListBoxItem == null)
                    {
                        // An item with no container yet is brought into view so its container is
                        // created; an item no longer in the list is skipped.
                        var fixedItemIndex = lb.Items.IndexOf(fixedItem);
                        if (fixedItemIndex >= 0)
                        panel.BringIndexIntoViewPublic(lb.Items.IndexOf(fixedItem));
                        fixedListBoxItem = lb.ItemContainerGenerator.ContainerFromItem(fixedItem) as FrameworkElement;
                    }
                    // For example, an item offset of 500 and a fixedItemOffset of 40 set the panel
                    // offset to 460.
                    if (fixedListBoxItem != null)
                        panel.SetVerticalOffset(panel.GetItemOffset(fixedListBoxItem) - fixedItemOffset);
                }
            }
        }

        private void listBoxTracks_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only scrolling without a change in extent height records a new anchor, so scrolling
            // caused by the list growing or shrinking does not overwrite it.
            if (e.VerticalChange != 0 && e.ExtentHeightChange == 0)
            {
                var lb = listBoxTracks;
                // A visible selected item is preferred as the anchor; otherwise the first visible
                // item is used.
                var firstVisibleListBoxItem = 
                    lb.GetVisibleItems().FirstOrDefault(i => i.IsSelected) ?? 
                    lb.GetVisibleItems().FirstOrDefault();
                if (firstVisibleListBoxItem != null)
                {
                    fixedItem = lb.ItemContainerGenerator.ItemFromContainer(firstVisibleListBoxItem) as SearchMusicItemBase;
                    fixedItemId = fixedItem?.ListItemData.itemID ?? -1;
                    var panel = lb.GetPanel();
                    // Distance from the top of the viewport. For example, an item at offset 520
                    // with the panel at 480 gives 40.
                    fixedItemOffset = panel.GetItemOffset(firstVisibleListBoxItem) - panel.VerticalOffset;                    
                }
                else
                {
                    // With nothing visible, the anchor is cleared with id -1.
                    fixedItem = null;
                    fixedItemId = -1;
                    fixedItemOffset = 0;
                }
                // Text used only in the debug output line below.
                string fixedItemText = fixedItem is SearchResultData ? (fixedItem as SearchResultData).Name4Album :
                    fixedItem is SearchTrackData ? (fixedItem as SearchTrackData).AlbumName :
                    "";
                System.Diagnostics.Debug.WriteLine($"b {fixedItemId} {fixedItemText} {fixedItemOffset}");
            }
        }
        #endregion scroll adapter

        private void wishesTabListBoxes_MouseMove(object sender, MouseEventArgs e)
        {
            // Wish dragging happens only outside the search tab and only when wishing is allowed;
            // the search tab uses OnDragItem.
            if (dataModel.isInSearchTab())
            {
                // no drag and drop
            }
            else if (dataModel.IsWishingAllowed)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    ListBox listBox = sender as ListBox;
                    HitTestResult result = VisualTreeHelper.HitTest(listBox, e.GetPosition(listBox));
                    if (result != null)
                    {
                        ListBoxItem listBoxItem = ((DependencyObject)result.VisualHit).FindVisualAncestorByType<ListBoxItem>();
                        if (listBoxItem != null)
                        {
                            List<IWishableItem> items = null;
                            // On a selected row, all selected wishable items are dragged; on an
                            // unselected row, only that row's item is.
                            if (listBoxItem.IsSelected)
                                items = listBox.SelectedItems?.OfType<IWishableItem>()?.ToList();
                            else
                            {
                                var item = listBoxItem.DataContext as IWishableItem;
                                if (item != null)
                                    items = new List<IWishableItem> { item };
                            }

                            if (items != null)
                            {
                                // Items already wished and items without a wish item are left out.
                                // If nothing is left, no drag starts.
                                var wishesToBeDragged = items.Where(item => !item.isWished()).Select(item => item.getWishItem()).Where(item => item != null).ToList();
                                if (wishesToBeDragged.Count > 0)
                                    DragDrop.DoDragDrop(listBox, wishesToBeDragged, DragDropEffects.Copy);
                            }
                        }
                    }
                }
            }
        }


        #region Drag&Drop
        /// <summary>
        /// (-1, -1) means no press has been recorded; isStartDragging treats it as "not dragging".
        /// </summary>
        private Point dragStartPoint = new Point(-1, -1);
        private void listBoxTracks_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            StartDragging(e);
        }
        private void listViewAlbums_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            StartDragging(e);
        }

        /// <summary>
        /// Records the press position relative to the window root; the drag itself starts later in
        /// OnDragItem.
        /// </summary>
        private void StartDragging(MouseButtonEventArgs e)
        {
            // context menus can only be opened after a mouse up, so we wait and check if we started dragging
            dragStartPoint = e.GetPosition(null);
        }

        /// <summary>
        /// Dragging from the tracks list takes only the item under the mouse.
        /// </summary>
        private void listBoxTracks_MouseMove(object sender, MouseEventArgs e)
        {
            OnDragItem(sender, e, item => new ArrayList { item });
        }

        /// <summary>
        /// Dragging from the albums list takes every item currently in the tracks list, not the
        /// album entry itself.
        /// </summary>
        private void listViewAlbums_MouseMove(object sender, MouseEventArgs e)
        {
            OnDragItem(sender, e, _ => listBoxTracks.Items);
        }

        private void OnDragItem(object sender, MouseEventArgs e, Func<object, IList> getItemsFunc)
        {
            // Only the search tab drags search results; the wishes tab is handled in
            // wishesTabListBoxes_MouseMove.
            if (dataModel.isInSearchTab())
            {
                if (isStartDragging(e))
                {
                    var itemFromCtx = findDraggingListBoxItem(sender as ListBox, e.OriginalSource);
                    if (itemFromCtx != null)
                    {
                        dragSearchResults(dataModel.BuildSearchResultList(getItemsFunc(itemFromCtx)));
                    }
                    // Reset after each attempt, even when no item was found, so one press starts
                    // at most one drag.
                    dragStartPoint = new Point(-1, -1);
                }
            }
        }

        /// <summary>
        /// True once the left button is still down and the mouse has moved beyond the system's
        /// minimum drag distance on either axis since the recorded press.
        /// </summary>
        private bool isStartDragging(MouseEventArgs e)
        {
            if (dragStartPoint.X > -1 && dragStartPoint.Y > -1)
            {
                var mouseCurrentPos = e.GetPosition(null);
                var diff = dragStartPoint - mouseCurrentPos;
                if (e.LeftButton == MouseButtonState.Pressed && (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    return true;
                }
            }
            return false;
        }
        
        #region Find Track
        private object findDraggingListBoxItem(ListBox listBox, object originalSource)
        {
            // Walks up from the element under the mouse to its ListBoxItem and maps that container
            // back to its data item.
            ListBoxItem listBoxItem = (originalSource as DependencyObject).FindVisualAncestorByType<ListBoxItem>();
            if (listBoxItem != null)
                return listBox.ItemContainerGenerator.ItemFromContainer(listBoxItem);
            return null;
        }

        #endregion Find Track
        private void dragSearchResults(IList<SearchResultData> draggableSearchResults)
        {
            // An empty list starts no drag. Album information is patched into the results before
            // the drag starts.
            if (draggableSearchResults.Count > 0)
            {
                businessLogic.patchAlbumInformation(draggableSearchResults);
                businessLogic.startDrag(draggableSearchResults);
            }
        }
        #endregion Drag&Drop

        private void buttonShowAllResultsOfTrack(object sender, RoutedEventArgs e)
        {
            Button b = (Button)sender;
            if (b.DataContext is ShowAllResultsOfGroupItem)
            {
                ShowAllResultsOfGroupItem item = (ShowAllResultsOfGroupItem)b.DataContext;
                // The group id is the item's itemID, cast to int.
                int groupID = (int)item.ListItemData.itemID;
                item.ShowAll(groupID);
            }
        }


        private void buttonShowMoreOrLessResultsOfTrack(object sender, RoutedEventArgs e)
        {
            Button b = (Button)sender;

            // A search result with a show-more button on its own row expands its group. A track
            // with a show-less button on its row reloads the album tracks instead.
            if (b.DataContext is SearchResultData)
            {
                var item = (SearchResultData)b.DataContext;
                if (item.ShowMoreBtnOnSameListItem)
                    item.ShowAll(item.ListItemData.groupID);
            }
            else if (b.DataContext is SearchTrackData)
            {
                var item = (SearchTrackData)b.DataContext;
                if (item.ShowLessBtnOnSameListItem)
                    businessLogic.refreshCurrentAlbumTracks();
            }
        }

        private void onUrlOfSourcePage_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (sender is FrameworkElement)
            {
                object itemData = (sender as FrameworkElement).DataContext;
                if (itemData is SearchResultData)
                {
                    string url = (itemData as SearchResultData).UrlOfSourcePage;
                    if (!string.IsNullOrEmpty(url))
                    {
                        Uri uri;
                        // Only absolute http or https URLs are opened with the shell; any other
                        // scheme is ignored, and errors from Process.Start are swallowed.
                        if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                        {
                            try
                            {
                                var procInfo = new ProcessStartInfo(url);
                                Process.Start(procInfo);
                            }
                            catch (Exception)
                            {
                                // ignore
                            }
                        }
                    }
                }
            }
        }

        #region double pane search tab

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (dataModel != null)
            {
                // Under 250 units of height, the artist browser is hidden and disabled. Above that
                // it is only enabled again, not shown, so its visibility stays as it was.
                if (ActualHeight < 250)
                {
                    dataModel.IsVisualArtistBrowserVisible = false;
                    dataModel.IsVisualArtistBrowserEnabledBySize = false;
                }
                else
                    dataModel.IsVisualArtistBrowserEnabledBySize = true;
            }
        }

        public void onSimilarButtonToggled()
        {
            // Scroll-together mode is re-evaluated first, because visibility of the artist browser
            // is one of its conditions.
            UpdateScrollTogether();

            updateVisualArtistBrowser(false);
        }

        private void updateVisualArtistBrowser(bool updateItemDisplay)
        {
            // Does nothing while the browser is hidden. A main item that is not an ArtistProposal
            // passes a null artist name.
            if (dataModel.IsVisualArtistBrowserVisible)
            {
                // update visible part
                artistBrowserUserControl.setMainArtist((dataModel.MainItemSelection as ArtistProposal)?.ArtistName, updateItemDisplay, false);
            }
        }

        #endregion double pane view

        #region Handling events from parents

        // call when the selection in MainItem search proposals
        public void onSelectionDoneInSearchProposals(SearchProposalItem proposalItem, bool selectionWasMadeInEditBox)
        {
            if (proposalItem != null)
            {
                // Only a selection that selectMainItemInCurrentTab accepts goes on to the wish
                // handling. A typed-in selection on the wishes tab is also marked as wished if it
                // is not already.
                if (businessLogic.selectMainItemInCurrentTab(proposalItem, false))
                {
                    if (proposalItem is IWishableItem && MainWndStatus.Instance.IsCurrentTabView_Music_Wishes)
                    {
                        businessLogic.updateItemWishedState(proposalItem as IWishableItem);
                        if (selectionWasMadeInEditBox && !(proposalItem as IWishableItem).isWished())
                            businessLogic.setItemWishedState(proposalItem as IWishableItem, true);
                    }
                }
                else if(dataModel.IsMusicZoomTabSelected)
                {
                    // On the music zoom tab, a rejected album, artist or compilation gives no
                    // message; any other proposal type shows a three-second toast near the music
                    // zoom proposal control.
                    string toastText = null;
                    switch (proposalItem.SearchProposalType)
                    {
                        case SearchProposals.ALBUM:
                        case SearchProposals.ARTIST:
                        case SearchProposals.COMPILATION:
                            break;
                        default:
                            toastText = GUIUtils.GetResource("InvalidItemSelection_TabMusicZoom") as string;
                            break;
                    }

                    if (toastText != null)
                    {
                        RSControls.Toast.openToast(toastText, 3000, getExternalSearchProposalControl(SearchTabType.MUSIC_ZOOM));
                    }
                }
            }
        }

        #endregion Handling events from parents

        private void TabSwitched()
        {
            // The data model learns about the switch first, and the main item is applied again
            // only if it is valid for the new tab.
            dataModel.onTabWasSwitched();

            if (dataModel.IsMainItemValidForCurrentTab)
            {
                businessLogic.applyMainItemSelectionInCurrentTab();

                updateVisualArtistBrowser(true);
            }
        }

        bool firstConceptApply = true; // could be replaced by doing in onLoaded

        /// <summary>
        /// The first call always selects something: the concept's proposal, an empty GenreProposal
        /// in the Tormera Universe, or the current main item. Later calls select only a concept's
        /// own proposal. A non-blank search term then opens the current tab's proposal dropdown
        /// instead.
        /// </summary>
        public void applyTormeraConcept(TormeraConcept concept)
        {
            SearchProposalItem proposal = null;

            if (concept.ConceptType == ConceptType.SEARCH_TERM)
            {
                string searchTerm = (concept as TormeraConcept_SearchTerm).SearchTerm;

                // A search term on the first call, or a blank one, leaves the proposal null and
                // falls through to the code below.
                if (!firstConceptApply && !string.IsNullOrWhiteSpace(searchTerm))
                {
                    var ep = getExternalSearchProposalControl(dataModel.SelectedTab);
                    if (ep != null)
                    {
                        ep.openProposalsDropdown((concept as TormeraConcept_SearchTerm).SearchTerm);
                        return;
                    }
                }
            }
            else
            {
                proposal = concept.getProposal();
            }

            if (firstConceptApply)
            {
                // Decides which flag is passed to selectMainItemInCurrentTab; the empty genre
                // start passes false.
                bool applyOnHistory = true;

                if (proposal == null)
                {
                    // Tormera Universe Start without concept
                    if (TormeraInfo.Instance.IsTormeraUniverse)
                    {
                        // Without a concept, a Tormera Universe start selects an empty genre and
                        // hides the result list.
                        proposal = new GenreProposal(string.Empty, string.Empty);
                        dataModel.ShowResultList = false;
                        applyOnHistory = false;
                    }
                    else
                    {
                        proposal = dataModel.MainItemSelection;
                    }
                }

                if (applyOnHistory)
                {
                    // Tormera concept generation is switched off for the proposal before it is
                    // selected.
                    proposal.setGenerateTormeraConcept(false);

                    businessLogic.selectMainItemInCurrentTab(proposal, true);
                    updateProposalsControlsText();
                }
                else
                {
                    proposal.setGenerateTormeraConcept(false);
                    businessLogic.selectMainItemInCurrentTab(proposal, false);
                }

                firstConceptApply = false;
            }
            else
            {
                // A search-term concept whose dropdown could not be opened leaves the proposal
                // null, so nothing is selected.
                if (proposal != null)
                {
                    proposal.setGenerateTormeraConcept(false);
                    businessLogic.selectMainItemInCurrentTab(proposal, false);
                }

            }
        }

        public void onSelectedMusicUniverseItem(string artist)
        {
            // The artist is looked up synchronously by name. Only a lookup with a non-empty
            // ArtistUID leads to a selection.
            var artistData = NewArtistBrowser.ArtistsDataProvider.InstanceUsedByAllOthersExceptMO.getArtistDataByName_Synch(artist);

            if (!string.IsNullOrEmpty(artistData.ArtistUID))
            {
                var artistProposal = new ArtistProposal(artistData);
                // Marked as chosen in the music zoom before it is selected.
                artistProposal.ProposalWasSelectedInMusicZoom = true;
                businessLogic.selectMainItemInCurrentTab(artistProposal, false);
            }
        }

        public void onPlaySelectedMusicUniverseItem(bool isNeedToBePlayed)
        {
            // Ignored before setSearchBusinessLogic has run.
            if (businessLogic != null)
                businessLogic.ForceAutoplay(isNeedToBePlayed);
        }

        #region Handle menu click events

        private void OnArtistsViewOptionSelected(object sender, RoutedEventArgs e)
        {
            // The sender must be a ViewOptionsRadioMenuItem; it is checked and the display options
            // are re-applied.
            var item = sender as ViewOptionsRadioMenuItem;
            item.IsChecked = true;

            MoTabHolder.MoTabBusinessLogic?.onDisplayOptionsChanged();
        }

        #endregion Handle menu click events

        #region small width
        private void mainGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Below the threshold, small-width mode starts except on the Music_Wishes tab;
            // otherwise normal width is restored.
            double smallWidthThreshold = GetResourceDouble("leftSideSmallWidthThreshold");
            if (e.NewSize.Width < smallWidthThreshold && MainWndStatus.Instance.CurrentTabSelection != TormeraTabViews.Music_Wishes)
                EnterSmallWidthMode();
            else
                EnterNormalWidthMode();

            var topRow = TopRowDefinition;
            var bottomRow = BottomRowDefinition;
            // When both rows use star sizing, the smaller row is kept from shrinking below its
            // MinHeight by raising its star value.
            if (topRow.Height.GridUnitType == GridUnitType.Star && bottomRow.Height.GridUnitType == GridUnitType.Star)
            {
                double topStars = topRow.Height.Value;
                double bottomStars = bottomRow.Height.Value;
                double availableHeight = (sender as FrameworkElement).ActualHeight - gridSplitterForMUAndArtistBroswerControl.ActualHeight;

                if (topRow.ActualHeight < bottomRow.ActualHeight)
                {
                    double topMinHeight = topRow.MinHeight;
                    // For example, with 1* over 2*, 300 units available and a top MinHeight of
                    // 120, the top row would get 100, so it becomes 2*120/(300-120), about 1.33*,
                    // which gives it exactly 120.
                    if (topStars / (topStars + bottomStars) * availableHeight < topMinHeight)
                        topRow.Height = new GridLength(bottomStars * topMinHeight / (availableHeight - topMinHeight), GridUnitType.Star);
                }
                else
                {
                    double bottomMinHeight = bottomRow.MinHeight;
                    if (bottomStars / (topStars + bottomStars) * availableHeight < bottomMinHeight)
                        bottomRow.Height = new GridLength(topStars * bottomMinHeight / (availableHeight - bottomMinHeight), GridUnitType.Star);
                }
            }
        }

        /// <summary>
        /// Does nothing if the mode is already on. Each setting it overrides is saved first, so
        /// EnterNormalWidthMode can put it back.
        /// </summary>
        private void EnterSmallWidthMode()
        {
            if (dataModel.IsSmallWidthMode)
                return;

            dataModel.IsSmallWidthMode = true;
            SetSmallWidth();

            // The current artists display type is saved before small images are forced.
            if (!MoViewOptionsViewModel.Instance.ShowArtistsSmallImages)
            {
                desiredDisplayType = MoViewOptionsViewModel.Instance.ArtistsDisplayType;
                MoViewOptionsViewModel.Instance.ShowArtistsSmallImages = true;
                MoTabHolder.MoTabBusinessLogic?.onDisplayOptionsChanged();
            }

            // The current search view is saved before the list view is forced, and the search is
            // rerun to show it.
            if (!dataModel.IsArtistTracksViewMode_List)
            {
                desiredSearchViewType = dataModel.SelectedSearchView;
                dataModel.IsArtistTracksViewMode_List = true;
                businessLogic.startSearchForCurrentProposal(false);
            }
        }

        /// <summary>
        /// Does nothing unless small-width mode is on. Only the settings that small-width mode
        /// saved are restored, and each restore is followed by the matching refresh.
        /// </summary>
        private void EnterNormalWidthMode()
        {
            if (!dataModel.IsSmallWidthMode)
                return;

            dataModel.IsSmallWidthMode = false;
            SetNormalWidth();

            if (desiredDisplayType.HasValue)
            {
                MoViewOptionsViewModel.Instance.ArtistsDisplayType = desiredDisplayType.Value;
                desiredDisplayType = null;
                MoTabHolder.MoTabBusinessLogic?.onDisplayOptionsChanged();
            }

            if (desiredSearchViewType.HasValue)
            {
                dataModel.SelectedSearchView = desiredSearchViewType.Value;
                desiredSearchViewType = null;
                businessLogic.startSearchForCurrentProposal(false);
            }
        }

        /// <summary>
        /// Hovering widens the element for as long as the mouse stays inside; the handlers check
        /// the mode each time.
        /// </summary>
        private void RegisterListBoxForSmallWidthMode(UIElement element)
        {
            element.MouseEnter += SmallWidthModeDependentListBox_MouseEnter;
            element.MouseLeave += SmallWidthModeDependentListBox_MouseLeave;
        }

        private void SmallWidthModeDependentListBox_MouseEnter(object sender, MouseEventArgs e)
        {
            if (dataModel.IsSmallWidthMode)
            {
                SetNormalWidth();
            }
        }

        private void SmallWidthModeDependentListBox_MouseLeave(object sender, MouseEventArgs e)
        {
            if (dataModel.IsSmallWidthMode)
            {
                SetSmallWidth();
            }
        }

        /// <summary>
        /// Clearing the local column width lets the width from markup or styles apply again.
        /// </summary>
        private void SetNormalWidth()
        {
            compilationsListBoxContainer.Width = GetResourceDouble("widthOfLeftSideColumnIncludingMargin");
            leftColumndDefinition.SetValue(ColumnDefinition.WidthProperty, DependencyProperty.UnsetValue);
        }

        /// <summary>
        /// The column width is set locally from artistsListBox_SmallWidth.
        /// </summary>
        private void SetSmallWidth()
        {
            compilationsListBoxContainer.Width = GetResourceDouble("widthOfLeftSideColumnIncludingMargin_SmallWidth");
            leftColumndDefinition.SetValue(ColumnDefinition.WidthProperty, new GridLength(GetResourceDouble("artistsListBox_SmallWidth")));
        }

        /// <summary>
        /// leftSideSmallWidthThreshold falls back to 520 and
        /// widthOfLeftSideColumnIncludingMargin_SmallWidth to 95 when the resource is missing.
        /// artistsListBox_SmallWidth always returns 58. Any other key must exist as a double
        /// resource, or the cast throws.
        /// </summary>
        private double GetResourceDouble(string resKey)
        {
            if (resKey == "leftSideSmallWidthThreshold" && !GUIUtils.ExistsResource(resKey))
                return 520;

            if (resKey == "widthOfLeftSideColumnIncludingMargin_SmallWidth" && !GUIUtils.ExistsResource(resKey))
                return 95;

            if (resKey == "artistsListBox_SmallWidth")
                return 58;

            return (double)GUIUtils.GetResource(resKey);
        }

        /// <summary>
        /// Scroll-together counts as on exactly while the container holds a top element.
        /// </summary>
        private bool IsScrollTogetherEnabled => scrollableListBoxItemContainer.TopElement != null;

        /// <summary>
        /// Needed only in the search tab with the list view, when the artist browser is allowed and
        /// visible.
        /// </summary>
        private bool IsScrollTogetherNeeded => //
            dataModel.IsVisualArtistBrowserAllowed && //
            artistBrowserUserControl.Visibility == Visibility.Visible && //
            dataModel.IsArtistTracksViewMode_List && //
            dataModel.IsSearchTabSelected;

        private void LinkTracksAndSearchResultsLists()
        {
            scrollableListBoxItemContainer.DataContext = dataModel;
            searchFilterToolbar.DataContext = dataModel;
            // The container is handed to the tracks collection as its PinnedItem, which places the
            // moved artist browser and toolbar inside the tracks list.
            dataModel.TracksAndSearchResults.PinnedItem = scrollableListBoxItemContainer;
            dataModel.PropertyChanged += CommonSW_PropertyChanged;
            IsVisibleChanged += (s, e) => UpdateScrollTogether();
        }

        private void UpdateScrollTogether()
        {
            // Skipped while hidden; the IsVisibleChanged handler calls it again once the control
            // is shown. The flag blocks re-entry from events raised while elements change parents.
            if (!IsVisible || updatingScrollTogether)
                return;

            updatingScrollTogether = true;
            try
            {
                // Switches only when the current state differs from the needed one, so repeated
                // calls do nothing.
                if (!IsScrollTogetherEnabled && IsScrollTogetherNeeded)
                    EnableScrollTogether();
                else if (IsScrollTogetherEnabled && !IsScrollTogetherNeeded)
                    DisableScrollTogether();
            }
            finally
            {
                updatingScrollTogether = false;
            }
        }

        private void EnableScrollTogether()
        {
            // The starting height comes from the persisted SimilarHeight top value, with the top
            // row's current height as the fallback.
            var rowHeightWrapper = GridRowHeightWrapper.SimilarHeight;

            // remember TopHeight
            var topHeight = TopRowDefinition.ActualHeight;
            try
            {
                var gridLengthConverter = new GridLengthConverter();
                // A star value is turned into units using the bottom row's stars. For example, "*"
                // over 2* in a 600 unit grid gives 200. An unparsable value or Auto keeps the
                // fallback.
                var gridLength = (GridLength)gridLengthConverter.ConvertFromInvariantString(rowHeightWrapper.Top);
                if (gridLength.IsStar)
                {
                    topHeight = gridLength.Value / (gridLength.Value + BottomRowDefinition.Height.Value) * 
                        mainGridForAllTabsExceptNews.ActualHeight;
                }
                else if (gridLength.IsAbsolute)
                {
                    topHeight = gridLength.Value;
                }
            }
            catch (Exception) { }

            scrollableListBoxItemContainer.VABRowDefinition.Height = new GridLength(topHeight);

            TopRowDefinition.Visible = false;

            // An element can have only one parent, so both elements are detached before the
            // container takes them.
            parentOfArtistBrowserAndArtistsListBox.DisconnectFromParent();
            searchFilterToolbar.DisconnectFromParent();

            scrollableListBoxItemContainer.TopElement = parentOfArtistBrowserAndArtistsListBox;
            scrollableListBoxItemContainer.BottomElement = searchFilterToolbar;

            // The binding is cleared first so the collapsed value is not overwritten when the
            // bound values change; DisableScrollTogether restores the binding.
            BindingOperations.ClearBinding(gridSplitterForMUAndArtistBroswerControl, UIElement.VisibilityProperty);
            gridSplitterForMUAndArtistBroswerControl.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Turns the container's top row height back into a star value for the top row. For
        /// example, a 200 unit row in an 800 unit bottom row with 2* gives 200/600*2, about 0.67*.
        /// </summary>
        private void DisableScrollTogether()
        {
            // set relative height
            var fixedHeight = (scrollableListBoxItemContainer.VABRowDefinition.ActualHeight / 
                (BottomRowDefinition.ActualHeight - scrollableListBoxItemContainer.VABRowDefinition.ActualHeight)) * BottomRowDefinition.Height.Value;
            // A division by zero (NaN) or a negative result falls back to 1*.
            if (double.IsNaN(fixedHeight) || fixedHeight < 0)
                fixedHeight = 1;
            TopRowDefinition.Height = new GridLength(fixedHeight, GridUnitType.Star);

            // The container lets go of both elements before they are added back to their original
            // parents.
            scrollableListBoxItemContainer.TopElement = null;
            scrollableListBoxItemContainer.BottomElement = null;

            topRowGrid.Children.Add(parentOfArtistBrowserAndArtistsListBox);
            parentOfFilterToolbar.Children.Add(searchFilterToolbar);

            TopRowDefinition.Visible = true;

            // Restores the splitter's visibility binding: it shows when either the top artists tab
            // is not selected or the layout is not horizontal. The top row's visibility follows
            // the artist browser panel again.
            var multibinding = new MultiBinding() { Converter = new Converters.BooleanOrToVisibleOrCollapsedMultiConverter() };
            multibinding.Bindings.Add(new Binding("IsTopArtistsTabSelected") { Converter = new Converters.BoolNegationConverter() });
            multibinding.Bindings.Add(new Binding("HorizontalLayout") { Source = MoViewOptionsViewModel.Instance, Converter = new Converters.BoolNegationConverter() });
            gridSplitterForMUAndArtistBroswerControl.SetBinding(UIElement.VisibilityProperty, multibinding);
            TopRowDefinition.SetBinding(RowDefinitionExtended.VisibleProperty, new Binding("IsVisible") { Source = parentOfArtistBrowserAndArtistsListBox });
        }

        private void CommonSW_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only these data model properties affect scroll-together mode.
            switch (e.PropertyName)
            {
                case "SelectedSearchView":
                case "SelectedTab":
                case "IsVisualArtistBrowserAllowed":
                    UpdateScrollTogether();
                    break;
            }
        }

        private void artistBrowserUserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Ignored before loading. The handler is detached during the update because it moves
            // the artist browser, whose visibility change would call it again.
            if (!IsLoaded)
                return;

            artistBrowserUserControl.IsVisibleChanged -= artistBrowserUserControl_IsVisibleChanged;

            UpdateScrollTogether();

            artistBrowserUserControl.IsVisibleChanged += artistBrowserUserControl_IsVisibleChanged;
        }

        private void TracksAndSearchResults_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var observableCollection = sender as ObservableCollection<object>;

            // New header items get a counter box, which UpdatePreviousGroupItemCount fills after a
            // short delay once the whole batch has been added.
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems.OfType<IRichPanelItem>())
                {
                    if (item.isHeaderItem())
                        item.SetExtendedData("PreviousGroupItemCount", new HeaderItemExtension.IntBox());
                }
                TormeraComponents.Utils.DelayHelper.Delay(0.1, UpdatePreviousGroupItemCount, sender as IList);
            }
        }

        /// <summary>
        /// Counts the normal items before each header and stores that count in the header. For
        /// example, N, N, H1, N, H2 gives H1 a count of 2 and H2 a count of 1. A header with no
        /// items before it keeps its old value.
        /// </summary>
        private static void UpdatePreviousGroupItemCount(IList list)
        {
            var Count = 0;

            foreach (var item in list.OfType<IRichPanelItem>())
            {
                if (item.isNormalItem())
                    Count++;

                if (item.isHeaderItem())
                {
                    if (Count > 0)
                    {
                        var counter = item.GetExtendedData<HeaderItemExtension.IntBox>("PreviousGroupItemCount", null);
                        if (counter != null)
                            counter.Value = Count;

                        Count = 0;
                    }
                }
            }
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (dataModel == null)
            {
                return;
            }

            // Runs once, on the first time the control becomes visible after the data model is
            // set.
            if ((bool)e.NewValue == true && firstVABHeightAdaptation)
            {
                firstVABHeightAdaptation = false;

                double mainWindowAvailableHeight = 0;
                if (Application.Current != null && Application.Current.MainWindow != null)
                {
                    mainWindowAvailableHeight = Application.Current.MainWindow.ActualHeight;
                    // The window height is divided by the zoom factor, so the 900 check uses
                    // unzoomed units. For example, 1080 at zoom 1.25 gives 864, so the browser
                    // starts hidden.
                    mainWindowAvailableHeight /= GUIUtils.GetZoomFactor();
                }

                // A stored choice wins. Only the very first run decides by height and marks the
                // setting as initialized.
                if (CSearchMusicConfig.Instance.IsSearchVABInitialized)
                {
                    dataModel.IsVisualArtistBrowserVisible = CSearchMusicConfig.Instance.IsSearchVABVisible;
                }
                else
                {
                    CSearchMusicConfig.Instance.IsSearchVABInitialized = true;
                    dataModel.IsVisualArtistBrowserVisible = mainWindowAvailableHeight >= 900;
                }

                updateVisualArtistBrowser(true);
            }
        }
        #endregion small width

        /// <summary>
        /// Two row heights as GridLength strings, read from and written back to CSearchMusicConfig
        /// properties found by name. Default has no such properties and is never persisted.
        /// </summary>
        public class GridRowHeightWrapper : BindableObject
        {
            static GridRowHeightWrapper()
            {
                Default = new GridRowHeightWrapper();
                SimilarHeight = new GridRowHeightWrapper("SimilarTopHeight", "SimilarBottomHeight");
                ListViewHeight = new GridRowHeightWrapper("ListViewTopHeight", "ListViewBottomHeight");
                MusicZoomHeight = new GridRowHeightWrapper("MusicZoomTopHeight", "MusicZoomBottomHeight");

                // List view and music zoom heights must both be star values; otherwise both are
                // reset to "*" and "2*". SimilarHeight is not checked, which is why
                // EnableScrollTogether also accepts absolute values.
                if (!ListViewHeight.top.Contains("*") || !ListViewHeight.bottom.Contains("*"))
                {
                    ListViewHeight.top = "*";
                    ListViewHeight.bottom = "2*";
                }

                if (!MusicZoomHeight.top.Contains("*") || !MusicZoomHeight.bottom.Contains("*"))
                {
                    MusicZoomHeight.top = "*";
                    MusicZoomHeight.bottom = "2*";
                }
            }

            public static GridRowHeightWrapper Default { get; }
            public static GridRowHeightWrapper SimilarHeight { get; }
            public static GridRowHeightWrapper ListViewHeight { get; }
            public static GridRowHeightWrapper MusicZoomHeight { get; }
            private System.Reflection.PropertyInfo topProperty;
            private System.Reflection.PropertyInfo bottomProperty;
            private string top = "*";
            private string bottom = "2*";

            private GridRowHeightWrapper() { }

            /// <summary>
            /// A missing config property leaves its PropertyInfo null. The value then defaults to
            /// "*" or "2*" and is never saved.
            /// </summary>
            private GridRowHeightWrapper(string persistentSettingTopName, string persistentSettingBottomName)
            {
                topProperty = typeof(CSearchMusicConfig).GetProperty(persistentSettingTopName);
                bottomProperty = typeof(CSearchMusicConfig).GetProperty(persistentSettingBottomName);
                top = topProperty?.GetValue(CSearchMusicConfig.Instance) as string ?? "*";
                bottom = bottomProperty?.GetValue(CSearchMusicConfig.Instance) as string ?? "2*";
            }

            public string Top
            {
                get { return top; }
                // Stores the value and asks for a delayed change notification; the write to the
                // config happens in AfterPropertyChanged.
                set { top = value; DelayNotify(1, nameof(Top)); }
            }
            public string Bottom
            {
                get { return bottom; }
                set { bottom = value; DelayNotify(1, nameof(Bottom)); }
            }

            /// <summary>
            /// Writes the changed value back to its CSearchMusicConfig property once the base class
            /// reports the change.
            /// </summary>
            protected override void AfterPropertyChanged(string propertyName)
            {
                base.AfterPropertyChanged(propertyName);
                switch (propertyName)
                {
                    case nameof(Top):
                        topProperty?.SetValue(CSearchMusicConfig.Instance, top);
                        break;
                    case nameof(Bottom):
                        bottomProperty?.SetValue(CSearchMusicConfig.Instance, bottom);
                        break;
                }
            }
        }

        private void menuItemToggleMusicZoomFullScreen_Click(object sender, RoutedEventArgs e)
        {
            musicUniverseUserControl.OpenMusicZoomInFullScreen();
        }

        private void onMenuItemShowFiltersBar_Click(object sender, RoutedEventArgs e) => searchFilterToolbar.toggleVisibility();
        /// <summary>
        /// Toggles the artist browser and then re-evaluates scroll-together mode and the browser's
        /// content.
        /// </summary>
        private void onMenuItemShowSimilarArtists_Click(object sender, RoutedEventArgs e)
        {
            dataModel.IsVisualArtistBrowserVisible = !dataModel.IsVisualArtistBrowserVisible;
            onSimilarButtonToggled();
        }

        private void onMenuItemArtistsOverview_Click(object sender, RoutedEventArgs e)
        {
            // Switches to the list view and reruns the search so the new view is filled.
            dataModel.IsArtistTracksViewMode_List = true;
            businessLogic.startSearchForCurrentProposal(false);
        }

        private void onMenuItemAlbumColumnLess_Click(object sender, RoutedEventArgs e)
        {
            // Sets the album view mode, reruns the search and then reloads the current album
            // tracks.
            dataModel.IsArtistTracksViewMode_Albums_ShowBestResult = true;
            businessLogic.startSearchForCurrentProposal(false);

            businessLogic.refreshCurrentAlbumTracks();
        }

        private void onMenuItemAlbumColumnMore_Click(object sender, RoutedEventArgs e)
        {
            dataModel.IsArtistTracksViewMode_Albums_ShowMoreResults = true;
            businessLogic.startSearchForCurrentProposal(false);

            businessLogic.refreshCurrentAlbumTracks();
        }

        private void onMenuItemTopSongsLess_Click(object sender, RoutedEventArgs e)
        {
            // true shows the best results first; the "more" handler sets false. Both rerun the
            // search and reload the tracks.
            dataModel.TopSongs_InitiallyShowBestResults = true;
            businessLogic.startSearchForCurrentProposal(false);

            businessLogic.refreshCurrentAlbumTracks();
        }

        private void onMenuItemTopSongsMore_Click(object sender, RoutedEventArgs e)
        {
            dataModel.TopSongs_InitiallyShowBestResults = false;
            businessLogic.startSearchForCurrentProposal(false);

            businessLogic.refreshCurrentAlbumTracks();
        }
    }
}
