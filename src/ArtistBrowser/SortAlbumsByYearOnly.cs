/*
 * Orders albums by year, newest first before the direction is applied, by subtracting the first
 * year from the second.
 */
using BelsaTra.ArtistBrowser;

namespace CytaRo.ArtistBrowser
{
    class SortAlbumsByYear : CustomSort
    {
        public override int Compare(object obj1, object obj2)
        {
            AlbumItem album1 = (AlbumItem)obj1;
            AlbumItem album2 = (AlbumItem)obj2;
            return ApplySortDirrectionOnCompareResult(album2.Year - album1.Year);
        }
    }
}
