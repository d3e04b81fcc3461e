/*
 * Adapts the music tracks command menu to the search overview. It binds the menu to the search
 * business logic, filters the selection much like the music overview but without playlist items,
 * and hides related-item widgets on expanded track containers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using CytaRo.MediaManager;
using Music;
using BelsaTra.RSControls;

namespace CytaRo
{
    public class CommandMenuOverview_Search : CommandMenuMusicTracks
    {
        /// <summary>
        /// The overview of the search tab: the search's business logic serves the menu.
        /// </summary>
        public void Initialize(PlayListForListBoxImpl playList)
        {
            Initialize(SearchMusic.SearchMusicBusinessLogic.Instance, playList);
        }

        protected override List<object> OnFilterRelatedItems(List<object> items)
        {
            var items_Track = items.OfType<OverviewTrackItem>().Select(i => i.Source);
            var items_Album = items.OfType<OverviewAlbumItem>().Select(i => i.Source);
            var items_Artist = items.OfType<OverviewArtistItem>();
            // Playlist items are dropped here, so a selection of only playlists reaches the base
            // filter as an empty list.
            var filteredItems = items_Track.Concat(items_Album).Concat(items_Artist).OfType<object>().ToList();
            return base.OnFilterRelatedItems(filteredItems);
        }

        protected override bool PassItemContainer(FrameworkElement container)
        {
            //the track in expanded mode should not have related items widgets
            var overviewItem_Track = container?.DataContext as OverviewTrackItem;
            // A null container, or one bound to another item type or to a collapsed track, falls
            // through to the base check.
            if(overviewItem_Track != null && overviewItem_Track.IsExpanded)
                return false;

            return base.PassItemContainer(container);
        }
    }
}
