/*
 * Builds a one-line summary of the recording settings from three bound values: an audiobook flag,
 * a lower-quality flag and an encoding profile description. The summary format comes from a string
 * resource read once per converter instance. Each of the three parts is itself a string resource,
 * except a non-empty description, which is used as given.
 */
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.TabCapture.Audio.SpecificConverters
{
    public class SelectedSettingsSummaryConverter : IMultiValueConverter
    {
        string format;

        public SelectedSettingsSummaryConverter()
        {
            format = GUIUtils.GetStringResource("CaptureAudio_SoundRecording_SelectedSettingsSummary_Text");
        }

        /// <summary>
        /// Every failed check falls through to an empty string: a wrong count, an unset value, a
        /// non-bool in the first two slots, or a null or non-string third slot, since the is-string
        /// test fails on null.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Verify the result is valid
            if (values != null && values.Length == 3 && values[0] != DependencyProperty.UnsetValue)
            {
                // Assuming that is about a `SoundRecordingWithTaggingAudioSession`
                object result = values[0];
                if (result is bool)
                {
                    bool optimizedForAudiobook = (bool)result;
                    if (values[1] != DependencyProperty.UnsetValue)
                    {
                        result = values[1];
                        if (result is bool)
                        {
                            bool lowerQuality = (bool)result;
                            if (values[2] != DependencyProperty.UnsetValue && values[2] is string encodingProfileDescription)
                            {
                                string optimizedFor = optimizedForAudiobook ? GUIUtils.GetStringResource("CaptureAudio_SoundRecordingWithTagging_OptimizedFor_Audiobook")
                                                                            : GUIUtils.GetStringResource("CaptureAudio_SoundRecordingWithTagging_OptimizedFor_Music");
                                // lowerQuality true maps to the Normal speed resource, and false
                                // maps to High.
                                string quality = lowerQuality ? GUIUtils.GetStringResource("CaptureAudio_SoundRecording_SpeedHooking_Normal")
                                                              : GUIUtils.GetStringResource("CaptureAudio_SoundRecording_SpeedHooking_High");
                                // Example: the values true, false and "" give the Audiobook, High
                                // and Default resources as placeholders 0, 1 and 2.
                                string outputFormat = !string.IsNullOrEmpty(encodingProfileDescription) ? encodingProfileDescription
                                                                                                        : GUIUtils.GetStringResource("CaptureAudio_SoundRecordingWithTagging_Quality_Default");


                                return string.Format(format, optimizedFor, quality, outputFormat);
                            }
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// One-way only; a two-way binding cannot use this converter.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("SelectedSettingsSummaryConverter ConvertBack not supported!");
        }
    }
}
