// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.LyricsSync.VAD
{
    public partial class VadSegment
    {
        public double Start { get; set; }

        public double End { get; set; }
    }
}
