/*
 * Compares album items for sorting by year, newest first by default, with ties broken by a
 * case-insensitive album name. When the years differ and one of them is -1, that album is placed
 * first whatever the sort direction.
 */
using System;
using BelsaTra.ArtistBrowser;

namespace CytaRo.ArtistBrowser
{
    class SortAlbumsByYear : CustomSort
    {
        public SortAlbumsByYear()
            : base()
        {
            // the newest first as default
            this.SwitchSortDirection();
        }

        public override int Compare(object obj1, object obj2)
        {
            AlbumItem albumItem1 = (AlbumItem)obj1;
            AlbumItem albumItem2 = (AlbumItem)obj2;

            int yearDiff = (int)albumItem1.Year - (int)albumItem2.Year;

            if (yearDiff == 0)
            {
                // The tie order ignores the sort direction and is always ascending by name.
                return String.Compare(albumItem1.Album, albumItem2.Album, true);
            }
            else
            {
                // For example, with years -1 and 2001, the difference is non-zero and -1 is
                // returned, so the unknown year comes before 2001 even after the direction is
                // flipped.
                if (albumItem1.Year == -1) return -1;
                if (albumItem2.Year == -1) return 1;

                return ApplySortDirrectionOnCompareResult(yearDiff);
            }
        }
    }
}
