/*
 * Passes the plugin and compute device from a multi-binding to PluginCompatibilityHelper and
 * returns its device compatibility error for display.
 */
using ImproveFiles.AI;

namespace CytaRo.Converters
{
    public class GetPluginDeviceCompatibilityMessageConverter : OneWayMultiConverter<PluginVm, ComputeDeviceVm>
    {
        protected override object Convert(PluginVm plugin, ComputeDeviceVm device, object _)
        {
            return PluginCompatibilityHelper.GetPluginDeviceCompatibilityError(plugin, device);
        }
    }
}
