/*
 * Picks one of two large button styles for a recording button, based on the controller state, the
 * source state and a parameter naming the button role. Both styles are resolved once per converter
 * instance, and Convert only chooses between them. The standard (gray) style is the fallback for
 * every input that does not match an action case.
 */
using TormeraCapture.Shared.AudioVideoRecording.Model;
using BelsaTra.Utils;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.TabCapture.Shared.SpecificConverters
{
    public class RecordingButtonStatesToStyleMultiConverter : IMultiValueConverter
    {
        private readonly Style largeGreenButtonStyle;
        private readonly Style largeGrayButtonStyle;

        public RecordingButtonStatesToStyleMultiConverter()
        {

            // The as-cast leaves a field null if the resource is not a Style, and Convert would
            // then return null.
            largeGreenButtonStyle = GUIUtils.GetResource("Style_Button_Large_Action", null) as Style;
            largeGrayButtonStyle = GUIUtils.GetResource("Style_Button_Large_Standard", null) as Style;
        }

        [SuppressMessage("Style", "IDE0072:Add missing cases")]
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            // values[0] must be a RecordingControllerState, values[1] a RecordingSourceState and
            // the parameter a non-empty string; anything else falls through to the gray style.
            if (values != null && values[0] is RecordingControllerState recordingControllerState &&
                values[1] is RecordingSourceState recordingSourceState &&
                parameter is string actionStateName &&
                !string.IsNullOrEmpty(actionStateName))
            {
#pragma warning disable IDE0010 // Add STRING cases
                // string.Equals here is ordinal and case-sensitive, so only the exact role names
                // match; the cancel role is always gray.
                if (string.Equals(actionStateName, "type_cancel"))
                {
                    return largeGrayButtonStyle;
                }
                else if (string.Equals(actionStateName, "type_action"))
                {
                    if (recordingControllerState == RecordingControllerState.Recording ||
                        recordingControllerState == RecordingControllerState.Failed)
                    {
                        return largeGrayButtonStyle;
                    }

                    // In Performance state, green needs values[2] and values[3] both true and
                    // values[4] a bool that is true. For example, (true, true, false) gives gray,
                    // and any other combination drops to the final return.
                    if (recordingControllerState == RecordingControllerState.Performance)
                    {
                        if (values[2] != DependencyProperty.UnsetValue && (bool)values[2] &&
                            values[3] != DependencyProperty.UnsetValue && (bool)values[3] &&
                            values[4] != DependencyProperty.UnsetValue && values[4] is bool)
                        {
                            bool flag = (bool)values[4];
                            if (!flag) return largeGrayButtonStyle;

                            return largeGreenButtonStyle;
                        }
                    }
                    else
                    {
                        // Outside Recording, Failed and Performance, the source state decides: a
                        // configured source or one needing a start or restart gets green, the
                        // other listed states get gray, and an unlisted state also ends gray.
                        if (recordingSourceState == RecordingSourceState.Configured ||
                            recordingSourceState == RecordingSourceState.StartNeeded ||
                            recordingSourceState == RecordingSourceState.RestartNeeded)
                        {
                            return largeGreenButtonStyle;
                        }
                        else if (recordingSourceState == RecordingSourceState.ItIsInstalled ||
                                 recordingSourceState == RecordingSourceState.TryAgain ||
                                 recordingSourceState == RecordingSourceState.CannotBeHooked)
                        {
                            return largeGrayButtonStyle;
                        }
                    }
                }
            }

            return largeGrayButtonStyle;
        }

        /// <summary>
        /// Only one-way bindings are supported; converting back always throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("AudioRecordingActionButtonStyleMultiConverter ConvertBack not supported!");
        }
    }
}
