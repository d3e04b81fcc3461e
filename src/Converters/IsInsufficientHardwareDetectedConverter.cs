/*
 * Asks the params editor whether insufficient hardware was detected for the bound plugin, and
 * exposes that check to a multi-binding.
 */
using ImproveFiles.AI;
using ImproveFiles.VideoImprover;

namespace CytaRo.Converters
{
    public class IsInsufficientHardwareDetectedConverter : OneWayMultiConverter<VideoParamsEditorVm, PluginVm>
    {
        protected override object Convert(VideoParamsEditorVm vm, PluginVm plugin, object _)
        {
            return vm.IsInsufficientHardwareDetected(plugin);
        }
    }
}
