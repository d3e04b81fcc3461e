/*
 * Builds the caption of a show/hide action button from the active audio panel state and a content
 * string. A visible panel gets the hide format and a minimized panel gets the show format, each
 * with the content inserted at its placeholder.
 */
using Capture;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CytaRo.TabCapture.Audio.SpecificConverters
{
    public class ShowHideActionButtonContentMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Exactly two values are required, an ActiveAudioPanel followed by a string. A wrong
            // count, an unset value or another type returns an empty string.
            if (values != null)
                if (values.Length == 2)
                    if (values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue)
                        if (values[0] is ActiveAudioPanel activeAudioPanel)
                            if (values[1] is string actionButtonContent)
                            {
                                var text = string.Empty;
                                switch (activeAudioPanel)
                                {
                                    case ActiveAudioPanel.VISIBLE_PANEL:
                                        text = string.Format(GUIUtils.GetStringResource("CaptureAudio_InternalRecordingControlPanel_HideButton_Text"), actionButtonContent);
                                        break;
                                    case ActiveAudioPanel.MINIMIZED_PANEL:
                                        text = string.Format(GUIUtils.GetStringResource("CaptureAudio_InternalRecordingControlPanel_ShowButton_Text"), actionButtonContent);
                                        break;
                                    // Any other panel state leaves text empty, so the button shows
                                    // no caption.
                                    default:
                                        break;
                                }
                                return text;
                            }
            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("ShowHideActionButtonContentMultiConverter ConvertBack not supported!");
        }
    }
}
