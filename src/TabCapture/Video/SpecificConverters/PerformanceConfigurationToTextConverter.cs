/*
 * Turns a ConfigurationItem into localized text made from its recording speed, recording
 * resolution and encoding profile name, using a format string loaded once for the type.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Video.SpecificConverters
{
    internal class PerformanceConfigurationToTextConverter : IValueConverter
    {
        private static readonly string configurationFormat = GUIUtils.GetStringResource("Video_RecordingWindow_Performance_TestingConfiguration_Format");

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                ConfigurationItem configuration = value as ConfigurationItem;
                if (configuration != null)
                {
                    double recordingSpeed = configuration.RecordingSpeed;
                    int recordingResolution = configuration.RecordingResolution;
                    string encodingProfileName = configuration.EncodingProfileName;
                    // Speed gets an "x" prefix (1.5 becomes "x1.5", formatted with the current
                    // culture). A resolution of -1 shows as "Auto", and any other value gets a "p"
                    // suffix (720 becomes "720p").
                    return string.Format(configurationFormat, "x" + recordingSpeed, (recordingResolution == -1) ? "Auto" : recordingResolution + "p", encodingProfileName);
                }
            }

            // Null or any object that is not a ConfigurationItem gives empty text.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException($"{nameof(PerformanceConfigurationToTextConverter)} ConvertBack not supported!");
        }
    }
}
