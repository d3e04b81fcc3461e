/*
 * Supplies a station's favorites key: the stream Uid from its media file's autorip data.
 */
using MediaManager.ViewModel;
using static CytaRo.MediaManager.ItemFilters;

namespace CytaRo.MediaManager
{
    public class StationFavUidProvider : Favorites.IFavUidProvider
    {
        public string GetFavUid(object item) => (GetFile(item) as MediaFileVm)?.Entity.Autorip.StreamUid;
    }
}
