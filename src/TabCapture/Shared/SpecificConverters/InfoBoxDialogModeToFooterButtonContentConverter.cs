/*
 * Supplies the label for an info box footer button, chosen from the dialog's InfoBoxMode.
 * Authentication mode gets the connect label and StartRecording gets the record label. Every other
 * mode gets the OK label, and these labels all come from string resources.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Capture;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Shared.SpecificConverters
{
    public class InfoBoxDialogModeToFooterButtonContentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null, UnsetValue and non-InfoBoxMode values all skip this block and end at the final
            // resource lookup below.
            if (value != null && value != DependencyProperty.UnsetValue)
            {
                if (value is InfoBoxMode)
                {
                    InfoBoxMode infoBoxMode = (InfoBoxMode)value;

                    if (infoBoxMode == InfoBoxMode.AuthentificationRequired)
                    {
                        return GUIUtils.GetStringResource("PluginDialogs_Button_Connect");
                    }
                    else if (infoBoxMode == InfoBoxMode.StartRecording)
                    {
                        return GUIUtils.GetStringResource("CaptureSession_Action_Record");
                    }

                    // Any mode other than the two above, for example Preview or SettingsChanged,
                    // falls back to the OK label.
                    return GUIUtils.GetStringResource("CaptureSession_Action_Ok");
                }
            }

            return GUIUtils.GetStringResource("Unset content");
        }

        /// <summary>
        /// The binding is one-way only, so converting back always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("InfoBoxDialogModeToFooterButtonContentConverter ConvertBack not supported!");
        }
    }
}
