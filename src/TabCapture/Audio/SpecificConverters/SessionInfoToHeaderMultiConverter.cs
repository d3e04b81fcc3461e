/*
 * Turns a recording controller state and a capture session into a localized header for the
 * recording window. The ChooseAndStart, DefaultStart and FailedToStart states each have a format
 * that receives the session's group name. Every other state, and any pair of values of other
 * types, gives an empty string.
 */
using TormeraCapture.Shared.AudioVideoRecording.Model;
using Capture;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.TabCapture.Audio.SpecificConverters
{
    public class SessionInfoToHeaderMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// Static, so these formats are looked up once when the type is first used and stay fixed
        /// for later conversions.
        /// </summary>
        static string chooseSettingsFormat = GUIUtils.GetStringResource("Audio_RecordingWindow_ChooseRecordingSettings_Text");
        static string defaultSettingsFormat = GUIUtils.GetStringResource("Audio_RecordingWindow_ChangeDefaultRecordingSettings_Text");
        static string failedToStartFormat = GUIUtils.GetStringResource("Audio_RecordingWindow_SourceFailedToBeStarted_Text");

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null)
            {
                if (values[0] is RecordingControllerState recordingState)
                {
                    if (values[1] is CaptureSessionInfo sessionInfo)
                    {
                        string headerText;

                        // Example: FailedToStart with group name "X" gives the failed-to-start
                        // format with "X" in its first placeholder.
                        switch (recordingState)
                        {
                            case RecordingControllerState.ChooseAndStart:
                            {
                                headerText = string.Format(chooseSettingsFormat, sessionInfo.GroupName);
                                break;
                            }
                            case RecordingControllerState.DefaultStart:
                            {
                                headerText = string.Format(defaultSettingsFormat, sessionInfo.GroupName);
                                break;
                            }
                            case RecordingControllerState.FailedToStart:
                            {
                                headerText = string.Format(failedToStartFormat, sessionInfo.GroupName);
                                break;
                            }
                            default:
                            {
                                headerText = string.Empty;
                                break;
                            }
                        }

                        return headerText;
                    }
                }
            }

            // Reached when values is null or either slot holds a value of another type.
            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("SessionInfoToHeaderMultiConverter ConvertBack not supported!");
        }
    }
}
