/*
 * Narrows the selection handed to the tracks command menu. Overview track and album items are
 * swapped for their Source objects, playlist and artist items pass through unchanged, and every
 * other item type is dropped before the base filter runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Windows.Controls;
using TormeraComponents;
using CytaRo.MediaManager;
using Music;
using BelsaTra.RSControls;

namespace CytaRo
{
    public class CommandMenuOverview_Music : CommandMenuTracks
    {
        protected override List<object> OnFilterRelatedItems(List<object> items)
        {
            var items_Track = items.OfType<OverviewTrackItem>().Select(i => i.Source);
            var items_Album = items.OfType<OverviewAlbumItem>().Select(i => i.Source);
            var items_Playlist = items.OfType<OverviewPlaylistItem>();
            var items_Artist = items.OfType<OverviewArtistItem>();

            // OfType<object> also drops null Sources. The result is grouped as tracks, albums,
            // playlists, then artists, not in selection order.
            var filteredItems = items_Track.Concat(items_Album).Concat(items_Playlist).Concat(items_Artist).OfType<object>().ToList();
            return base.OnFilterRelatedItems(filteredItems);
        }
    }
}
