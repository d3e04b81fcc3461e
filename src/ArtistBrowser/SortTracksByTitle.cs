/*
 * Sorts tracks by title, case-insensitively, with the sort direction applied.
 */
using BelsaTra.ArtistBrowser;

namespace CytaRo.ArtistBrowser
{
    class SortTracksByTitle: CustomSort
    {

        public override int Compare(object obj1, object obj2)
        {
            ArtistTitleItem track1 = (ArtistTitleItem)obj1;
            ArtistTitleItem track2 = (ArtistTitleItem)obj2;
            int res = string.Compare(track1.Title, track2.Title, true);
            if (res == 0)
            {
                // When titles are equal, the artist comparison is returned without the direction,
                // so it stays ascending either way.
                return string.Compare(track1.Artist, track2.Artist, true);
            }
            else
            {
                return ApplySortDirrectionOnCompareResult(res);
            }
        }


    }
}
