// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.VideoImprover.Cloud
{
    public partial class AIVideoImprovementAPI
    {
        public static ImproveFiles.VideoImprover.Cloud.AllJobs GetAllJobs()
        {
            return default;
        }
    }

    public partial class CloudBs
    {
        public static System.Threading.Tasks.Task DeleteCloudJob(object id)
        {
            return default;
        }
    }

    public partial class CloudImprover
    {
        public ImproveFiles.VideoImprover.Cloud.CreatedJobSafe GetCreatedJobSafe()
        {
            return default;
        }
    }

    public partial class CloudPlugin
    {
        public BelsaTra.Utils.QueuePerformanceEstimation FindPerformanceEstimation(object name)
        {
            return default;
        }
    }

    public partial class CloudPreviewItem : ImproveFiles.Preview.ImprovedItemBase
    {
    }

    public partial class CloudProgress : TormeraBase.Progress.ProgressItem
    {

        public TormeraBase.Progress.ProgressItem Postprocessing { get; set; }

        public TormeraBase.Progress.ProgressItem CloudProcessing { get; set; }

        public TormeraBase.Progress.ProgressItem CloudWaiting { get; set; }
        public TormeraBase.Progress.ProgressItem Preprocessing { get; set; }
    }

    public enum CloudVm
    {
        DummyCounter,
        DisableCommand,
        EnableCommand,
        NotifyIsEnabled,
        UserCredits,
        FindPlugin,
        IsEnabled,
    }

    public partial class AllJobs
    {
        public System.Threading.Tasks.Task<object> RequestAsync()
        {
            return System.Threading.Tasks.Task.FromResult<object>(null);
        }
    }

    public partial class CreatedJobSafe
    {
        public string id { get; set; }
    }

}
