/*
 * Shows the tracks of one playlist in ListBoxTracks and handles two kinds of drag-and-drop into
 * it. The constructor attaches a shuffling, auto-advancing playlist object to the list box. It
 * also hooks preview drag events on the whole control, which take lists of WishItem and add
 * matching library tracks to a user playlist. When the list box loads, a drag manager handles
 * drops of search results and media files. Based on CurrentPlaylist, it inserts them into the
 * playlist, links them to the player, or refuses the drop. Each change of CurrentPlaylist calls
 * ResetAskedPlugins on the attached playlist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using TormeraComponents.MM;
using DragDropManager;
using CytaRo.Common;
using ManagedInterfaces.EditableItems;
using Music;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using SearchMusic;
using MediaManager.Model;
using MediaManager.TabPlaylists;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// Interaction logic for PlaylistControl.xaml
    /// </summary>
    public partial class PlaylistControl : UserControl
    {
        public PlaylistControl()
        {
            InitializeComponent();

            var playListForList = new CustomPlaylistForListBox(ListBoxTracks)
            {
                HasAutoPlayNextFeature = true,
                CanShuffle = true
            };

            // The same instance is registered on the list box and kept in PlayListTracks, so both
            // routes reach one object.
            CommonPlayListImpl.SetPlayList(ListBoxTracks, playListForList);
            PlayListTracks = playListForList;

            // Preview events tunnel from the root down, so these handlers see drags over any
            // child, including ListBoxTracks.
            PreviewDragOver += OnPreviewDragOver;
            PreviewDrop += OnPreviewDrop;
        }

        /// <summary>
        /// Runs once the hint control's template exists, so its Button can be given a bottom-placed
        /// popup holding a CreatePlaylistLine; a sender that is not a HintControl is ignored.
        /// </summary>
        private void HintControl_TemplateApplied(object sender, EventArgs e)
        {
            var hintControl = sender as HintControl;
            if (hintControl != null)
            {
                var popup = new WPFPopup
                {
                    Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom,
                    Content = new CreatePlaylistLine()
                };
                ToggleButtonUtils.SetAttachedPopup(hintControl.Button, popup);
            }
        }

        private void OnPreviewDrop(object sender, DragEventArgs e)
        {
            // Only a List<WishItem> dropped while a user playlist is current is handled; any other
            // data passes through untouched.
            var wishItems = e.Data.GetData(typeof (List<WishItem>)) as List<WishItem>;
            if (wishItems!=null && CurrentPlaylist.IsUserPlaylist)
            {
                // Each track-type wish item, plus every ResultingTrackItem in any wish item's
                // Tracks, is looked up by artist and title; the results go through NotNull before
                // the batch is appended.
                var mediaFiles = wishItems
                    .OfType<Track_WishItemDataModel>()
                    .Select(w => MMHolder.MusicOrganizer.GetBestDuplicate(w.Artist, w.Title))
                    .Concat(wishItems.SelectMany(w=>w.Tracks).OfType<ResultingTrackItem>().Select(w => MMHolder.MusicOrganizer.GetBestDuplicate(w.Artist, w.Title)))
                    .NotNull().ToList();
                MMHolder.PlaylistsTabBusinessLogic.AddToPlaylist(CurrentPlaylist.Playlist as UserPlaylist, mediaFiles);
            }
        }


        private void OnPreviewDragOver(object sender, DragEventArgs e)
        {
            // Marking the preview handled stops inner elements' DragOver handlers for WishItem
            // data, unless they listen for handled events.
            if (e.Data.GetDataPresent(typeof (List<WishItem>)))
            {
                e.Handled = true;
            }
        }



        private void ListBoxTracks_Loaded(object sender, RoutedEventArgs e)
        {
            // Builds a multi-item drag manager for the track list; CanAcceptData accepts every
            // drop, and GetDragTarget decides the actual outcome.
            var dragMgr = new ListViewDragDropManager<object>(ListBoxTracks, nameof(ListBoxTracks))
            {
                MultipleDragDrop = true
            };
            dragMgr.CanAcceptData += d => true;
            
            // A track being edited inline cannot start a drag.
            dragMgr.IsSelectedItemDraggable += d => !InlineEditorHelper.GetIsInlineEditMode(d.VisualSourceItem);

            dragMgr.OnStartDragging += d =>
            {
                DragDropHelper.StartDragToExplorer(ListBoxTracks.SelectedItems, d);
            };
            
            // Search results, given directly or as OverviewItem.Source, mean Insert for a user
            // playlist and Link otherwise; with no results, media files mean Insert only on a user
            // playlist and only over empty space or a UserMediaTrack. Example: results over a
            // non-user playlist give Link.
            dragMgr.GetDragTarget += d =>
                {
                    var mediafiles=DragDropHelper.GetMediaFiles(d);
                    // If the search logic or its data model is absent, the ?? fallback yields an
                    // empty list, so the media-file branch is taken.
                    var sourceList = SearchMusicBusinessLogic.Instance?.DataModel?.BuildSearchResultList(d.DragInfo.SourceItems)??new List<SearchResultData>();
                    var additionalList =
                        SearchMusicBusinessLogic.Instance?.DataModel?.BuildSearchResultList(
                            d.DragInfo.SourceItems.OfType<OverviewItem>().Select(oi => oi.Source))??new List<SearchResultData>();
                    if (sourceList.Concat(additionalList).Any())
                    {
                        return CurrentPlaylist.IsUserPlaylist
                            ? DragInfo.eDropTarget.Insert
                            : DragInfo.eDropTarget.Link;
                    }
                    else
                    {
                        if ((CurrentPlaylist.IsUserPlaylist) && ((d.TargetItem == null) || d.TargetItem is UserMediaTrack))
                            if (mediafiles.Any())
                                return DragInfo.eDropTarget.Insert;
                    }
                    return DragInfo.eDropTarget.Nothing;
                };
            
            dragMgr.OnDrop += dropInfo =>
            {
                var sourceList =
                    SearchMusicBusinessLogic.Instance?.DataModel?.BuildSearchResultList(dropInfo.DragInfo.SourceItems)??new List<SearchResultData>();

                var additionalList =
                    SearchMusicBusinessLogic.Instance?.DataModel?.BuildSearchResultList(
                        dropInfo.DragInfo.SourceItems.OfType<OverviewItem>().Select(oi => oi.Source))??new List<SearchResultData>();

                
                // Rebuilds the same two lists as GetDragTarget and merges them, so search results
                // take priority over media files.
                sourceList = sourceList.Concat(additionalList).ToList();

                 if(sourceList.Any())
                {
                    if (!CurrentPlaylist.IsUserPlaylist)
                    {
                        // A non-user playlist cannot be edited, so the results are linked to the
                        // player instead.
                        SearchMusicBusinessLogic.Instance.linkSearchResultsToPlayer(sourceList);
                    }
                    else
                    {
                        // A null entry, from a drop on empty space or a non-track item, is passed
                        // on as is; the last argument is true when dropping before the target.
                        MMHolder.PlaylistsTabBusinessLogic.InsertIntoPlaylist(CurrentPlaylist.Playlist as UserPlaylist,
                            sourceList, (dropInfo.TargetItem as UserMediaTrack)?.Entry,
                            dropInfo.DropSourceItemPosition == DropInfo.eDropSourceItemPosition.Before);
                    }
                }
                else
                {
                    var mediafiles = DragDropHelper.GetMediaFiles(dropInfo).ToList();
                    // Nothing to insert, so nothing is changed.
                    if (mediafiles.Count == 0)
                        return;
                    MMHolder.PlaylistsTabBusinessLogic.InsertIntoPlaylist(CurrentPlaylist.Playlist as UserPlaylist,
                        mediafiles, (dropInfo.TargetItem as UserMediaTrack)?.Entry,
                        dropInfo.DropSourceItemPosition == DropInfo.eDropSourceItemPosition.Before);
                    // A drop inside the same list, not on empty space, is a reorder: the dragged
                    // entries, already inserted at the new spot, are removed from the playlist
                    // afterwards.
                    if (dropInfo.VisualTarget == dropInfo.DragInfo.VisualSource && !dropInfo.DropOnEmptySpace)
                    {
                        MMHolder.PlaylistsTabBusinessLogic.RemoveFromPlaylist(CurrentPlaylist.Playlist as UserPlaylist,
                            dropInfo.DragInfo.SourceItems.OfType<UserMediaTrack>().Select(t => t.Entry));
                    }
                }
            };

            
        }

        /// <summary>
        /// Invoked from the CurrentPlaylist property callback; does nothing unless the attached
        /// playlist is a PlayListForListBoxImpl.
        /// </summary>
        void OnCurrentPlaylistChanged()
        {
            (CommonPlayListImpl.GetPlayList(ListBoxTracks) as PlayListForListBoxImpl)?.ResetAskedPlugins();
        }

        internal CustomPlaylistForListBox PlayListTracks { get; private set; }

        public PlaylistVm CurrentPlaylist
        {
            get { return (PlaylistVm)GetValue(CurrentPlaylistProperty); }
            set { SetValue(CurrentPlaylistProperty, value); }
        }

        /// <summary>
        /// The default is null; WPF runs the callback only when the value actually changes.
        /// </summary>
        public static readonly DependencyProperty CurrentPlaylistProperty =
            DependencyProperty.Register("CurrentPlaylist", typeof (PlaylistVm),
                typeof (PlaylistControl), new PropertyMetadata(null,
                    (d,e) => (d as PlaylistControl).OnCurrentPlaylistChanged()));
    }
}
