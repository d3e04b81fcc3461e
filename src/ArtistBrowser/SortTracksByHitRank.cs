/*
 * Ranks tracks by higher HitRank first. Ties go to tracks already hit on stations, then to the
 * title compared case-insensitively.
 */
using BelsaTra.ArtistBrowser;

namespace CytaRo.ArtistBrowser
{
    class SortTracksByHitRank : CustomSort
    {

        public override int Compare(object obj1, object obj2)
        {
            ArtistTitleItem track1 = (ArtistTitleItem)obj1;
            ArtistTitleItem track2 = (ArtistTitleItem)obj2;
            int res =  track2.HitRank - track1.HitRank;
            if(res == 0)
            {
                if (track1.IsAlreadyHitOnStations != track2.IsAlreadyHitOnStations)
                {
                    res = (track1.IsAlreadyHitOnStations) ? -1 : 1;
                }
                else
                {
                    res = string.Compare(track1.Title, track2.Title, true);
                    if (res == 0)
                    {
                        // Returned directly, so the artist tiebreak ignores the sort direction and
                        // stays ascending.
                        return string.Compare(track1.Artist, track2.Artist, true);
                    }
                }

            }
            return ApplySortDirrectionOnCompareResult(res);
        }


    }
}
