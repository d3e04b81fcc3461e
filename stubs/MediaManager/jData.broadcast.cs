// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace jData.broadcast
{
    public partial class Artist
    {
    }

    public enum podcast
    {
    }

    public partial class radio
    {

        public partial class StreamCount
        {
        public int filtered_count { get; set; }
        }
        public partial class StreamListItemNonNav
        {
        public object stream { get; set; }
        }
    }
}
