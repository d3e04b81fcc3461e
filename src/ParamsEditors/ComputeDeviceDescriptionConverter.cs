/*
 * Turns a compute device view model into localized display text that describes its dedicated
 * memory.
 */
using ImproveFiles.AI;
using BelsaTra.Utils;
using System;

namespace CytaRo.ParamsEditors
{
    public class ComputeDeviceDescriptionConverter : Converters.OneWayConverter<ComputeDeviceVm>
    {
        protected override object? Convert(ComputeDeviceVm? value, object? parameter)
        {
            // Null values, devices that are not GPUs, and GPUs that report zero dedicated memory
            // all fall through to the fixed message in the else branch.
            if ((value?.Device as MediaImprovements.HardwareInfo.IGpuDevice) is { } gpuDevice && gpuDevice.Capabilities.DedicatedMemory > 0)
            {
                return string.Format(GUIUtils.GetStringResource("ImproveVideo_GpuHardware_DedicatedMemoryFormat"), CytaRo.Converters.Int64ToDisplaySizeStringConverter.SizeSuffix((long)gpuDevice.Capabilities.DedicatedMemory));
            }
            else
                return GUIUtils.GetStringResource("ImproveVideo_GpuHardware_NoDedicatedMemory");
        }
    }
}
