// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace SolneTor.Media
{
    public partial class CoreItem
    {

        public static object RecTime { get; set; }

        public static object Domain { get; set; }

        public static object ComparableSizeInfo { get; set; }
        public static object Tags { get; set; }
    }

    public partial class Tags
    {

        public static object TrackNumber { get; set; }

        public static object Album { get; set; }

        public static object Artist { get; set; }
        public static object Title { get; set; }
    }
}
