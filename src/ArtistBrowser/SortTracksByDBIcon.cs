/*
 * Compares tracks only by IsAlreadyHitOnStations. Equal flags give 0; otherwise a flagged track
 * gives 1 and an unflagged one -1, before the base class applies the sort direction.
 */
namespace CytaRo.ArtistBrowser
{
    using BelsaTra.ArtistBrowser;

    internal class SortTracksByDBIcon : CustomSort
    {
        public override int Compare(object obj1, object obj2)
        {
            ArtistTitleItem track1 = (ArtistTitleItem)obj1;
            ArtistTitleItem track2 = (ArtistTitleItem)obj2;

            int resultOfCompare = 0;
            if (track1.IsAlreadyHitOnStations != track2.IsAlreadyHitOnStations)
            {
                if (track1.IsAlreadyHitOnStations) { resultOfCompare = 1; }
                else { resultOfCompare = -1; }
            }

            return ApplySortDirrectionOnCompareResult(resultOfCompare);
        }
    }
}
