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

    public partial class PluginCollection
    {

        public ImproveFiles.AI.ViewInfo View { get; set; }

        public ImproveFiles.AI.Marked Marked { get; set; }

        public ImproveFiles.AI.Selected Selected { get; set; }
        public ImproveFiles.AI.Where Where(System.Func<object, object> arg1)
        {
            return default;
        }

        public ImproveFiles.AI.Selected FirstOrDefault(System.Func<object, bool> arg1)
        {
            return default;
        }

        public object RemoteCompatibilityNumber { get; set; }

        public object LocalCompatibilityNumber { get; set; }

        public object RemoteVersion { get; set; }

        public object UpdateRequired { get; set; }

        public void SetAll(ImproveFiles.AI.Plugins plugins)
        {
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

        public ImproveFiles.AI.Plugins Plugins { get; set; }

        public System.Threading.Tasks.Task InitializeAsync()
        {
            return default;
        }
        public static ImproveFiles.AI.PluginManagerWrapper Instance { get; set; }

        public ImproveFiles.AI.UninstallCommand UninstallCommand { get; set; }

        public ImproveFiles.AI.InstallOrUpdateCommand InstallOrUpdateCommand { get; set; }

        public System.Threading.Tasks.Task UninstallAll()
        {
            return default;
        }

        public ImproveFiles.AI.PluginManager PluginManager { get; set; }

        public long GetUninstallSize(object plugin)
        {
            return default;
        }

        public ImproveFiles.AI.Dependencies GetDependencies(object plugin)
        {
            return default;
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

        public ImproveFiles.AI.PluginInfo3 Plugin { get; set; }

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

        public object Name { get; set; }
    }

    /// <summary>The estimated processing time of one plugin.</summary>
    public partial class TimeEstimation
    {
        public ImproveFiles.AI.PluginVm Plugin { get; set; }
    }

    public partial class TimeEstimationCollection : System.Collections.ObjectModel.ObservableCollection<TimeEstimation>
    {
    }

    public partial class Marked
    {
        public bool Contains(object plugin)
        {
            return default;
        }
    }

    public partial class Plugins
    {
    }

    public partial class Selected
    {
        public string Id { get; set; }
    }

    public partial class ViewInfo
    {
        public int Count { get; set; }
    }

    public partial class Where
    {
    }


    public partial class Dependencies
    {
    }

    public partial class InstallOrUpdateCommand
    {
        public void Execute(System.Globalization.CultureInfo p)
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
        public ImproveFiles.AI.PackageManager PackageManager { get; set; }
    }

    public partial class UninstallCommand
    {
        public void Execute(System.Globalization.CultureInfo p)
        {
        }
    }


    public partial class PackageManager
    {
        public object GetLocalPackageInfo(object p)
        {
            return default;
        }
    }


    public partial class PluginInfo3
    {
        public object Features { get; set; }
    }

}
