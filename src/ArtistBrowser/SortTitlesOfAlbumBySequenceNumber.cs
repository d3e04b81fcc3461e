/*
 * Orders album tracks by SequenceNumber, subtracting one number from the other, and passes the
 * difference to the base class's direction handling.
 */
namespace CytaRo.ArtistBrowser
{
    using BelsaTra.ArtistBrowser;

    class SortTitlesOfAlbumBySequenceNumber : CustomSort
    {
        public override int Compare(object obj1, object obj2)
        {
            ArtistTitleItem track1 = (ArtistTitleItem)obj1;
            ArtistTitleItem track2 = (ArtistTitleItem)obj2;

            int resultOfCompare = track1.SequenceNumber - track2.SequenceNumber;

            return ApplySortDirrectionOnCompareResult(resultOfCompare);
        }
    }
}
