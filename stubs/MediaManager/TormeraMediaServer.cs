// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraMediaServer
{
    public partial class TormeraMediaServerBusinessLogic
    {

        public System.Threading.Tasks.Task StopProfileAsync(MediaManager.Model.Device debugDevice)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public System.Threading.Tasks.Task StartProfileAsync(MediaManager.Model.Device debugDevice)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public System.Threading.Tasks.Task RescanAsync(MediaManager.Model.Device debugDevice)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public System.Threading.Tasks.Task<bool> IsRunningAsync(MediaManager.Model.Device debugDevice)
        {
            return System.Threading.Tasks.Task.FromResult(false);
        }

        public void RefreshStatus()
        {
        }

        public System.Threading.Tasks.Task ShutdownServerAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public System.Threading.Tasks.Task StartServerAsync(string arg1)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }
        public MediaManager.TabMediaServer.MediaServerTabVm Vm { get; set; } = new MediaManager.TabMediaServer.MediaServerTabVm();
    }
}
