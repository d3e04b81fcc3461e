/*
 * Builds a comma-separated summary of a sound recording's settings for a WPF multi-binding. The
 * first bound value supplies the recording settings and the second is a flag that turns the
 * summary on. When both are present, it joins a speed label, a content-type label and the quality
 * profile summary, in that order. In every other case it yields an empty string, and conversion
 * back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Capture;
using BelsaTra.Utils;

namespace CytaRo.CaptureConverters
{
    public class CaptureAudioSettingsToTitleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Unset values appear while a binding is not yet resolved, and they fall through to
            // the empty result.
            if (values != null && values.Length >= 2
                               && values[0] != DependencyProperty.UnsetValue
                               && values[1] != DependencyProperty.UnsetValue)
            {
                var settings = values[0] as SoundRecording;
                // The flag is cast directly, so a set second value must be a boxed bool.
                var isUsingCustomTitlesProp = (bool) values[1];

                if (settings != null && isUsingCustomTitlesProp)
                {
                    var titleParts = new List<string>();
                    //We don't want to show x1 or any other special modes for low speed
                    var recordingSpeed = settings.AccurateRecordingSpeed.Value;
                    var speedMode = string.Empty;
                    var contantType = string.Empty;

                    // Any speed above 1 uses the high-speed label and 1 or less uses the normal
                    // label; e.g. speed 2 gives the high label followed by the hooking text.
                    speedMode = recordingSpeed > 1 ? GUIUtils.GetStringResource("CaptureAudio_SpeedHooking_High_Text") : GUIUtils.GetStringResource("CaptureAudio_SpeedHooking_Normal_Text");
                    var speedHooking = GUIUtils.GetStringResource("CaptureAudio_SpeedHooking_Text");
                    titleParts.Add($"{speedMode} {speedHooking}");

                    switch (settings.RecordingSoundContentType.Value)
                    {
                        case SoundContentType.Music:
                            contantType = GUIUtils.GetStringResource("CaptureAudio_RecordingContent_Music_Text");
                            break;
                        case SoundContentType.Audiobook:
                            contantType = GUIUtils.GetStringResource("CaptureAudio_RecordingContent_Audiobook_Text");
                            break;
                        case SoundContentType.Podcast:
                            contantType = GUIUtils.GetStringResource("CaptureAudio_RecordingContent_Podcast_Text");
                            break;
                        // Content types other than the three listed fall back to the music label.
                        default:
                            contantType = GUIUtils.GetStringResource("CaptureAudio_RecordingContent_Music_Text");
                            break;
                    }

                    titleParts.Add( contantType);

                    var profile = settings.QualityProfileSummary;
                    titleParts.Add(profile);

                    return titleParts.Count > 0
                        ? string.Join(", ", titleParts)
                        : string.Empty;
                }
            }

            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("CaptureAudioSettingsToTitleConverter ConvertBack not supported!");
        }
    }
}
