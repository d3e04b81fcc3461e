// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.VideoImprover
{
    public partial class QueueInfo
    {
        public object Name { get; set; }
    }

    public partial class SampleItemChooseFromVideo
    {
    }

    public partial class VideoImproverBase
    {
    }

    public partial class VideoImproverParams
    {
        public bool IsCloudJob { get; set; }
    }

    public partial class VideoParamsEditorBs : ImproveFiles.ParamsEditorBs
    {
        public object GetMessageForPerformanceInsufficient()
        {
            return default;
        }
    }

    public partial class VideoParamsEditorVm : ImproveFiles.ParamsEditorVm
    {
        public ImproveFiles.VideoImprover.CloudVmInfo CloudVm { get; set; }

        public bool IsInsufficientHardwareDetected(object plugin)
        {
            return default;
        }
    }

    public partial class CloudVmInfo
    {

        public bool IsEnabled { get; set; }
        public ImproveFiles.VideoImprover.Queues Queues { get; set; }
    }


    public partial class Queues
    {
        public ImproveFiles.VideoImprover.AllInfo All { get; set; }
    }


    public partial class AllInfo
    {

        public System.Collections.Generic.IEnumerator<object> GetEnumerator()
        {
            yield break;
        }
        public event System.EventHandler CollectionChanged;
    }

}
