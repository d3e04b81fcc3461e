/*
 * Orders albums newest year first and breaks ties by album name, ignoring case. Name ties skip the
 * base class's direction handling. An album with year -1 sorts before one with a different year in
 * either direction, so only other year differences pass through direction handling.
 */
namespace CytaRo
{
    using SearchMusic;

    internal class SortAlbumsByYear : CustomSort
    {
        public override int Compare(object obj1, object obj2)
        {
            IAlbum albumX = (IAlbum)obj1;
            IAlbum albumY = (IAlbum)obj2;

            // descendant order
            int result = albumY.Year - albumX.Year;

            // same year => compare by album name
            if (result == 0)
            {
                return System.String.Compare(albumX.Album, albumY.Album, true);
            }

            // invalid years are handled separately
            if (albumX.Year == -1) { return -1; }
            if (albumY.Year == -1) { return 1; }

            return ApplySortDirrectionOnCompareResult(result);
        }
    }
}
