// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraServerAPI
{
    public partial class ArtistBrowserAPI
    {

        public static global::jData.media.Track getArtistTrack_matchEXACT(string artist, string title)
        {
            return default;
        }
        public static global::TormeraServerAPI.GetArtistTrackProposals getArtistTrackProposals(string selectedQuickAddTrack_Artist, string titlePrefix, int arg3, bool useTormeraAlgorithm)
        {
            return default;
        }

        public static global::jData.media.SearchProposalResults getProposalsByName(string titlePrefix, int maxCount, object wishesTab, bool useTormeraAlgorithm)
        {
            return default;
        }
    }

    public partial class Proposals
    {
        public static object WishesTab { get; set; }
    }

    public partial class WishlistAPI
    {
        public static void ShowErrorMessage(string errMsg)
        {
        }

        public static void deleteFulfilledWishes(object wishlistUID, object myClientUID)
        {
        }

        public static void resetFulfillmentState(object wishlistUID, object myClientUID)
        {
        }
    }

    public partial class GetArtistTrackProposals
    {
        public global::TormeraServerAPI.DataInfo2 data { get; set; }
    }


    public partial class DataInfo2 : System.Collections.Generic.IEnumerable<global::TormeraServerAPI.DataInfo2Item>
    {

        private readonly System.Collections.Generic.List<global::TormeraServerAPI.DataInfo2Item> items = new System.Collections.Generic.List<global::TormeraServerAPI.DataInfo2Item>();

        public System.Collections.Generic.IEnumerator<global::TormeraServerAPI.DataInfo2Item> GetEnumerator() => items.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => items.GetEnumerator();

        public int Count => items.Count;
    }


    public partial class DataInfo2Item : global::jData.media.Track
    {
        public string title { get; set; }
    }


    public partial class Title
    {
        public string Remove(int arg1, int length)
        {
            return default;
        }
    }

}
