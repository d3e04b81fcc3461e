/*
 * Chooses the popup template for each entry in an options list from its RecordingOptionType. An
 * OptionGroup gets a type-specific key. Any other item, and any OptionGroup whose type has no
 * case, gets Base_Multi_SingleOption_Template. Keys are resolved with FindResource starting at the
 * item's container. That call throws rather than returning null, so every key named here must be
 * reachable from that presenter's resources.
 */
using System.Windows.Controls;
using TormeraCapture.Shared.AudioVideoRecording.Model;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public class OptionPopupTemplateSelector: DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        {
            // The direct cast expects a ContentPresenter. Any other container throws
            // InvalidCastException instead of reaching the default template.
            var itemControl = (ContentPresenter)container;

            // The fully qualified name pins the match to the model OptionGroup. Items of every
            // other type skip the switch.
            if (item is TormeraCapture.Shared.AudioVideoRecording.Model.OptionGroup option)
            {
                switch (option.Type)
                {
                    // Each of the four audio types has its own Multi_Audio group template.
                    case RecordingOptionType.AudioSpeed:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Audio_RecordingSpeed_GroupOption_Template");
                    case RecordingOptionType.AudioContent:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Audio_RecordingContent_GroupOption_Template");
                    case RecordingOptionType.AudioQuality:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Audio_RecordingQuality_GroupOption_Template");
                    case RecordingOptionType.AudioRetrievingMode:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Audio_RecordingRetrievingMode_GroupOption_Template");
            
                    // VideoQuality has its own popup template here.
                    // OptionSelectionTemplateSelector has no case for it, so there it falls to the
                    // full template.
                    case RecordingOptionType.VideoSpeed:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Video_RecordingSpeed_GroupOption_Template");
                    case RecordingOptionType.VideoForceFullHD:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Video_ForceFullHD_GroupOption_Template");
                    case RecordingOptionType.VideoResolutionLimits:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Video_ResolutionLimits_GroupOption_Template");
                    case RecordingOptionType.VideoQuality:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Video_RecordingQuality_GroupOption_Template");
                    case RecordingOptionType.VideoAdsMode:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Video_AdsMode_GroupOption_Template");
                    case RecordingOptionType.VideoSoundMode:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Video_SoundMode_GroupOption_Template");
            
                    // Keys do not always mirror the enum names. VideoAutodetectFramerate uses
                    // AutodetectFps, VideoAudio uses RecordAsAudio, and
                    // VideoRecordingOtherSourceType uses VideoOtherSourceType. Renaming a resource
                    // therefore means editing the matching string here by hand.
                    case RecordingOptionType.VideoEncoding:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Video_VideoEncoding_GroupOption_Template");
                    case RecordingOptionType.VideoAutodetectFramerate:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Video_AutodetectFps_GroupOption_Template");
                    case RecordingOptionType.VideoEpisodeSplitting:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Video_EpisodeSplitting_GroupOption_Template");
                    case RecordingOptionType.VideoAudio:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Video_RecordAsAudio_GroupOption_Template");
                    case RecordingOptionType.VideoRecordingSubtitles:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Video_RecordingSubtitles_GroupOption_Template");
                    case RecordingOptionType.VideoRecordingCatchType:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Video_RecordingCatchType_GroupOption_Template");
                    case RecordingOptionType.VideoRecordingOtherSourceType:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_Video_VideoOtherSourceType_GroupOption_Template");
                                        
                    case RecordingOptionType.RecordingBrowser:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Multi_RecordingBrowser_GroupOption_Template");

                    // Any enum member not listed above renders with the single-option template
                    // rather than failing.
                    default:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_Multi_SingleOption_Template");
                }
            }

            // Null items and items that are not an OptionGroup take the same single-option
            // template.
            return (System.Windows.DataTemplate)itemControl.FindResource("Base_Multi_SingleOption_Template");
        }
    }
}
