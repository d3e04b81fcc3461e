/*
 * Supplies a favorites key for an item: its media file's artist Uid, otherwise an overview
 * artist's own Uid, otherwise null.
 */
using MediaManager.ViewModel;
using static CytaRo.MediaManager.ItemFilters;

namespace CytaRo.MediaManager
{
    public class ArtistFavUidProvider : Favorites.IFavUidProvider
    {
        public string GetFavUid(object item) => (GetFile(item) as MediaFileVm)?.ArtistToUse?.Uid ?? (item is Music.OverviewArtistItem overviewArtist ? overviewArtist.Uid : null);
    }
}
