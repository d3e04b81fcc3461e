/*
 * Drives the music tab of the media manager: it binds the control to the music tab view model,
 * builds the tab's global context menu and sets up the embedded artist browser. Each genre,
 * artist, album and track list attaches a ListViewDragDropManager when it loads. That manager's
 * GetDragTarget handler decides whether a drop is accepted, and its OnDrop handler rewrites file
 * tags through EditTagCommand inside one wrapped command, or copies files to another device. Track
 * lists get a CustomPlaylistForListBox, and the genre, artist and album lists get
 * GroupPlaylistForListBox wrappers around that same playlist. Main item selection changes,
 * collection data changes and artist browser visibility changes all lead to
 * UpdateVabSelectedArtists, which turns the current selection into artist names and shows either
 * one main artist or a set of starting artists.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using DragDropManager;
using MediaManager;
using NewArtistBrowser;
using TormeraComponents;
using TormeraComponents.Favorites;
using TormeraComponents.MM;
using BelsaTra.ArtistBrowser;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using BelsaTra.Utils.Commands;
using TormeraComponents.Templist;
using CytaRo.Common;
using CytaRo.Favorites;
using CytaRo.ItemDisplay;
using CytaRo.Plugins.View;
using SolneTor;
using global::MediaManager.DeviceConfig;
using MediaManager.ItemDisplay;
using MediaManager.Model;
using MediaManager.TabMusic;
using MediaManager.ViewModel;
using MOP;
using SearchMusic;
using DelayHelper = TormeraComponents.Utils.DelayHelper;

namespace CytaRo.MediaManager {
    /// <summary>
    /// Interaktionslogik für MusicUserControl.xaml
    /// </summary>
    public partial class MusicUserControl : MediaManagerTabBase, IExportPlaylistFromContextMenu {
        #region Constructor

        /// <summary>
        /// InitializeComponent runs first because the rest of the constructor uses named elements
        /// from the XAML, such as MainItem, artistBrowserUserControl and MusicSubHeaderUserControl.
        /// </summary>
        public MusicUserControl()
        {
            InitializeComponent();
            // The DataContext comes from MainVm.MusicTabVm. The Vm property below casts base.Vm
            // instead of reading this DataContext.
            DataContext = global::MediaManager.MoManager.Instance.MainVm.MusicTabVm;

            {
                // The block fills the "GlobalMenu" resource menu with export entries, favorites
                // entries and the items for "MyMusicGlobalMenuItem". It then gives the menu the
                // music tab view model as its DataContext and attaches it to the tab options
                // toggle button.
                var menu = GUIUtils.GetResource("GlobalMenu", this.Resources) as ContextMenu;
                // Passing this gives the helper the IExportPlaylistFromContextMenu members at the
                // end of this class, CreateTemplist and CanTrackBeDisplayedOnTwoLines.
                new ExportContextMenuHelper(this) { UseSeparator = true, IconMargin = new Thickness() }.Initialize(menu, null);
                GlobalMenuFavoritesHelper.Initialize(menu, true);
                CytaRo.Common.FreewareAddsMenuHelper.Initialize(menu, "MyMusicGlobalMenuItem");
                menu.DataContext = global::MediaManager.MoManager.Instance.MusicTabVm;
                MusicSubHeaderUserControl.toggleButtonTabOptions.attachContextMenu(menu, null);
            }

            // The artist browser here gets a fresh data model with autoplay hidden.
            // UpdateVabSelectedArtists and OnNotifyServerAboutOwnCollection later read this model
            // back through the browser's DataContext.
            artistBrowserUserControl.setDataModel(new NewArtistBrowser.ArtistBrowserUserControlDataModel
            {
                IsAutoplayVisible = false,
            });

            // All three keys map to the same unselected list item brush, so artist names are drawn
            // in one colour whichever key the browser applies.
            var nameColorDict = new Dictionary<string, string>();
            nameColorDict.Add("first", "Brush_ListItemText_ListItem_Unselected");
            nameColorDict.Add("second", "Brush_ListItemText_ListItem_Unselected");
            nameColorDict.Add("both", "Brush_ListItemText_ListItem_Unselected");
            artistBrowserUserControl.setDisplayNameColorScheme(nameColorDict);

            // Related artists come from MoArtistDataProvider. Picking an artist in the browser
            // makes it the tab's main item through SetMainItem with an ArtistProposal; the lambda
            // ignores the second argument.
            artistBrowserUserControl.setOtherArtistsDataProvider(MOP.MoArtistDataProvider.Instance);
            artistBrowserUserControl.setSelectNewArtistAction((a, _) => Music.MusicBusinessLogic.Instance.SetMainItem(new ArtistProposal(a), true));

            // MainItemButton_Click switches on the button's state to either start playback or
            // pause.
            MainItem.MainItemButton.Click += new RoutedEventHandler(MainItemButton_Click);

            // Any change of the main item refreshes the artist browser and scrolls the header back
            // to the top.
            Music.MusicBusinessLogic.Instance.DataModel.MainItemSelectionChanged += (s, e1) => onMainItemSelectionChanged();

        }


        #endregion



        /// <summary>
        /// The view model is the base view model cast with as, so it is null whenever the base
        /// holds a different type. Several callers guard against that with Vm?.
        /// </summary>
        public global::MediaManager.TabMusic.MusicTabVm Vm
        {
            get { return base.Vm as global::MediaManager.TabMusic.MusicTabVm; }
        }

        /// <summary>
        /// The visual tree is searched on every read. The result keeps track list boxes and any
        /// ListBox named "MainList", so only lists that currently exist in the tree are included.
        /// </summary>
        private IEnumerable<ListBox> ItemListBoxes
        {
            get { return GUIUtils.FindVisualChildren<ListBox>(this).Where(l => l is MusicListBoxTracks || l.Name == "MainList"); }
        }

        /// <summary>
        /// Each selected entry of every item list is expanded into its files with
        /// CommandsCenterBase.GetFiles(i, true). Selected entries that are not IRichViewItem are
        /// skipped.
        /// </summary>
        public override IEnumerable<FileVm> SelectedFiles
        {
            get { return ItemListBoxes.SelectMany(l => l.SelectedItems.OfType<IRichViewItem>().SelectMany(i => CommandsCenterBase.GetFiles(i, true))); }
        }

        #region Event-Handler

        /// <summary>
        /// There are three outcomes, checked in order. If the apply result asks to hide the filter,
        /// the filter is closed and nothing else happens. If no device needs changing, the
        /// SearchOnline tab is selected. Otherwise the device is enabled and made visible.
        /// </summary>
        private void LoadHyperlink_Click(object sender, RoutedEventArgs e)
        {
            var applyResult = Vm.ApplyConceptResult;
            if (applyResult.HideFilterRequested)
            {
                Vm.Filter.CloseCommand.Execute(null);
                return;
            }

            if (applyResult.DeviceToChange == null)
            {
                GUITabSelector.Instance.selectTab(ManagedInterfaces.TormeraTabViews.SearchOnline);
            }
            else
            {
                applyResult.DeviceToChange.IsEnabled = true;
                applyResult.DeviceToChange.IsVisible = true;
            }
        }


        /// <summary>
        /// These managers are created lazily by the Initialize methods below. The null check there
        /// means a repeated Loaded event never attaches a second manager to the same list.
        /// </summary>
        private DragDropManager.ListViewDragDropManager<Object> genresDragDropManager;
        private DragDropManager.ListViewDragDropManager<Object> artistsDragDropManager;
        private DragDropManager.ListViewDragDropManager<Object> albumsDragDropManager;






        /// <summary>
        /// A plain track list only gets its playlist and drag and drop. The listen mode variant
        /// below also links the header and the group lists.
        /// </summary>
        private void ListBoxTracks_Loaded(object sender, RoutedEventArgs e)
        {
            OnInitializeListBoxTracks(sender as ListBox);
        }

        private void ListBoxTracks_ListenMode_Loaded(object sender, RoutedEventArgs e)
        {
            var playList = OnInitializeListBoxTracks(sender as ListBox);

            // The header now scrolls together with this track list.
            scrollableHeader.SetScrollableContent(sender as ListBox);

            // Each group list gets a GroupPlaylistForListBox that wraps the track list's playlist,
            // so the group lists share that single playlist.
            CommonPlayListImpl.SetPlayList(ListBoxGenres, new GroupPlaylistForListBox(ListBoxGenres, playList));
            CommonPlayListImpl.SetPlayList(ListBoxArtists, new GroupPlaylistForListBox(ListBoxArtists, playList));
            CommonPlayListImpl.SetPlayList(ListBoxAlbums, new GroupPlaylistForListBox(ListBoxAlbums, playList));
        }




        private void ListBoxAlbums_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeAlbumsDropManager();
        }

        /// <summary>
        /// Sets up dragging out of the album list and dropping files onto an album, which retags
        /// the files with that album's data. It runs only once per control instance because of the
        /// field check.
        /// </summary>
        private void InitializeAlbumsDropManager()
        {
            if (albumsDragDropManager != null)
            {
                return;
            }

            albumsDragDropManager = new ListViewDragDropManager<object>(ListBoxAlbums, "ListBoxAlbums")
            {
                MultipleDragDrop = true
            };

            // Dragging is blocked while the source item is in inline edit mode.
            albumsDragDropManager.IsSelectedItemDraggable += d => !InlineEditorHelper.GetIsInlineEditMode(d.VisualSourceItem);
            // This handler accepts every drag; the real decision about a drop is made in
            // GetDragTarget.
            albumsDragDropManager.CanAcceptData += e =>
            {
                return true;
            };

            // Dragging starts from the album list's current selection, handed to
            // DragDropHelper.StartDragToExplorer.
            albumsDragDropManager.OnStartDragging += (d) =>
            {
                DragDropHelper.StartDragToExplorer(ListBoxAlbums.SelectedItems, d);
            };

            // A drop is accepted only when all of these hold: the source is not a playlist, the
            // target is an album group other than the "all" item, the source holds file providers
            // or media files, and at least one file would change. For example, tracks already
            // tagged album X and artist Y dropped onto group X/Y give Nothing, because no tag
            // would change.
            albumsDragDropManager.GetDragTarget += e =>
            {
                if (DragDropHelper.IsSourceFromPlaylist((DragDropManager.DropInfo)e))
                {
                    return DragInfo.eDropTarget.Nothing;
                }

                var targetAlbum = e.TargetItem as FileGroup<AlbumVm>;
                if (targetAlbum != null)
                {
                    if (e.DragInfo.SourceItems.OfType<IFilesProvider>().Any() || e.DragInfo.SourceItems.OfType<MediaFileVm>().Any())
                    {
                        if (!targetAlbum.IsAllItem)
                        {
                            var files = DragDropHelper.GetMediaFileVms(e);
                            var targetArtist = targetAlbum.ItemDisplayData.Artist;
                            var targetAlbumName = targetAlbum.ItemDisplayData.Album;
                            // Because of ?., a file without an album or artist yields null, which
                            // differs from a non-null target name, so such a file counts as
                            // needing a change.
                            if (files.Any(f => f.Album?.Name != targetAlbumName) || files.Any(f => f.ArtistToUse?.Name != targetArtist))
                            {
                                return DragInfo.eDropTarget.All;
                            }
                        }
                    }
                }

                return DragInfo.eDropTarget.Nothing;
            };

            // The target album may be re-read here, but the media files are fixed with ToArray so
            // every tag edit below runs over the same set.
            albumsDragDropManager.OnDrop += e =>
            {
                var mediaFiles = DragDropHelper.GetMediaFileVms(e).ToArray();
                var targetAlbum = e.TargetItem as FileGroup<AlbumVm>;
                if (targetAlbum != null)
                {
                    // All tag edits for one drop are grouped into a single command through
                    // CommandsManager.Default.WrapInOneCommand.
                    CommandsManager.Default.WrapInOneCommand(() =>
                        {
                            // The media type is set to Music only for files whose entity is not
                            // already music. The album and artist edits that follow apply to every
                            // dropped file.
                            EditTagCommand.CreateNew(MoColumns.MediaType, MediaTypes.Music).Execute(mediaFiles.Where(mf => !mf.Entity.IsMusic).ToArray());
                            EditTagCommand.CreateNew(MoColumns.Album, targetAlbum.ItemDisplayData.Album).Execute(mediaFiles);
                            EditTagCommand.CreateNew(MoColumns.Artist, targetAlbum.ItemDisplayData.Artist).Execute(mediaFiles);
                            EditTagCommand.CreateNew(MoColumns.Artist2, targetAlbum.ItemDisplayData.Artist).Execute(mediaFiles);
                            // A year of 0 is skipped, so dropping onto an album with no year
                            // leaves the files' years unchanged.
                            if (targetAlbum.ItemDisplayData.Year != 0)
                            {
                                EditTagCommand.CreateNew(MoColumns.Year, targetAlbum.ItemDisplayData.Year).Execute(mediaFiles);
                            }
                        }
                    );
                }
            };
        }



        private void ListBoxArtists_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeArtistsDropManager();
        }

        /// <summary>
        /// Follows the album setup, with two differences: it also accepts Music.OverviewItem
        /// sources, and it compares and writes only the artist.
        /// </summary>
        private void InitializeArtistsDropManager()
        {
            if (artistsDragDropManager != null)
            {
                return;
            }

            artistsDragDropManager = new ListViewDragDropManager<object>(ListBoxArtists, "ListBoxArtists")
            {
                MultipleDragDrop = true
            };

            artistsDragDropManager.IsSelectedItemDraggable += d => !InlineEditorHelper.GetIsInlineEditMode(d.VisualSourceItem);
            artistsDragDropManager.CanAcceptData += e =>
            {
                return true;
            };

            artistsDragDropManager.OnStartDragging += (d) =>
            {
                DragDropHelper.StartDragToExplorer(ListBoxArtists.SelectedItems, d);
            };

            artistsDragDropManager.GetDragTarget += e =>
            {
                if (DragDropHelper.IsSourceFromPlaylist((DragDropManager.DropInfo)e))
                {
                    return DragInfo.eDropTarget.Nothing;
                }

                var targetArtist = e.TargetItem as FileGroup<ArtistVm>;
                if (targetArtist != null)
                {
                    if (e.DragInfo.SourceItems.OfType<IFilesProvider>().Any()
                        || e.DragInfo.SourceItems.OfType<MediaFileVm>().Any()
                        || e.DragInfo.SourceItems.OfType<Music.OverviewItem>().Any())
                    {
                        if (!targetArtist.IsAllItem)
                        {
                            var files = DragDropHelper.GetMediaFileVms(e);
                            var targetArtistName = targetArtist.ItemDisplayData.Artist;
                            // For example, dragging three files whose ArtistToUse is already the
                            // target artist gives Nothing. If even one of them has a different
                            // artist, the drop is accepted.
                            if (files.Any(f => f.ArtistToUse?.Name != targetArtistName))
                            {
                                return DragInfo.eDropTarget.All;
                            }
                        }
                    }
                }

                return DragInfo.eDropTarget.Nothing;
            };

            artistsDragDropManager.OnDrop += e =>
            {
                var mediaFiles = DragDropHelper.GetMediaFileVms(e).ToArray();
                var targetArtist = e.TargetItem as FileGroup<ArtistVm>;
                if (targetArtist != null)
                {
                    CommandsManager.Default.WrapInOneCommand(() =>
                        {
                            // An artist drop changes only the media type, for non-music files, and
                            // the Artist column. Artist2 and album are left alone.
                            EditTagCommand.CreateNew(MoColumns.MediaType, MediaTypes.Music).Execute(mediaFiles.Where(mf => !mf.Entity.IsMusic).ToArray());
                            EditTagCommand.CreateNew(MoColumns.Artist, targetArtist.ItemDisplayData.Artist).Execute(mediaFiles);
                        }
                    );
                }
            };
        }

        private void ListBoxGenres_Loaded(object sender, RoutedEventArgs e)
        {
            InitializeGenresDropManager();
        }


        /// <summary>
        /// Follows the artist setup but works on genres. The drop test compares each file's genre
        /// name with the group's display genre.
        /// </summary>
        private void InitializeGenresDropManager()
        {
            if (genresDragDropManager != null)
            {
                return;
            }

            genresDragDropManager = new ListViewDragDropManager<object>(ListBoxGenres, "ListBoxGenres")
            {
                MultipleDragDrop = true
            };

            genresDragDropManager.IsSelectedItemDraggable += d => !InlineEditorHelper.GetIsInlineEditMode(d.VisualSourceItem);
            genresDragDropManager.CanAcceptData += e =>
            {
                return true;
            };

            genresDragDropManager.OnStartDragging += (d) =>
            {
                DragDropHelper.StartDragToExplorer(ListBoxGenres.SelectedItems, d);
            };

            genresDragDropManager.GetDragTarget += e =>
            {
                if (DragDropHelper.IsSourceFromPlaylist((DragDropManager.DropInfo)e))
                {
                    return DragInfo.eDropTarget.Nothing;
                }

                var targetGenre = e.TargetItem as FileGroup<GenreVm>;
                if (targetGenre != null)
                {
                    if (e.DragInfo.SourceItems.OfType<IFilesProvider>().Any()
                        || e.DragInfo.SourceItems.OfType<MediaFileVm>().Any()
                        || e.DragInfo.SourceItems.OfType<Music.OverviewItem>().Any())
                    {
                        if (!targetGenre.IsAllItem)
                        {
                            var files = DragDropHelper.GetMediaFileVms(e);
                            var targetGenreName = targetGenre.ItemDisplayData.Genre;
                            if (files.Any(f => f.Genre?.Name != targetGenreName))
                            {
                                return DragInfo.eDropTarget.All;
                            }
                        }
                    }
                }

                return DragInfo.eDropTarget.Nothing;
            };

            genresDragDropManager.OnDrop += e =>
            {
                var mediaFiles = DragDropHelper.GetMediaFileVms(e).ToArray();
                var targetGenre = e.TargetItem as FileGroup<GenreVm>;
                if (targetGenre != null)
                {
                    CommandsManager.Default.WrapInOneCommand(() =>
                        {
                            EditTagCommand.CreateNew(MoColumns.MediaType, MediaTypes.Music).Execute(mediaFiles.Where(mf => !mf.Entity.IsMusic).ToArray());
                            // The genre written to the files comes from the group's key name.
                            EditTagCommand.CreateNew(MoColumns.Genre, targetGenre.Key.Name).Execute(mediaFiles);
                        }
                    );
                }
            };
        }



        /// <summary>
        /// Creates a playlist for the track list with auto play next and shuffle enabled and
        /// attaches it to the list. It then builds a drag and drop manager and returns the playlist
        /// so callers can wrap it for the group lists. Unlike the group lists, there is no field
        /// guard here, so every call creates a new manager for the list passed in.
        /// </summary>
        private CustomPlaylistForListBox OnInitializeListBoxTracks(ListBox listBox)
        {
            var playList = new CustomPlaylistForListBox(listBox)
            {
                HasAutoPlayNextFeature = true,
                CanShuffle = true,
            };
            CommonPlayListImpl.SetPlayList(listBox, playList);



            var dragDropManager = new ListViewDragDropManager<object>(listBox, "ListBoxTracks")
            {
                MultipleDragDrop = true
            };

            dragDropManager.IsSelectedItemDraggable += d => !InlineEditorHelper.GetIsInlineEditMode(d.VisualSourceItem);
            dragDropManager.OnStartDragging += (d) =>
            {
                DragDropHelper.StartDragToExplorer(listBox.SelectedItems, d);
            };
            dragDropManager.CanAcceptData += e =>
            {
                return true;
            };
            // The checks run in this order. Copy mode rejects every drop. A playlist source is
            // rejected in listen mode. A list bound to a read-only device rejects. A drop onto a
            // device wrapper whose files are all already on that device is rejected. A drop onto
            // empty space with new providers is accepted. A drop onto an album group is accepted
            // when a tag would change. Anything else gives Nothing.
            dragDropManager.GetDragTarget += e =>
            {
                // A null view model counts as not in copy mode because of ?? false. The same holds
                // for listen mode below.
                if (Vm?.DeviceConfig.IsCopyMode ?? false)
                {
                    return DragInfo.eDropTarget.Nothing;
                }

                if (DragDropHelper.IsSourceFromPlaylist((DragDropManager.DropInfo)e))
                {
                    if (Vm?.DeviceConfig.IsListenMode ?? false)
                    {
                        return DragInfo.eDropTarget.Nothing;
                    }
                }

                var targetWrapper = listBox.Tag as RichTrackViewWrapper;
                if (targetWrapper != null && targetWrapper.Device.Device.IsReadOnly)
                {
                    return DragInfo.eDropTarget.Nothing;
                }

                var visualTarget = e.VisualTarget as FrameworkElement;
                if (visualTarget != null)
                {
                    var tag = visualTarget.Tag;
                    var targetWrapper2 = tag as RichTrackViewWrapper;
                    if (targetWrapper2 != null)
                    {
                        var targetDevice = targetWrapper2.Device.Device;
                        var files = e.DragInfo.SourceItem as IFilesProvider;
                        if (files != null)
                        {
                            // For example, a provider whose files are all on device D, dropped
                            // onto D's wrapper, gives Nothing. If one file lives elsewhere, the
                            // checks go on, and OnDrop will copy it.
                            if (!files.Files.OfType<MediaFileVm>().Any(f => f.Device.Device != targetDevice))
                            {
                                return DragInfo.eDropTarget.Nothing;
                            }
                        }
                    }
                }

                // A null TargetItem means the drop landed on free space in the list. Except
                // removes providers already in the target collection, so dragging a list's own
                // entries into its empty area is not accepted.
                if (e.TargetItem == null && e.DragInfo.SourceItems.OfType<IFilesProvider>().Except(e.TargetCollection.OfType<IFilesProvider>()).Any())
                {
                    return DragInfo.eDropTarget.All;
                }

                var targetAlbum = e.TargetItem as AlbumGroupRichItem;
                if (targetAlbum != null)
                {
                    if (e.DragInfo.SourceItems.OfType<IFilesProvider>().Any() || e.DragInfo.SourceItems.OfType<MediaFileVm>().Any())
                    {
                        var files = DragDropHelper.GetMediaFileVms(e);
                        var targetArtist = targetAlbum.ItemDisplayData.Artist;
                        var targetAlbumName = targetAlbum.ItemDisplayData.Album;
                        if (files.Any(f => f.Album?.Name != targetAlbumName) || files.Any(f => f.ArtistToUse?.Name != targetArtist))
                        {
                            return DragInfo.eDropTarget.All;
                        }

                        // Even when album and artist already match, the drop is still accepted if
                        // any dragged media file is not music, so that the drop can set its media
                        // type.
                        if (e.DragInfo.SourceItems.OfType<MediaFileVm>().Where(mf => !mf.Entity.IsMusic).Any())
                        {
                            return DragInfo.eDropTarget.All;
                        }
                    }
                }

                return DragInfo.eDropTarget.Nothing;
            };
            // A copy across devices takes priority: if the drop lands on a device wrapper and some
            // source files are on another device, those files are copied and no tags are edited.
            // Otherwise an album drop retags the files.
            dragDropManager.OnDrop += e =>
            {
                var mediaFiles = DragDropHelper.GetMediaFileVms(e).ToArray();

                var visualTarget = e.VisualTarget as FrameworkElement;
                if (visualTarget != null)
                {
                    var tag = visualTarget.Tag;
                    var targetWrapper = tag as RichTrackViewWrapper;
                    if (targetWrapper != null)
                    {
                        var files = e.DragInfo.SourceItem as IFilesProvider;
                        if (files != null)
                        {
                            if (files.Files.OfType<MediaFileVm>().Any(f => f.Device.Device != targetWrapper.Device.Device))
                            {
                                // Only files not already on the target device are passed to the
                                // background copy job. They come from DragDropHelper.GetFiles(e),
                                // not from the media file array above.
                                global::MediaManager.MoManager.Instance.BackgroundJobs.CopyFiles(
                                    DragDropHelper.GetFiles(e).Where(f => f.Device != targetWrapper.Device.Device),
                                    targetWrapper.Device.Device);
                                return;
                            }
                        }
                    }
                }

                {
                    var targetAlbum = e.TargetItem as AlbumGroupRichItem;
                    if (targetAlbum != null)
                    {
                        CommandsManager.Default.WrapInOneCommand(() =>
                            {
                                EditTagCommand.CreateNew(MoColumns.MediaType, MediaTypes.Music).Execute(mediaFiles.Where(mf => !mf.Entity.IsMusic).ToArray());
                                // Here the album and artist names come from the
                                // AlbumGroupRichItem's Album and Artist objects, while
                                // GetDragTarget compared against ItemDisplayData.
                                EditTagCommand.CreateNew(MoColumns.Album, targetAlbum.Album.Name).Execute(mediaFiles);
                                EditTagCommand.CreateNew(MoColumns.Artist, targetAlbum.Artist.Name).Execute(mediaFiles);
                                EditTagCommand.CreateNew(MoColumns.Artist2, targetAlbum.Artist.Name).Execute(mediaFiles);
                                if (targetAlbum.ItemDisplayData.Year != 0)
                                {
                                    EditTagCommand.CreateNew(MoColumns.Year, targetAlbum.ItemDisplayData.Year).Execute(mediaFiles);
                                }
                            }
                        );
                    }
                }
            };

            return playList;
        }





        /// <summary>
        /// The details view exposes its MainList. The header scrolls with that list, and the list's
        /// playlist is wrapped for the three group lists. If the stored playlist is not a
        /// CustomPlaylistForListBox, the cast yields null and null is what gets wrapped.
        /// </summary>
        private void ItemList_DetailsView_Loaded(object sender, RoutedEventArgs e)
        {
            var itemList = (sender as ItemList_DetailsView).MainList;
            scrollableHeader.SetScrollableContent(itemList);
            var playlist = CommonPlayListImpl.GetPlayList(itemList) as CustomPlaylistForListBox;
            CommonPlayListImpl.SetPlayList(ListBoxGenres, new GroupPlaylistForListBox(ListBoxGenres, playlist));
            CommonPlayListImpl.SetPlayList(ListBoxArtists, new GroupPlaylistForListBox(ListBoxArtists, playlist));
            CommonPlayListImpl.SetPlayList(ListBoxAlbums, new GroupPlaylistForListBox(ListBoxAlbums, playlist));
        }


        /// <summary>
        /// Editing is finished on the first visible EditMode_Toolbar found under the main window.
        /// If none is visible, nothing happens.
        /// </summary>
        private void SwitchToReadOnly_Click(object sender, RoutedEventArgs e)
        {
            GUIUtils.FindVisualDescendantByType<EditMode_Toolbar>(Application.Current.MainWindow, f => f.IsVisible == true)?.OnFinishEditing();
        }

        /// <summary>
        /// Only sets the music duplicates flag; any cleanup work depends on whatever reacts to
        /// IsCleaningUpDuplicates.
        /// </summary>
        private void CleanupDuplicates_Click(object sender, RoutedEventArgs e)
        {
            DuplicatesConfig.MusicDuplicates.IsCleaningUpDuplicates = true;
        }



        /// <summary>
        /// The news view has no list to scroll, so the header's scrollable content is cleared
        /// before the news control is initialised with its key and button host.
        /// </summary>
        private void NewsCtrl_Loaded(object sender, RoutedEventArgs e)
        {
            scrollableHeader.SetScrollableContent(null);
            (sender as NewsCtrl)?.init("News_MoTab", MusicSubHeaderUserControl.NewsButtonsHost);
        }


        #endregion


        /// <summary>
        /// Nothing happens until the view model has a MusicDataModel. After that, every DataChanged
        /// event schedules a server notification through DelayHelper.Delay with 500, and one
        /// notification is also sent at once.
        /// </summary>
        protected override void OnLoaded()
        {
            if (Vm?.MusicDataModel == null)
            {
                return;
            }
            global::MediaManager.MoManager.Instance.DataProvider.DataChanged += (s, e1) =>
            {
                DelayHelper.Delay(500, NotifyServerAboutOwnCollection);
            };
            NotifyServerAboutOwnCollection();
        }


        /// <summary>
        /// Called from the MainItemSelectionChanged subscription in the constructor.
        /// </summary>
        public void onMainItemSelectionChanged()
        {
            UpdateVabSelectedArtists();

            scrollableHeader.resetToTop();
        }

        private void parentOfTopToolBar_Loaded(object sender, RoutedEventArgs e)
        {
            initScrollBar();
        }
        /// <summary>
        /// The top toolbar container becomes the scrolling header and the height reference for the
        /// main item text and the breadcrumbs. The list header below it stays fixed, and the
        /// background placeholder is painted behind the header.
        /// </summary>
        private void initScrollBar()
        {


            scrollableHeader.SetHeader(parentOfTopToolBar);
            MainItem.ItemText.HeightAdjustingControl = parentOfTopToolBar;

            breadcrumbsControl.TextHeightAdjustingControl = parentOfTopToolBar;

            scrollableHeader.AddFixedElement(listHeaderBelowToolBar);

            scrollableHeader.SetHeaderBackground(scrollableHeaderBgPlaceHolder);

        }

        /// <summary>
        /// The overview gets its business logic from MusicBusinessLogic and is marked visible; the
        /// Unloaded handler clears that flag again. The header then scrolls with the overview's
        /// container.
        /// </summary>
        private void OverviewControl_Loaded(object sender, RoutedEventArgs e)
        {
            var overviewUserControl = sender as OverviewUserControl;

            overviewUserControl.BusinessLogic = Music.MusicBusinessLogic.Instance.MoChildBusinessLogic.OverviewBusinessLogic;
            overviewUserControl.BusinessLogic.IsVisible = true;

            scrollableHeader.SetScrollableContent(overviewUserControl.scrollContainer);

            // The playlist lookup is queued at DispatcherPriority.Loaded instead of running in
            // this handler. Only the genre and artist lists are wrapped around the overview track
            // list's playlist.
            UIDispatcher.BeginInvoke(DispatcherPriority.Loaded, () =>
            {
                var playlist = CommonPlayListImpl.GetPlayList(overviewUserControl.tracksList) as CustomPlaylistForListBox;
                CommonPlayListImpl.SetPlayList(ListBoxGenres, new GroupPlaylistForListBox(ListBoxGenres, playlist));
                CommonPlayListImpl.SetPlayList(ListBoxArtists, new GroupPlaylistForListBox(ListBoxArtists, playlist));
            });
        }

        private void OverviewUserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            (sender as OverviewUserControl).BusinessLogic.IsVisible = false;
        }


        /// <summary>
        /// Marshals to the UI dispatcher when needed and starts the async upload without awaiting
        /// it. The discard drops the returned task, so exceptions it raises are not observed here.
        /// </summary>
        private void NotifyServerAboutOwnCollection()
        {
            UIDispatcher.BeginInvokeIfNecessary(() => _ = OnNotifyServerAboutOwnCollection());
        }
        /// <summary>
        /// Returns early while the artist browser is hidden. On a successful upload it refreshes
        /// the browser's artists and clears the error state; on failure it sets ConnectionFailed.
        /// </summary>
        private async Task OnNotifyServerAboutOwnCollection()
        {
            var vabDataModel = this.artistBrowserUserControl.DataContext as ArtistBrowserUserControlDataModel;

            if (!this.artistBrowserUserControl.IsVisible)
                return;

            if (await global::MediaManager.MoManager.Instance.DataProvider.UploadOwnCollectionAsync(null))
            {
                // Exceptions from the refresh are swallowed, so the error state is still set to
                // NoArtistError after a successful upload.
                try
                {
                    this.UpdateVabSelectedArtists();
                }
                catch (Exception)
                {
                }
                vabDataModel.ArtistError = VisualArtistBrowserErrorType.NoArtistError;
            }
            else
            {
                vabDataModel.ArtistError = VisualArtistBrowserErrorType.ConnectionFailed;
            }
        }

        /// <summary>
        /// Does nothing without a browser data model, or while the browser is hidden or pinned.
        /// Otherwise it clears the browser, collects artist names from the current main item
        /// selection, and then shows nothing, one main artist or several starting artists.
        /// </summary>
        private void UpdateVabSelectedArtists()
        {
            var vabDataModel = artistBrowserUserControl.DataContext as ArtistBrowserUserControlDataModel;

            if (vabDataModel == null)
                return;
            
            if (!this.artistBrowserUserControl.IsVisible || vabDataModel.IsPinned)
                return;

            artistBrowserUserControl.clearData();

            var artists = new List<string>();
            switch (Vm.MusicDataModel.MainItemSelection)
            {
                case GenreProposal genreProp:
                    // Genres are compared after ToUpper and Trim, so " rock" and "Rock " both
                    // become "ROCK" and match.
                    var genre = genreProp.Name?.ToUpper().Trim();
                    artists.AddRange(global::MediaManager.MoManager.Instance.DataProvider.Artists.Where(a => a.MediaFiles.Any(f => f.Genre?.Name.ToUpper().Trim() == genre)).Select(a => a.Name));
                    break;

                case SpecialProposal_FavList favList:
                    if (favList.FavlistItem != null)
                        artists.AddRange(favList.FavlistItem.Favorites.Artists.Select(a => a.Name));
                    break;

                case ArtistProposal artistProp:
                    artists.Add(artistProp.ArtistName);
                    break;

                case ArtistAlbumProposal albumProp:
                    artists.Add(albumProp.ArtistName);
                    break;

                case ArtistTrackProposal trackProp:
                    artists.Add(trackProp.ArtistName);
                    break;

                // With no specific proposal: if the "all" artist entry is selected, every artist
                // in the collection is used; for the MyMusic proposal no artist is used; otherwise
                // the selected artist column names are used, with null or empty names dropped.
                default:
                    if (Vm.SelectionManager.ArtistsColumn.SelectedItems.Any(i => i.IsAllItem))
                        artists.AddRange(global::MediaManager.MoManager.Instance.DataProvider.Artists.Select(a => a.Name));
                    else if (Vm.MusicDataModel.MainItemSelection is SpecialProposal_MyMusic)
                    {
                        //do nothing
                    }
                    else
                        artists.AddRange(Vm.SelectionManager.ArtistsColumn.SelectedItems.Select(f => f.Key.Name).NotNullOrEmpty());
                    break;
            }

            // The top artist list is built before the count checks below, but only the branch for
            // several artists uses it.
            var items = MOP.MoArtistDataProvider.Instance.getOwnTopArtists(artists, 18);

            // With no names the browser is reset and the slider is hidden.
            if (artists.Count == 0)
            {
                this.artistBrowserUserControl.setStartingArtists(null);
                artistBrowserUserControl.SliderBorder.Visibility = Visibility.Hidden;
                return;
            }

            // A single name becomes the main artist only if it is found among the ArtistToUse
            // values of all files from GetFiles(""). Otherwise the browser is reset.
            if (artists.Count == 1)
            {
                if (global::MediaManager.MoManager.Instance.DataProvider.GetFiles("").Select(f=>f.ArtistToUse).ToList().Contains(artists.FirstOrDefault()))
                {
                    if (!vabDataModel.IsPinned)
                    {
                        this.artistBrowserUserControl.setMainArtist(artists.FirstOrDefault(), false, true);
                        artistBrowserUserControl.SliderBorder.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    this.artistBrowserUserControl.setStartingArtists(null);
                    artistBrowserUserControl.SliderBorder.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                // With several names, what is shown depends on the top artist list. An empty list
                // hides the browser content. One entry becomes the main artist with the slider
                // shown. More than one entry becomes the starting artists, with the slider hidden.
                if (items.Count == 0)
                {
                    this.artistBrowserUserControl.setStartingArtists(null);
                    this.artistBrowserUserControl.SliderBorder.Visibility = Visibility.Hidden;
                }
                else if (items.Count == 1)
                {
                    this.artistBrowserUserControl.setMainArtist(items[0].ArtistName, false, true);
                    this.artistBrowserUserControl.SliderBorder.Visibility = Visibility.Visible;
                }
                else
                {
                    this.artistBrowserUserControl.setStartingArtists(items);
                    this.artistBrowserUserControl.SliderBorder.Visibility = Visibility.Hidden;
                }
            }
        }



        /// <summary>
        /// When an artist rename is committed while an artist is the main item, the edited name is
        /// read from the group's editable data. After DelayHelper.Delay with 50, the main item is
        /// switched to an ArtistProposal for that new name. An empty result leaves the selection
        /// alone.
        /// </summary>
        private void ListBoxArtists_ExitEditMode(object sender, ExitEditModeRoutedEventArgs e)
        {
            if (e.Result && Vm.MusicDataModel.MainItemSelection is ArtistProposal artistProp)
            {
                var artist = ((e.OriginalSource as FrameworkElement)?.DataContext as FileGroup<ArtistVm>)?.ItemDisplayData.EditableData.Artist.Value;
                if (!string.IsNullOrEmpty(artist))
                {
                    DelayHelper.Delay(50, () => Vm.MusicDataModel.ChangeMainItemSelection(new ArtistProposal(artist)));
                }
            }
        }

        /// <summary>
        /// Same pattern for albums: the new album and artist values from the edited group form an
        /// ArtistAlbumProposal, with null as the middle argument.
        /// </summary>
        private void ListBoxAlbums_ExitEditMode(object sender, ExitEditModeRoutedEventArgs e)
        {
            MoEditableData ed;
            if (e.Result && Vm.MusicDataModel.MainItemSelection is ArtistAlbumProposal albumProp)
            {
                var ed2 = ((e.OriginalSource as FrameworkElement)?.DataContext as FileGroup<AlbumVm>)?.ItemDisplayData.EditableData;
                ed = ed2;
                if (!string.IsNullOrEmpty(ed2.Album.Value))
                {
                    DelayHelper.Delay(50, () => Vm.MusicDataModel.ChangeMainItemSelection(new ArtistAlbumProposal(ed.Album.Value, null, ed.Artist.Value)));
                }
            }
        }

        /// <summary>
        /// Same pattern for genres: the edited genre name forms a GenreProposal, with null as the
        /// first argument.
        /// </summary>
        private void ListBoxGenres_ExitEditMode(object sender, ExitEditModeRoutedEventArgs e)
        {
            if (e.Result && Vm.MusicDataModel.MainItemSelection is GenreProposal genreProp)
            {
                var genre = ((e.OriginalSource as FrameworkElement)?.DataContext as FileGroup<GenreVm>)?.ItemDisplayData.EditableData.Genre.Value;
                if (!string.IsNullOrEmpty(genre))
                {
                    DelayHelper.Delay(50, () => Vm.MusicDataModel.ChangeMainItemSelection(new GenreProposal(null, genre)));
                }
            }
        }

        #region IExportPlaylistFromContextMenu

        /// <summary>
        /// Whether tracks can use two lines depends only on the proposal type of the current main
        /// item selection.
        /// </summary>
        bool IExportPlaylistFromContextMenu.CanTrackBeDisplayedOnTwoLines => Music.MusicBusinessLogic.Instance.DataModel.MainItemSelection.SearchProposalType.CanTracksBeDisplayedOnTwoLines();

        /// <summary>
        /// The templist is named after the main item's display text. It holds one LogicalTrack for
        /// each visible MediaTrack whose media file entity is not null.
        /// </summary>
        LogicalTemplist IExportPlaylistFromContextMenu.CreateTemplist() => new LogicalTemplist(Music.MusicBusinessLogic.Instance.DataModel.MainItemSelection.getDisplayText(), Vm.GetVisibleTracks(null).OfType<MediaTrack>().Select(t => t.MediaFile?.Entity).NotNull().Select(i => LogicalTrack.CreateNew(i)));

        #endregion


        /// <summary>
        /// Every visibility change starts a notification. OnNotifyServerAboutOwnCollection returns
        /// at once while the browser is hidden, so only becoming visible leads to an upload.
        /// </summary>
        private void artistBrowserUserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            NotifyServerAboutOwnCollection();
        }

        /// <summary>
        /// Play starts playback from the first playable item. The list used is the overview's track
        /// list in overview mode, or else the first item list found. Pause pauses the player and
        /// asks the button to update its state after a delay.
        /// </summary>
        private void MainItemButton_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as MainItemButton;
            switch (button.MainItemButtonState)
            {
                case Music.MainItemButtonStates.Play:
                    {
                        ListBox listBox = null;
                        if (Vm.ViewOptions.ViewDisplayType == ViewDisplayTypes.Overview)
                            listBox = GUIUtils.FindVisualChild<OverviewUserControl>(this)?.tracksList;
                        // This falls back to the first item list when overview mode is off or has
                        // no track list.
                        listBox = listBox ?? ItemListBoxes.FirstOrDefault();
                        if (listBox == null)
                            return;

                        var playlist = CommonPlayListImpl.GetPlayList(listBox);
                        if (playlist == null)
                            return;

                        // The first item whose display item reports CanStartPlay is chosen; if
                        // none can start, nothing plays.
                        var item = listBox.Items.OfType<IItemDisplayDataProvider>().FirstOrDefault(i => i.getDisplayItem()?.CanStartPlay ?? false);
                        if (item == null)
                            return;

                        // ContainerFromItem returns null for an item that has no generated
                        // container, and then the selection is left unchanged while playback still
                        // starts.
                        var listBoxItem = listBox?.ItemContainerGenerator.ContainerFromItem(item) as ListBoxItem;
                        // In single selection mode the selection is not changed. In other modes
                        // the chosen item becomes the only selected one before playback.
                        if (listBoxItem?.IsSelected == false && listBox.SelectionMode != SelectionMode.Single)
                        {
                            listBox.SelectedItems.Clear();
                            listBoxItem.IsSelected = true;
                        }

                        playlist.setDisplayItemAndPlay(item.getDisplayItem(), true, true);
                        break;
                    }
                case Music.MainItemButtonStates.Pause:
                    PlayerControlCommands.Pause();
                    button.UpdateMainItemButtonStateWithDelay();
                    break;
            }
        }

        /// <summary>
        /// The breadcrumbs are driven by the MusicBusinessLogic instance.
        /// </summary>
        private void breadcrumbsControl_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as BreadcrumbsControl)?.SetHandler(Music.MusicBusinessLogic.Instance);
        }
    }
}
