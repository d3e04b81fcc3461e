/*
 * Orders artist track items for a custom sort: already-downloaded items come first, then items by
 * title and, on equal titles, by artist, both ignoring case.
 */
using BelsaTra.ArtistBrowser;

namespace CytaRo.ArtistBrowser
{
    class SortTracksByMOIconAndAlphabet : CustomSort
    {
        public override int Compare(object obj1, object obj2)
        {
            // Any argument that is not an ArtistTitleItem throws InvalidCastException.
            ArtistTitleItem item1 = (ArtistTitleItem)obj1;
            ArtistTitleItem item2 = (ArtistTitleItem)obj2;
            
            int CompareResult = 0;

            //compare downloaded status and do not continue if not equals
            if (item1.IsAlreadyDownloaded != item2.IsAlreadyDownloaded)
                CompareResult = item1.IsAlreadyDownloaded ? -1 : 1;
            else
            {
                // The true argument ignores case, so "Intro" and "intro" tie and fall through to
                // the artist comparison.
                CompareResult = string.Compare(item1.Title, item2.Title, true);

                if (CompareResult == 0)
                    return string.Compare(item1.Artist, item2.Artist, true);
            }
            
            return ApplySortDirrectionOnCompareResult(CompareResult);
        }
    }
}
