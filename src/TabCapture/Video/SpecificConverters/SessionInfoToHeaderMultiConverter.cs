/*
 * Builds a recording window header by choosing a format string from a recording controller state
 * and filling in the session's group name. An unknown state, a wrong-typed value or a missing
 * session returns an empty string.
 */
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.TabCapture.Video.SpecificConverters
{
    public class SessionInfoToHeaderMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// Static, so the three format strings are loaded once, when the type is first used, and
        /// shared by every instance.
        /// </summary>
        private static string chooseSettingsFormat = GUIUtils.GetStringResource("Video_RecordingWindow_ChooseRecordingSettings_Text");


        private static string defaultSettingsFormat = GUIUtils.GetStringResource("Video_RecordingWindow_ChangeDefaultRecordingSettings_Text");


        private static string failedToStartFormat = GUIUtils.GetStringResource("Video_RecordingWindow_SourceFailedToBeStarted_Text");

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(values is null))
            {
                TormeraCapture.Shared.AudioVideoRecording.Model.RecordingControllerState controllerState;
                Capture.CaptureSessionInfo sessionInfo;

                object value = values[0];
                // The state binding is checked by type; anything else, including an unset value,
                // gives an empty header.
                if (value is TormeraCapture.Shared.AudioVideoRecording.Model.RecordingControllerState)
                    controllerState = (TormeraCapture.Shared.AudioVideoRecording.Model.RecordingControllerState)value;
                else
                    return string.Empty;

                // A null value or one of another type here also gives an empty header instead of
                // an exception.
                sessionInfo = values[1] as Capture.CaptureSessionInfo;
                if (sessionInfo is null)
                    return string.Empty;

                // Each of the three handled states passes the group name as format argument {0}.
                // Any other controller state falls to the default and shows no header.
                switch (controllerState)
                {
                    case TormeraCapture.Shared.AudioVideoRecording.Model.RecordingControllerState.AudioVideoControllerStateChooseSettingsRequired:
                        return string.Format(chooseSettingsFormat, sessionInfo.GroupName);
                    case TormeraCapture.Shared.AudioVideoRecording.Model.RecordingControllerState.AudioVideoControllerStateDefaultSettingsAvailable:
                        return string.Format(defaultSettingsFormat, sessionInfo.GroupName);
                    case TormeraCapture.Shared.AudioVideoRecording.Model.RecordingControllerState.AudioVideoControllerStateFailedToStart:
                        return string.Format(failedToStartFormat, sessionInfo.GroupName);
                    default:
                        return string.Empty;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Only one-way bindings are supported; converting back always throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("SessionInfoToHeaderMultiConverter ConvertBack not supported!");
        }
    }
}
