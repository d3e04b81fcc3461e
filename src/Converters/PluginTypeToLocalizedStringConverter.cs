/*
 * Turns a plugin type into localized text by choosing a string resource key, and several types
 * reuse the header string of their improvement page rather than a plugin-type key.
 */
using ImproveFiles.AI;
using BelsaTra.Utils;
using System;

namespace CytaRo.Converters
{
    public class PluginTypeToLocalizedStringConverter : OneWayConverter<PluginVm.PluginType>
    {
        protected override object Convert(PluginVm.PluginType value, object parameter)
        {
            // Unknown types fall to a not-implemented key, so every value still ends in a resource
            // lookup instead of throwing.
            var suffix = value switch
            {
                PluginVm.PluginType.VideoUpscaler => "UpscaleVideo_PluginType_VideoUpscaler",
                PluginVm.PluginType.FPSMultiplier => "MultiplyVideoFPS_MultiplyFPS_Header",
                PluginVm.PluginType.ColorCorrector => "ImproveColors_Improvement_Header",
                PluginVm.PluginType.FaceDetector => "UpscaleVideo_PluginType_FaceDetector",
                PluginVm.PluginType.FaceRestorator => "UpscaleVideo_PluginType_FaceRestorator",
                PluginVm.PluginType.SampleRateConverter => "ChangeSampleRate_Improvement_Header",
                PluginVm.PluginType.StemSplitter => "StemSplitter_Improvement_Header",
                PluginVm.PluginType.VoiceActivityDetection => "VoiceActivityDetection_Improvement_Header",
                PluginVm.PluginType.SpeechToText => "SpeechToText_Improvement_Header",
                _ => new Func<string>(() => "Improver_PluginType_NotImplemented")(),
            };

            return GUIUtils.GetStringResource(suffix);
        }
    }
}
