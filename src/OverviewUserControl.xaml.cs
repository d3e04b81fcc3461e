/*
 * Shows grouped overview results (tracks, albums, playlists, artists and stations) and fits their
 * grids to the available width. Setting BusinessLogic makes its Vm the DataContext, then
 * recalculates column counts and reorders the groups. OverviewLoaded reads sizes from resources,
 * and width changes recalculate columns later through the dispatcher. Each list box gets a
 * playlist, an overlay command menu and drag-drop support when it loads; which variants it gets
 * depends on whether the control sits inside a MusicUserControl. The main item selection decides
 * the group order, and the control shows an empty template whenever it is hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Threading.Tasks;
using BelsaTra.Utils;
using System.Windows.Controls.Primitives;
using Music;
using BelsaTra.RSControls.CommandMenuFramework;
using SearchMusic;
using BelsaTra.RSControls;
using MediaManager.ViewModel;
using MediaManager;
using BelsaTra.ArtistBrowser;
using TormeraComponents.TormeraConcept_MultipleSelection;
using CytaRo.MediaManager;
using BelsaTra.Utils.Commands;
using MediaManager.TabPlaylists;
using MediaManager.Model;
using Wishlist;
using ManagedInterfaces;
using jData;
using SolneTor;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for OverviewUserControl.xaml
    /// </summary>
    public partial class OverviewUserControl : UserControl
    {
        #region Dependency properties
        /// <summary>
        /// Written by RearrangeCategories from the SearchProposalType of the current main item,
        /// every time the categories are rearranged.
        /// </summary>
        public static readonly DependencyProperty MainItemSelectionTypeProperty =
            DependencyProperty.Register(
                "MainItemSelectionType",
                typeof(SearchProposals),
                typeof(OverviewUserControl));

        /// <summary>
        /// A value of 0 makes RearrangeCategories fall back to 3 track rows.
        /// </summary>
        public int InitialTrackRows { get; set; }

        /// <summary>
        /// Null means no tile limit: the lifted multiplication in RecalculateLayout then yields
        /// null, and TilesLimit becomes int.MaxValue.
        /// </summary>
        public int? MaxTileRows { get; set; }
        /// <summary>
        /// Copied into Vm.ArtistRows for selection types that reach the default branch of
        /// RearrangeCategories; MaxSimilarArtistRows is used for Artists, RadioStations and Tracks.
        /// </summary>
        public int MaxTopArtistRows { get; set; }
        public int MaxSimilarArtistRows { get; set; }

        /// <summary>
        /// Set by RecalculateLayout as the available width divided by one tile's width plus its
        /// horizontal padding, rounded down.
        /// </summary>
        public static readonly DependencyProperty TileColumnsProperty =
            DependencyProperty.Register(
                "TileColumns",
                typeof(int),
                typeof(OverviewUserControl));

       public int TileColumns
{
            get { return (int)GetValue(TileColumnsProperty); }
            set { SetValue(TileColumnsProperty, value); }
        }

        /// <summary>
        /// Attached and inherited, so a value set on an element reaches all its descendants unless
        /// they override it; it defaults to false.
        /// </summary>
        public static readonly DependencyProperty IsTopHitsProperty =
            DependencyProperty.RegisterAttached(
            "IsTopHits",
            typeof(bool),
            typeof(OverviewUserControl),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static bool GetIsTopHits(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsTopHitsProperty);
        }

        public static void SetIsTopHits(DependencyObject obj, bool value)
        {
            obj.SetValue(IsTopHitsProperty, value);
        }

        /// <summary>
        /// Inherited attached flag like IsTopHits, except that it defaults to true.
        /// </summary>
        public static readonly DependencyProperty DoesListHaveCoversProperty =
            DependencyProperty.RegisterAttached(
            "DoesListHaveCovers",
            typeof(bool),
            typeof(OverviewUserControl),
            new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.Inherits));

        public static bool GetDoesListHaveCovers(DependencyObject obj)
        {
            return (bool)obj.GetValue(DoesListHaveCoversProperty);
        }

        public static void SetDoesListHaveCovers(DependencyObject obj, bool value)
        {
            obj.SetValue(DoesListHaveCoversProperty, value);
        }

        /// <summary>
        /// Inherited attached flag that defaults to false.
        /// </summary>
        public static readonly DependencyProperty TwoLinesModeProperty =
            DependencyProperty.RegisterAttached(
            "TwoLinesMode",
            typeof(bool),
            typeof(OverviewUserControl),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static bool GetTwoLinesMode(DependencyObject obj)
        {
            return (bool)obj.GetValue(TwoLinesModeProperty);
        }

        public static void SetTwoLinesMode(DependencyObject obj, bool value)
        {
            obj.SetValue(TwoLinesModeProperty, value);
        }
        #endregion

        #region Variables
        /// <summary>
        /// Subtracted from every width passed to RecalculateLayout, both in the BusinessLogic
        /// setter and on size changes.
        /// </summary>
        private const int scrollbarWidth = 15;

        // UI defined constants
        private double container_Tile_Width;
        /// <summary>
        /// This and the sizes below stay 0 until OverviewLoaded reads them from resources.
        /// </summary>
        private double container_Artist_Width;
        private double container_Tracks_MinWidth;
        private double container_Tracks_Height;
        private double expanderArrow_Height;
        private Thickness container_Tile_Padding;
        private Thickness container_Artist_Padding;

        /// <summary>
        /// Source of Vm; while it is null, RearrangeCategories and RecalculateLayout return without
        /// doing anything.
        /// </summary>
        private OverviewBusinessLogic businessLogic;
        #endregion

        #region Properties
        /// <summary>
        /// Null until a business logic is assigned.
        /// </summary>
        public OverviewDataModel Vm
        {
            get { return businessLogic?.Vm; }
        }

        public OverviewBusinessLogic BusinessLogic
        {
            get
            {
                return businessLogic;
            }
            // The order matters: DataContext is set first so bindings see the new model, then
            // columns are computed and groups reordered. Before the control has been measured,
            // ActualWidth is 0, so 0 - 15 is negative and RecalculateLayout returns early.
            set
            {
                businessLogic = value;

                DataContext = Vm;
                RecalculateLayout(ActualWidth - scrollbarWidth);
                RearrangeCategories();
            }
        }

        public SearchProposals MainItemSelectionType
        {
            get { return (SearchProposals)GetValue(MainItemSelectionTypeProperty); }
            set { SetValue(MainItemSelectionTypeProperty, value); }
        }
        
        /// <summary>
        /// Holds the template from XAML so OverviewIsVisibleChanged can put it back after the empty
        /// one has been shown.
        /// </summary>
        private ControlTemplate initialTemplate;
        #endregion

        #region Constructor
        /// <summary>
        /// Subscribes to the singleton's MainItemSelectionChanged so groups are reordered on every
        /// selection change. It then swaps in EmptyTemplate, keeping the real template unused until
        /// the control becomes visible.
        /// </summary>
        public OverviewUserControl()
        {
            InitializeComponent();

            // RearrangeCategories whenever MainItemSelection changes
            MusicBusinessLogic.Instance.DataModel.MainItemSelectionChanged += (s, e) =>
            {
                RearrangeCategories();
            };

            initialTemplate = Template;
            Template = Resources["EmptyTemplate"] as ControlTemplate;
        }
        #endregion

        /// <summary>
        /// Applies the real template while visible and EmptyTemplate otherwise, so the templated
        /// content is built again each time the control becomes visible.
        /// </summary>
        private void OverviewIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible == true)
                this.Template = initialTemplate;
            else
                this.Template = Resources["EmptyTemplate"] as ControlTemplate;
        }

        /// <summary>
        /// Both casts assume the resources are a double and a Thickness. Only the categories are
        /// rearranged here; the new widths take effect on the next RecalculateLayout.
        /// </summary>
        private void OverviewLoaded(object sender, RoutedEventArgs e)
        {
            container_Tile_Width = (double)GUIUtils.GetResource("Overview_Tiles_Width", Resources);
            container_Artist_Width = (double)GUIUtils.GetResource("Overview_Artists_Width", Resources);
            container_Tracks_MinWidth = (double)GUIUtils.GetResource("Overview_Tracks_MinWidth", Resources);
            container_Tracks_Height = (double)GUIUtils.GetResource("Overview_Tracks_Height", Resources);
            expanderArrow_Height = (double)GUIUtils.GetResource("Overview_ExpanderArrow_Height", Resources);
            container_Tile_Padding = (Thickness)GUIUtils.GetResource("Overview_Tiles_Padding", Resources);
            container_Artist_Padding = (Thickness)GUIUtils.GetResource("Overview_Artists_Padding", Resources);

            RearrangeCategories();
        }

        /// <summary>
        /// Wires a list box for playback and commands. Inside a MusicUserControl it uses the music
        /// command menu bound to MusicTabVm; otherwise it uses the search menu bound to the search
        /// data model. albumsList and playlistsList get album-style playlists, and other lists get
        /// track playlists with auto-play-next and shuffle. Only the search menu is initialized
        /// with the playlist. Last come the playlist, the overlay menu and drag-drop.
        /// </summary>
        private void ListBox_Loaded(object sender, RoutedEventArgs e)
        {     
            var listBox = (sender as ListBox);

            PlayListForListBoxImpl playList = null;
            CommandMenu cm = null;

            // The ancestor search starts from this control rather than from the list box, so all
            // lists in one control take the same branch.
            if ((GUIUtils.FindAncestor<MediaManager.MusicUserControl>(this)) != null)
            {
                cm = new CommandMenuOverview_Music { DataContext = MoManager.Instance.MusicTabVm };
               
                // Compares against the generated fields by reference, not by name.
                if (sender == albumsList || sender == playlistsList)
                    playList = new OverviewPlaylistForAlbums_MyMusic(this, listBox);
                else
                    playList = new CustomPlaylistForListBox(listBox) { HasAutoPlayNextFeature = true, CanShuffle = true };
            }
            else
            {
                if (sender == albumsList || sender == playlistsList)
                    playList = new OverviewPlaylistForAlbums_Search(this, listBox);
                else
                    playList = new PlayListForSearchTracksOfAlbums("SEARCH OverviewUserControl", "MultiSelectionItemDisplayData_Summary_SearchTracks", listBox, SearchMusicBusinessLogic.Instance) { HasAutoPlayNextFeature = true, CanShuffle = true };
                    
                cm = new CommandMenuOverview_Search { DataContext = SearchMusicBusinessLogic.Instance.DataModel };
                ((cm as CommandMenuOverview_Search))?.Initialize(playList);
            }

            // The playlist is attached before the overlay menu and drag-drop are set up.
            CommonPlayListImpl.SetPlayList(listBox, playList);

            OverlayHelper.SetOverlayCommandMenu(listBox, cm);

            InitializeDragDrop(listBox);

        }


        /// <summary>
        /// Runs the common setup, then records the list so WaitForExpandedList can tell when it is
        /// bound to the expanded tile.
        /// </summary>
        private void ExpandedList_Loaded(object sender, RoutedEventArgs e)
        {
            ListBox_Loaded(sender, e);
            CurrentExpandedListBox = sender as ListBox;
        }

        public ListBox CurrentExpandedListBox { get; private set; }

        /// <summary>
        /// Polls every 50 ms until either no tile is expanded or the expanded list's DataContext is
        /// the expanded tile. There is no timeout, so it waits as long as that condition stays
        /// false.
        /// </summary>
        public async Task WaitForExpandedList()
        {
            while (Vm.ExpandedTile != null && CurrentExpandedListBox?.DataContext != Vm.ExpandedTile)
                await Task.Delay(50);
        }


        #region Drag Drop
        /// <summary>
        /// Each list gets its own manager keyed "ListBoxOverview", which allows multi-item drags.
        /// Drops are accepted only by album, playlist and expanded lists, onto album tiles or user
        /// playlists.
        /// </summary>
        private static void InitializeDragDrop(ListBox listBox)
        {
            var dragdrop = new DragDropManager.ListViewDragDropManager<object>(listBox, "ListBoxOverview");
            dragdrop.MultipleDragDrop = true;
            // Items that are in inline edit mode cannot start a drag.
            dragdrop.IsSelectedItemDraggable += (d) => { return !InlineEditorHelper.GetIsInlineEditMode(d.VisualSourceItem); };
            dragdrop.OnStartDragging += (d) =>
            {
                // Besides the explorer data, the drag carries the wish items of the selected
                // entries under the List<BaseWish> type. Only selected items that implement
                // IWishableItem contribute to that list.
                DragDropHelper.StartDragToExplorer(listBox.SelectedItems, d);
                //set a datatype so we know it's Tormera stuff (for playlist assigning)
                d.SetData(typeof(List<BaseWish>), listBox.SelectedItems.OfType<IWishableItem>().Select((w) => { return w.getWishItem(); }).ToList());
            };

            // Matches lists by Name string, so any other list, such as tracksList, rejects every
            // drop.
            dragdrop.CanAcceptData += (d) =>
            {
                if (listBox.Name == "albumsList" || listBox.Name == "playlistsList" || listBox.Name == "ExpandedList")
                    return true;

                return false;
            };

            // Returns INVALID for drags that come from a playlist or carry no media files. It
            // returns ITEM for an album tile when at least one file's album or artist name differs
            // from the tile's, and for a playlist tile backed by a UserPlaylist. Example: if both
            // dragged files already have the tile's album and artist, the result is INVALID; if
            // one comes from another album, it is ITEM.
            dragdrop.GetDragTarget += (d) =>
            {
                if (DragDropHelper.IsSourceFromPlaylist(d))
                    return DragDropManager.DragInfo.eDropTarget.INVALID;

                if (DragDropHelper.GetMediaFileVms(d).Any() == false)
                    return DragDropManager.DragInfo.eDropTarget.INVALID;

                var mediaFiles = DragDropHelper.GetMediaFileVms(d);

                //OK for dragging to albums WITHIN the same collection
                if (d.TargetItem is OverviewAlbumItem oiDragTarget)
                {
                    // When the Source is not an AlbumFileGroup, both names are null, and any file
                    // with an album or artist name makes the comparison below true.
                    string artist = (oiDragTarget.Source as AlbumFileGroup)?.ItemDisplayData.Artist;
                    string album = (oiDragTarget.Source as AlbumFileGroup)?.ItemDisplayData.Album;

                    if (mediaFiles.Any(f => f.Album?.Name != album || f.ArtistToUse?.Name != artist))    //don't allow move if files are contained in this same group
                        return DragDropManager.DragInfo.eDropTarget.ITEM;
                }
                else if (d.TargetItem is OverviewPlaylistItem oiPlaylist && oiPlaylist.Source is PlaylistVm playlistVm && playlistVm.Playlist is UserPlaylist userPlaylist)
                {
                    return DragDropManager.DragInfo.eDropTarget.ITEM;
                }

                return DragDropManager.DragInfo.eDropTarget.INVALID;
            };

            // Takes the media files once as an array so every tag edit works on the same set.
            // Album drops are retagged inside one wrapped command; playlist drops add the files to
            // the user playlist.
            dragdrop.OnDrop += (d) =>
            {
                var mediaFiles = DragDropHelper.GetMediaFileVms(d).ToArray();

                if (d.TargetItem is OverviewAlbumItem oiDragTarget)
                {
                    if (oiDragTarget.Source is AlbumFileGroup albumGroup)
                    {
                        CommandsManager.Default.WrapInOneCommand(() =>
                        {
                            //mark non-music files as audio files
                            EditTagCommand.CreateNew(MoColumns.MediaType, MediaTypes.AllAudioFiles_DoNotUse).Execute(mediaFiles.Where(mf => mf.Entity.IsMusic == false).ToArray());
                            // The MediaType edit comes first, so non-music files are marked as
                            // audio before they get the album tags.
                            EditTagCommand.CreateNew(MoColumns.Album, albumGroup.ItemDisplayData.Album).Execute(mediaFiles);

                            EditTagCommand.CreateNew(MoColumns.Artist, albumGroup.ItemDisplayData.Artist).Execute(mediaFiles);
                            // AlbumArtist is set to the group's Artist value, the same value
                            // written to Artist.
                            EditTagCommand.CreateNew(MoColumns.AlbumArtist, albumGroup.ItemDisplayData.Artist).Execute(mediaFiles);

                            // A Year of 0 is skipped, so the files' existing release years are
                            // left as they are.
                            if (albumGroup.ItemDisplayData.Year != 0)
                                EditTagCommand.CreateNew(MoColumns.ReleaseYear, albumGroup.ItemDisplayData.Year).Execute(mediaFiles);
                        }, null, null);
                    }
                }
                else if (d.TargetItem is OverviewPlaylistItem oiPlaylist)
                {
                    // Passes the media files from GetMediaFiles to AddToPlaylist, not the view
                    // models used for the album case.
                    if (oiPlaylist.Source is PlaylistVm playlistVm && playlistVm.Playlist is UserPlaylist userPlaylist)
                        MoManager.Instance.PlaylistsTabBusinessLogic.AddToPlaylist(userPlaylist, DragDropHelper.GetMediaFiles(d));
                }
            };
        }
        #endregion

        /// <summary>
        /// Reacts only to width changes. The width is captured when the event fires, and the
        /// recalculation is queued at Loaded priority instead of running inside the size change.
        /// </summary>
        private void OverviewSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.WidthChanged)
            {
                var newWidth = e.NewSize.Width;

                UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded, () =>
                {
                    this.RecalculateLayout(newWidth - scrollbarWidth);
                });
            }
        }


        /// <summary>
        /// Returns when there is no Vm. On every call it updates MainItemSelectionType, scrolls to
        /// the top and resets the track rows. The groups are reordered only when the selection type
        /// differs from the last one handled.
        /// </summary>
        private void RearrangeCategories()
        {
            if (Vm == null)
                return;

            var item = Music.MusicBusinessLogic.Instance.DataModel.MainItemSelection;
            this.MainItemSelectionType = item.SearchProposalType;

            scrollContainer.ScrollToHome();

            // Uses TrackRows as it was before the reset below. Example: 5 rows with a track height
            // of 40 give 5 × (40 + 11) = 255.
            tracksPlaceHolder.Height = Vm.TrackRows * (container_Tracks_Height + 11);
            Vm.TrackRows = InitialTrackRows != 0 ? InitialTrackRows : 3;

            // The row reset and scroll above still run when the type has not changed.
            if (lastMainItemSelectionType == this.MainItemSelectionType)
                return;

            lastMainItemSelectionType = this.MainItemSelectionType;

            // Takes a snapshot of the current children so they can be cleared and added back in a
            // new order.
            var all = groupsContainer.Children.OfType<FrameworkElement>().ToList();
            if (all.Count == 0)
                return;

            groupsContainer.Children.Clear();

            // Artists, RadioStations and Tracks order the groups as tracks, albums, playlists,
            // artists. Multi shows tracks, albums and playlists first only when the proposal has
            // more than one artist. Any other type orders them as tracks, artists, playlists,
            // stations.
            switch (this.MainItemSelectionType)
            {
                case SearchProposals.Artists:
                case SearchProposals.RadioStations:
                case SearchProposals.Tracks:

                    groupsContainer.Children.Add(all.FirstOrDefault(g => g.Name == "tracksGroup"));
                    groupsContainer.Children.Add(all.FirstOrDefault(g => g.Name == "albumsGroup"));
                    groupsContainer.Children.Add(all.FirstOrDefault(g => g.Name == "playlistsGroup"));
                    groupsContainer.Children.Add(all.FirstOrDefault(g => g.Name == "artistsGroup"));

                    Vm.ArtistRows = MaxSimilarArtistRows;
                    break;
                // The Multi case leaves Vm.ArtistRows unchanged. With one artist or fewer, nothing
                // is added here, so the line after the switch restores the original order.
                case SearchProposals.Multi:
                    //only show tiles if more than one artist is selected
                    if (item is MultipleSelectionProposal mp && mp.Artists.Count() > 1)
                    {
                        groupsContainer.Children.Add(all.FirstOrDefault(g => g.Name == "tracksGroup"));
                        groupsContainer.Children.Add(all.FirstOrDefault(g => g.Name == "albumsGroup"));
                        groupsContainer.Children.Add(all.FirstOrDefault(g => g.Name == "playlistsGroup"));
                    }

                    break;
                default:
                    groupsContainer.Children.Add(all.FirstOrDefault(g => g.Name == "tracksGroup"));
                    groupsContainer.Children.Add(all.FirstOrDefault(g => g.Name == "artistsGroup"));
                    groupsContainer.Children.Add(all.FirstOrDefault(g => g.Name == "playlistsGroup"));
                    groupsContainer.Children.Add(all.FirstOrDefault(g => g.Name == "stationsGroup"));
                    Vm.ArtistRows = MaxTopArtistRows;
                    break;
            }


            // Appends each group that was not placed above, in its original order, so every group
            // stays in the container and only the order changes.
            all.Except(groupsContainer.Children.OfType<FrameworkElement>()).ForEach(c => groupsContainer.Children.Add(c));
        }

        /// <summary>
        /// Returns for a missing Vm or a width of 0 or less. Example: a tile width of 150 with
        /// padding 5 and 5 gives 160, and a width of 800 then gives 5 tile columns. With
        /// MaxTileRows = 2, TilesLimit is 10.
        /// </summary>
        private void RecalculateLayout(double newWidth)
        {
            if (Vm == null || newWidth <= 0)
                return;

            var tileWidth = container_Tile_Width + container_Tile_Padding.Left + container_Tile_Padding.Right;
            var artistWidth = container_Artist_Width + container_Artist_Padding.Left + container_Artist_Padding.Right;

            Vm.TrackColumns = CalculateTrackColumns(container_Tracks_MinWidth, newWidth);

            // Unlike track columns, the artist and tile column counts are not clamped, so they are
            // 0 when the width is less than one item.
            Vm.ArtistColumns = (int) (newWidth / artistWidth);
            TileColumns = (int)(newWidth / tileWidth);
            Vm.TilesLimit = MaxTileRows * TileColumns ?? int.MaxValue;

        }
        /// <summary>
        /// Starts as null, so the first rearrangement with a Vm always reorders the groups.
        /// </summary>
        private SearchProposals? lastMainItemSelectionType = null;
        
        /// <summary>
        /// Makes the clicked artist the main item, built from its Name and Uid; senders whose
        /// DataContext is not an OverviewArtistItem are ignored.
        /// </summary>
        private void Artists_SelectionChanged(object sender, RoutedEventArgs e)
        {
            FrameworkElement fe = sender as FrameworkElement;
            if (fe != null)
            {
                OverviewArtistItem dataContext = fe.DataContext as OverviewArtistItem; ;
                if (dataContext != null)
                {
                    MusicBusinessLogic.Instance.SetMainItem(new BelsaTra.ArtistBrowser.ArtistProposal(dataContext.Name, dataContext.Uid));
                }
            }
        }

        private void Stations_SelectionChanged(object sender, RoutedEventArgs e)
        {
            FrameworkElement fe = sender as FrameworkElement;
            if (fe != null)
            {
                OverviewRadioItem dataContext = fe.DataContext as OverviewRadioItem; ;
                if (dataContext != null)
                {
                    // When the Source is not a StreamListItemNonNav, the proposal is created with
                    // a null stream.
                    var sli = dataContext.Source as jData.broadcast.radio.StreamListItemNonNav;
                    
                    MusicBusinessLogic.Instance.SetMainItem(new RadioStationProposal(sli?.stream));
                }
            }
        }

        /// <summary>
        /// Closes the ItemsInfoPopup in the overlay menus of albumsList and playlistsList. Menus
        /// without a template or popup drop out through NotNull. The event is not marked handled,
        /// so scrolling still happens.
        /// </summary>
        private void scrollContainer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {

            var cms = new List<CommandMenu>(){ OverlayHelper.GetOverlayCommandMenu(albumsList), OverlayHelper.GetOverlayCommandMenu(playlistsList) };
            var popups = cms.Select(c => (c?.Template?.FindName("ItemsInfoPopup", c)) as Popup).NotNull();
            popups.ForEach(p => p.SetCurrentValue(Popup.IsOpenProperty, false));
        }

        /// <summary>
        /// Only height changes are passed on, as the new height, to the enclosing ExpandableListbox
        /// so it can recompute its margins.
        /// </summary>
        private void TileExpandedContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.HeightChanged)
            {
                var targetControl = sender as FrameworkElement;
                if (targetControl != null)
                {
                    var container = GUIUtils.FindAncestor<ExpandableListbox>(targetControl);
                    container?.RecalculateMargins(e.NewSize.Height);
                }
            }
        }

        /// <summary>
        /// When more than one item is selected, it clears the expanded tile and stops. Otherwise it
        /// acts only when the mouse is outside the expanded content container and that container is
        /// not in inline edit mode. A click on a different tile updates the expanded list, and a
        /// click on the expanded tile collapses it.
        /// </summary>
        private void Root_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            //if multiple tiles are selected, user is likely doing some functionality (like swithing genres) - shouldn't close
            if (Vm.SelectedItems.Count() > 1)
            {
                Vm.ExpandedTile = null;
                return;
            }

            // Looks up the name in the sender's name scope; when it is not found, nothing happens.
            var list = (sender as FrameworkElement)?.FindName("TileExpandedContentContainer") as FrameworkElement;

            if (list!= null && list.IsMouseOver == false && !(InlineEditorHelper.GetIsInlineEditMode(list)))
            {
                var dataContext = list.DataContext as OverviewItem;
                if (dataContext != null)
                {
                    if (Vm.ExpandedTile != dataContext) businessLogic.UpdateExpandedList(true);
                    else Vm.ExpandedTile = null;
                }
            }
        }

        /// <summary>
        /// Works in two stages. In tracksList it first toggles the tile: collapsing clears the
        /// expanded tile and returns, while expanding collapses all other tracks, selects only this
        /// item and loads its tracks. The item's Source then picks the action: SearchResultData
        /// loads or restores its children, SearchTrackData hides them, and MediaTrack toggles
        /// duplicates mode.
        /// </summary>
        internal void buttonShowMoreOrLessResultsOfTrack(object sender, RoutedEventArgs e)
        {
            var fe = sender as FrameworkElement;
            var dataContext = fe.DataContext as OverviewTrackItem;

            if (dataContext == null)
                return;

            //do we need to load more tiles, or more details of tile?
            var list = GUIUtils.FindAncestor<WPFListBox>(fe);

            if (list != null)
            {
                if (list.Name == "tracksList")
                {
                    if (dataContext.IsExpanded == false)
                    {
                        Vm.CollapseAllTracks();
                        Vm.ExpandedTile = dataContext;
                        dataContext.IsExpanded = true;

                        if (Vm.SelectedItems.FirstOrDefault() != dataContext) 
                        { 
                            Vm.SelectedItems.Clear(); 
                            Vm.SelectedItems.Add(dataContext); 
                        }

                        // Without a business logic, TileHasMoreTracksToLoad is set to false.
                        Vm.TileHasMoreTracksToLoad = BusinessLogic?.SetTileTracks(dataContext) ?? false;
                    }
                    else
                    {
                        Vm.ExpandedTile = null;
                        dataContext.IsExpanded = false;
                        return;
                    }
                }
            }

            var source = dataContext.Source as SearchResultData;
            if (source != null && dataContext.HasChildren)
            {
                var oiSearch = dataContext as OverviewTrackItem_SearchTab;
                // The current search result is saved before any child loading or source swap.
                oiSearch.OldSearchResult = source;

                if (!oiSearch.ChildrenPopulated)
                {
                    //if current business logic model is for artist, just show all, unless a playlist tile is expanded
                    if (BusinessLogic.IsMainItemSelectionArtist && !((Vm.ExpandedTile as OverviewPlaylistItem) is OverviewPlaylistItem))
                    {
                        source.ShowAll(source.ListItemData.groupID);
                    }
                    else
                    {
                        if (BusinessLogic is OverviewBusinessLogic_SearchTab oi)
                            oi.SearchForChildrenOfTrack(oiSearch);
                    }
                }
                else if (oiSearch.OldTrackResult != null)
                {
                    //if not inside tracksList (e.g. playlists, albums), set visibility of tracks in tracksList and swap back
                    var listbox = GUIUtils.FindAncestor<WPFListBox>(fe);
                    if (listbox != null)
                    {
                        if (listbox.Name != "tracksList")
                        {
                            listbox.Items.OfType<OverviewTrackItem_SearchTab>().Where(o => (o.Source as SearchResultData) != null && object.Equals((o.Source as SearchResultData).ParentGroup, oiSearch.OldTrackResult)).ForEach(o => o.IsVisible = true);
                        }
                    }

                    (oiSearch as OverviewItem).Source = oiSearch.OldTrackResult;
                    (oiSearch as OverviewTrackItem).Children.Foreach(t => t.IsVisible = true);
                }

                // Set even when the children are only being requested and have not arrived yet.
                dataContext.IsExpanded = true;
            }
            else if (dataContext.Source is SearchTrackData stData)
            {
                var listbox = GUIUtils.FindAncestor<WPFListBox>(fe);
                if (listbox != null)
                {
                    if (listbox.Name != "tracksList")
                    {
                        listbox.Items.OfType<OverviewTrackItem_SearchTab>().Where(o => (o.Source as SearchResultData != null) && object.Equals((o.Source as SearchResultData).ParentGroup, stData)).ForEach(o => o.IsVisible = false);
                    }
                }

                dataContext.IsExpanded = false;
                dataContext.Children.Foreach(t => t.IsVisible = false);
            }
            else if (dataContext.Source is MediaTrack mData)
            {
                if (dataContext.IsExpanded == false)
                {
                    MoManager.Instance.MusicTabVm.Commands.EnterDuplicatesMode.Execute(mData);
                    dataContext.IsExpanded = true;
                }
                else
                {
                    MoManager.Instance.MusicTabVm.Commands.ExitDuplicatesMode.Execute(mData);
                    dataContext.IsExpanded = false;
                }
            }
           

        }


        /// <summary>
        /// Uses the current child business logic of the music singleton, not this control's
        /// businessLogic, and passes false where the tile click passes true.
        /// </summary>
        private void LoadAllTileTracks_Click(object sender, RoutedEventArgs e)
        {
            Music.MusicBusinessLogic.Instance.CurrentChildBusinessLogic.OverviewBusinessLogic.UpdateExpandedList(false);
        }

        /// <summary>
        /// Rounds down and never returns less than 1. Example: 800 / 250 = 3.2 gives 3, and 200 /
        /// 250 gives 0, which is raised to 1.
        /// </summary>
        private int CalculateTrackColumns(double min, double container)
        {
            return Math.Max((int)Math.Floor(container / min), 1);
        }
    }
}
