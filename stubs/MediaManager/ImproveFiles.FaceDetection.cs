// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.FaceDetection
{
    public partial class ImproverParams
    {
    }
}
