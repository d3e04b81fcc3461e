// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace CaptureVideoQueuedRecording
{
    public partial class QueuedItem
    {
    }
}
