/*
 * One-way converters for the upscale editor. One formats a resolution as width x height. The other
 * shows extra face options only when the chosen plugin supports face restoration, checked through
 * the cloud service when it is enabled and through the local plugin's features otherwise.
 */
using ImproveFiles.AI;
using ImproveFiles.UpscaleVideo;
using ImproveFiles.VideoImprover.Cloud;
using System;
using System.Windows;
using ImproveFiles.MultiplyFps;
using ImproveFiles.SampleRate;
using MediaImprovements.PluginInterfaces.Audio;
using MediaImprovements.PluginInterfaces.Video.SuperResolution;

namespace CytaRo.ParamsEditors.UpscaleVideo;

public class VideoResolutionToStringConverter : Converters.OneWayConverter<VideoResolution>
{
    /// <summary>
    /// The "0" format drops decimals, so a 1920.0 by 1080.0 size gives "1920x1080".
    /// </summary>
    protected override object Convert(VideoResolution value, object parameter) => $"{value.Size.Width:0}x{value.Size.Height:0}";
}


public class GetExtraFaceImprovementVisibilityConverter : Converters.OneWayMultiConverter<CloudVm, PluginVm>
{
    protected override object Convert(CloudVm cloudVm, PluginVm pluginVm, object parameter)
    {
        // With the cloud enabled, a null plugin view model or a name the cloud doesn't find gives
        // null. Comparing with true below turns that null into Collapsed.
        var supportsFaceRestoration =
            cloudVm.IsEnabled ? cloudVm.FindPlugin(pluginVm?.Name)?.SupportsFaceRestoration :
                pluginVm?.Plugin.Features is ISuperResolutionPluginFeatures superResolutionPluginFeatures && superResolutionPluginFeatures.SupportsFaceRestoration;

        return supportsFaceRestoration == true ? Visibility.Visible : Visibility.Collapsed;
    }
}
