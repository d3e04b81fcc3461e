// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.Common
{
    public partial class CaptureVideoMergedCollection
    {

        public int Count { get; set; }
        public bool DragAndDropItem(Capture.CapturedItem arg1, int mouseIndex)
        {
            return default;
        }
    }
}
