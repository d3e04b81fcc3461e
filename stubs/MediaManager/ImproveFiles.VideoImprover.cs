// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.VideoImprover
{
    public partial class QueueInfo
    {
        public string Name { get; set; }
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
        public ImproveFiles.VideoImprover.Cloud.CloudVm CloudVm { get; set; }

        public bool IsInsufficientHardwareDetected(object plugin)
        {
            return default;
        }
    }



    public partial class Queues
    {
        public System.Collections.ObjectModel.ObservableCollection<ImproveFiles.VideoImprover.QueueInfo> All { get; } = new System.Collections.ObjectModel.ObservableCollection<ImproveFiles.VideoImprover.QueueInfo>();
    }



}
