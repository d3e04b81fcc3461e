/*
 * Supplies the device command menu with a converter that tells whether a plugin has a matching
 * configured device, and with filters that decide which devices can be removed or rescanned. Each
 * filter is a single shared instance that judges one DeviceVm by its type and online state.
 */
namespace CytaRo.MediaManager.DeviceConfig;

using global::MediaManager;
using global::MediaManager.Model;

using System.Linq;
using System.Windows.Data;

using BelsaTra.RSControls.CommandMenuFramework;

using global::MediaManager.ViewModel;

public class IsPluginInUseConverter : IValueConverter
{
    public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // A plugin counts as in use when any configured device's Name equals its PluginName. Any
        // value that is not an IMoPluginManaged yields false.
        return value is ManagedInterfaces.IMoPluginManaged plugin
               && MoManager.Instance.MainVm.DeviceConfigVm.AllDevices.Any(d => d.Name == plugin.PluginName);
    }

    public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new System.NotSupportedException();
    }
}

/// <summary>
/// Interaction logic for CommandMenuDevices.xaml
/// </summary>
public partial class CommandMenuDevices : CommandMenu
{
    public CommandMenuDevices()
    {
        this.InitializeComponent();
    }
}

public class RemoveDeviceFilter : ItemFilter<DeviceVm>
{
    public static RemoveDeviceFilter Instance { get; } = new RemoveDeviceFilter();

    /// <summary>
    /// A local device can be removed only while offline. Local plugin and RemoteTormera devices
    /// never can. Types not listed are excluded.
    /// </summary>
    protected override bool PassItem(DeviceVm device)
    {
        return device.Type switch
        {
            DeviceTypes.Local => !device.IsOnline,
            DeviceTypes.LocalPlugin => false,
            DeviceTypes.CloudPlugin => true,
            DeviceTypes.Emby => true,
            DeviceTypes.Plex => true,
            DeviceTypes.DLNA => true,
            DeviceTypes.UpDown => true,
            DeviceTypes.RemoteTormera => false,
            DeviceTypes.Network => true,
            _ => false
        };
    }
}

public class RescanFilter : ItemFilter<DeviceVm>
{
    public static RescanFilter Instance { get; } = new RescanFilter();

    /// <summary>
    /// Only online Local and LocalPlugin devices pass. An offline device of any type is rejected
    /// before its type is checked.
    /// </summary>
    protected override bool PassItem(DeviceVm device)
    {
        if(!device.IsOnline)
        {
            return false;
        }

        switch(device.Type)
        {
            case DeviceTypes.Local:
            case DeviceTypes.LocalPlugin:
                return true;

            default:
                return false;
        }
    }
}
