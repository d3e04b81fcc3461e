/*
 * Sorts albums by name, case-insensitively, with the sort direction applied. Albums whose Year is
 * -1 are placed first.
 */
using BelsaTra.ArtistBrowser;

namespace CytaRo.ArtistBrowser
{
    class SortAlbumsByName : CustomSort
    {
        public override int Compare(object obj1, object obj2)
        {
            AlbumItem album1 = (AlbumItem)obj1;
            AlbumItem album2 = (AlbumItem)obj2;

            // The -1 results bypass the direction adjustment, so albums with year -1 stay first in
            // both directions. When both years are -1, the names decide.
            if (album1.Year != album2.Year)
            {
                if (album1.Year == -1)
                    return -1;
                if (album2.Year == -1)
                    return 1;
            }

            return ApplySortDirrectionOnCompareResult(string.Compare(album1.Album, album2.Album, true));
        }
    }
}
