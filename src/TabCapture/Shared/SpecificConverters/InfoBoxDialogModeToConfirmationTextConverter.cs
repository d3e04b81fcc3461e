using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Capture;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Shared.SpecificConverters
{
    /// <summary>
    /// This converter determines what text should be shown for available InfoBoxMods
    /// </summary>
    public class InfoBoxDialogModeToConfirmationTextConverter : IValueConverter
    {
        /// <summary>
        /// Get input value and then return the text of a LinkedInfoPanel
        /// </summary>
        /// <param name="value">InfoBoxMode</param>
        /// <returns>LinkedInfoPanel's text</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value != DependencyProperty.UnsetValue)
            {
                if (value is InfoBoxMode)
                {
                    InfoBoxMode infoBoxMode = (InfoBoxMode)value;

                    // Only StartRecording gets the record text; every other mode gets the OK text
                    // in the footer.
                    string confirmationActionText = infoBoxMode == InfoBoxMode.StartRecording ? GUIUtils.GetStringResource("CaptureSession_Action_Record")
                                                                                             : GUIUtils.GetStringResource("CaptureSession_Action_Ok");
                    return String.Format(GUIUtils.GetStringResource("Capture_InfoBox_TEXT_FOOTER"), confirmationActionText);
                }
            }

            // Null, unset or non-InfoBoxMode input gives an empty footer.
            return String.Empty;
        }

        /// <summary>
        /// Converts object to InfoBoxType - not in use
        /// </summary>
        /// <param name="value">Object</param>
        /// <exception cref="NotImplementedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("InfoBoxDialogModeToConfirmationTextConverter ConvertBack not supported!");
        }
    }
}
