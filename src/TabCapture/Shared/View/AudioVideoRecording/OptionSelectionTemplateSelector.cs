/*
 * Picks how an OptionViewer's selected value is displayed, choosing between two shared templates
 * by RecordingOptionType. Base_SelectedOption_Full_Template serves AudioSpeed, AudioQuality,
 * VideoSpeed and VideoResolutionLimits. It also serves any type without a case and any item that
 * is not an OptionViewer. Every other listed type gets Base_SelectedOption_TitleOnly_Template.
 * Keys are resolved with FindResource from the container, which throws if a key is missing.
 */
using System.Windows.Controls;
using TormeraCapture.Shared.AudioVideoRecording.Model;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public class OptionSelectionTemplateSelector : DataTemplateSelector
    {
        public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
        
        {
            // A container that is not a ContentPresenter fails this cast with
            // InvalidCastException.
            var itemControl = (ContentPresenter)container;

            // This matches the model OptionViewer, whereas the popup selector switches on
            // OptionGroup.
            if (item is TormeraCapture.Shared.AudioVideoRecording.Model.OptionViewer option)
            {
                switch (option.Type)
                {
                    // Speed and quality show the full template, while content and retrieving mode
                    // show only the title.
                    case RecordingOptionType.AudioSpeed:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_Full_Template");
                    case RecordingOptionType.AudioContent:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_TitleOnly_Template");
                    case RecordingOptionType.AudioQuality:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_Full_Template");
                    case RecordingOptionType.AudioRetrievingMode:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_TitleOnly_Template");
            
                    // Among the listed video types, only speed and resolution limits use the full
                    // template.
                    case RecordingOptionType.VideoSpeed:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_Full_Template");
                    case RecordingOptionType.VideoForceFullHD:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_TitleOnly_Template");
                    case RecordingOptionType.VideoResolutionLimits:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_Full_Template");
                    case RecordingOptionType.VideoAdsMode:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_TitleOnly_Template");
                    case RecordingOptionType.VideoSoundMode:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_TitleOnly_Template");

                    // VideoEncoding through VideoRecordingOtherSourceType, and RecordingBrowser
                    // below, all return the title-only template.
                    case RecordingOptionType.VideoEncoding:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_TitleOnly_Template");
                    case RecordingOptionType.VideoAutodetectFramerate:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_TitleOnly_Template");
                    case RecordingOptionType.VideoEpisodeSplitting:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_TitleOnly_Template");
                    case RecordingOptionType.VideoAudio:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_TitleOnly_Template");
                    case RecordingOptionType.VideoRecordingSubtitles:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_TitleOnly_Template");
                    case RecordingOptionType.VideoRecordingCatchType:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_TitleOnly_Template");
                    case RecordingOptionType.VideoRecordingOtherSourceType:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_TitleOnly_Template");
                    
                    case RecordingOptionType.RecordingBrowser:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_TitleOnly_Template");
                    
                    // VideoQuality has no case, so it lands here and gets the full template, as
                    // does any other unlisted type.
                    default:
                        return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_Full_Template");
                }
            }

            // Null items and items that are not an OptionViewer also fall back to the full
            // template.
            return (System.Windows.DataTemplate)itemControl.FindResource("Base_SelectedOption_Full_Template");
        }
    }
}
