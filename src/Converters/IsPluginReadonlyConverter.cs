/*
 * Decides whether a plugin's settings are read-only: never while cloud processing is on, and
 * otherwise when the plugin is uninstalled, not compatible, or the hardware is insufficient.
 */
using ImproveFiles.AI;
using ImproveFiles.VideoImprover;

namespace CytaRo.Converters
{
    public class IsPluginReadonlyConverter : OneWayMultiConverter<PluginVm, VideoParamsEditorVm>
    {
        protected override object Convert(PluginVm plugin, VideoParamsEditorVm vm, object _)
        {
            // Missing inputs are treated as editable.
            if (plugin == null || vm == null)
            {
                return false;
            }

            return !vm.CloudVm.IsEnabled && (!plugin.IsInstalled || !plugin.IsAnyCompatible || vm.IsInsufficientHardwareDetected(plugin));
        }
    }
}
