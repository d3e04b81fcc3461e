// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.AI
{
    public partial class ComputeDeviceVm
    {

        public object Device { get; set; }
        public bool IsBest { get; set; }
    }

    public partial interface IPluginImprovedItem
    {
        ImproveFiles.AI.PluginInfo2 Plugin { get; set; }
    }

    /// <summary>A list of plugins with the selected one and the marked (previewed) ones.</summary>
    public partial class PluginCollection : System.Collections.ObjectModel.ObservableCollection<PluginVm>
    {
        public System.Collections.ObjectModel.ObservableCollection<PluginVm> View { get; } = new System.Collections.ObjectModel.ObservableCollection<PluginVm>();

        public System.Collections.ObjectModel.ObservableCollection<PluginVm> Marked { get; } = new System.Collections.ObjectModel.ObservableCollection<PluginVm>();

        private PluginVm selected;

        public PluginVm Selected
        {
            get => selected;
            set
            {
                selected = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Selected)));
            }
        }

        public object RemoteCompatibilityNumber { get; set; }

        public object LocalCompatibilityNumber { get; set; }

        public object RemoteVersion { get; set; }

        public object UpdateRequired { get; set; }

        /// <summary>Replaces the plugins (all of them are shown).</summary>
        public void SetAll(System.Collections.Generic.IEnumerable<PluginVm> plugins)
        {
            Clear();
            View.Clear();
            foreach (PluginVm plugin in plugins)
            {
                Add(plugin);
                View.Add(plugin);
            }
        }
    }

    public partial class PluginCompatibilityHelper
    {
        public static string GetPluginDeviceCompatibilityError(object plugin, ImproveFiles.AI.ComputeDeviceVm device)
        {
            return default;
        }
    }

    public partial class PluginManagerWrapper
    {

        /// <summary>The plugins the plugin manager knows; the plugin server is absent, so none are loaded.</summary>
        public System.Collections.ObjectModel.ObservableCollection<PluginVm> Plugins { get; } = new System.Collections.ObjectModel.ObservableCollection<PluginVm>();

        public System.Threading.Tasks.Task InitializeAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }
        public static ImproveFiles.AI.PluginManagerWrapper Instance { get; set; } = new ImproveFiles.AI.PluginManagerWrapper();

        public ImproveFiles.AI.UninstallCommand UninstallCommand { get; set; } = new ImproveFiles.AI.UninstallCommand();

        public ImproveFiles.AI.InstallOrUpdateCommand InstallOrUpdateCommand { get; set; } = new ImproveFiles.AI.InstallOrUpdateCommand();

        public System.Threading.Tasks.Task UninstallAll()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public ImproveFiles.AI.PluginManager PluginManager { get; set; } = new ImproveFiles.AI.PluginManager();

        public long GetUninstallSize(object plugin)
        {
            return default;
        }

        /// <summary>The plugins the given plugin needs; none are known here.</summary>
        public System.Collections.Generic.IEnumerable<ImproveFiles.AI.PluginVm> GetDependencies(ImproveFiles.AI.PluginVm plugin)
        {
            return System.Linq.Enumerable.Empty<ImproveFiles.AI.PluginVm>();
        }

        public object RemoteCompatibilityNumber { get; set; }

        public object LocalCompatibilityNumber { get; set; }

        public object RemoteVersion { get; set; }

        public object UpdateRequired { get; set; }

        public ImproveFiles.AI.PluginInfo FindPlugin(object pluginId)
        {
            return default;
        }
    }

    public partial class PluginVm
    {

        public bool IsAnyCompatible { get; set; }

        public bool IsInstalled { get; set; }
        public bool IsPreviewEnabled { get; set; }

        public ImproveFiles.AI.PluginInfo3 Plugin { get; set; } = new ImproveFiles.AI.PluginInfo3();

        public void ReloadSettings()
        {
        }

        public object InstallPackagesCommand { get; set; }

        public void SaveSettings()
        {
        }

        public bool CanUpdate { get; set; }

        public bool CanInstall { get; set; }

        public long Size { get; set; }

        public bool IsUpdateAvailable { get; set; }

        public bool IsCompatible(ImproveFiles.AI.ComputeDeviceVm device)
        {
            return default;
        }

        public string Name { get; set; }
    }

    /// <summary>The estimated processing time of one plugin.</summary>
    public partial class TimeEstimation
    {
        public ImproveFiles.AI.PluginVm Plugin { get; set; }
    }

    public partial class TimeEstimationCollection : System.Collections.ObjectModel.ObservableCollection<TimeEstimation>
    {
    }







    public partial class InstallOrUpdateCommand
    {
        public void Execute(ImproveFiles.AI.PluginVm p)
        {
        }
    }

    public partial class PluginInfo
    {
        public object Name { get; set; }
    }

    public partial class PluginInfo2
    {
        public string Name { get; set; }
    }

    public partial class PluginManager
    {
        public ImproveFiles.AI.PackageManager PackageManager { get; set; } = new ImproveFiles.AI.PackageManager();
    }

    public partial class UninstallCommand
    {
        public void Execute(ImproveFiles.AI.PluginVm p)
        {
        }
    }


    public partial class PackageManager
    {
        /// <summary>What is known of an installed package; no package is installed here, so null.</summary>
        public LocalPackageInfo GetLocalPackageInfo(string packageId)
        {
            return null;
        }
    }


    public partial class PluginInfo3
    {
        public object Features { get; set; }
    }

}
