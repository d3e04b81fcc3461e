/*
 * Compares tracks only by IsAlreadyDownloaded. Tracks with the same flag compare as 0. A
 * downloaded track yields 1 against one not yet downloaded, which yields -1. The base class then
 * applies the sort direction.
 */
namespace CytaRo.ArtistBrowser
{
    using BelsaTra.ArtistBrowser;

    class SortTracksByMOIcon : CustomSort
    {
        public override int Compare(object obj1, object obj2)
        {
            ArtistTitleItem track1 = (ArtistTitleItem)obj1;
            ArtistTitleItem track2 = (ArtistTitleItem)obj2;

            int resultOfCompare = 0;
            if (track1.IsAlreadyDownloaded != track2.IsAlreadyDownloaded)
            {
                if (track1.IsAlreadyDownloaded)
                {
                    resultOfCompare = 1;
                }
                else
                {
                    resultOfCompare = -1;
                }
            }
            
            return ApplySortDirrectionOnCompareResult(resultOfCompare);
        }
    }
}
