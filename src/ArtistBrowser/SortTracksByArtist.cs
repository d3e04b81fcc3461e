/*
 * Orders ArtistTitleItem rows by artist, then by title, both case-insensitively; only the artist
 * comparison goes through ApplySortDirrectionOnCompareResult. Both objects must be ArtistTitleItem
 * or the casts throw.
 */
using System.Windows;

using BelsaTra.ArtistBrowser;

namespace CytaRo.ArtistBrowser
{
    class SortTracksByArtist : CustomSort
    {
        public override int Compare(object obj1, object obj2)
        {
            ArtistTitleItem item1 = (ArtistTitleItem)obj1;
            ArtistTitleItem item2 = (ArtistTitleItem)obj2;

            int result = string.Compare(item1.Artist, item2.Artist, true);

            if (result == 0)
                return string.Compare(item1.Title, item2.Title, true);
            else
                return ApplySortDirrectionOnCompareResult(result);            
        }        
    }
}
