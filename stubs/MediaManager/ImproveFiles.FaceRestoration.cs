// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.FaceRestoration
{
    public partial class ImproverParams
    {
        public object FaceDetectionPluginId { get; set; }
    }
}
