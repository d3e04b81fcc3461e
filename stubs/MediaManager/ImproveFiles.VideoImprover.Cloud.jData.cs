// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.VideoImprover.Cloud.jData
{
    public partial class JJob
    {
        public object id { get; set; }
    }
}
