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
            return System.Threading.Tasks.Task.CompletedTask;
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

    /// <summary>The cloud processing state of the improvers: on or off, the user's credits and the cloud plugins.</summary>
    public partial class CloudVm : ManagedInterfaces.BindableObject
    {
        public int DummyCounter { get; set; }

        public bool IsEnabled { get; set; }

        public int UserCredits { get; set; }

        public System.Windows.Input.ICommand EnableCommand { get; set; }

        public System.Windows.Input.ICommand DisableCommand { get; set; }

        public System.Collections.Generic.List<CloudPlugin> Plugins { get; } = new System.Collections.Generic.List<CloudPlugin>();

        /// <summary>Raises PropertyChanged for IsEnabled, so a bound check box shows the state again.</summary>
        public void NotifyIsEnabled()
        {
            Notify(nameof(IsEnabled));
        }

        public CloudPlugin FindPlugin(string name)
        {
            return Plugins.Find(p => p.Name == name);
        }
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
