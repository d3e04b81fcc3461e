/*
 * Builds the description text for a capture info box from three bound values: the InfoBoxMode, the
 * CaptureSessionMethod and the source name. The text comes from one of three format resources,
 * with the source name filled into the placeholder. If any check fails or no case matches, the
 * result is an empty string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Capture;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Shared.SpecificConverters
{
    public class InfoBoxModeAndSourceTypeToDialogDescriptionMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Exactly this order is needed: values[0] is the mode, values[1] is the session method
            // and values[2] is the source name. Any extra values are ignored.
            if (values != null && values.Length >= 3)
            {
                // If any of the three bindings has not resolved yet (UnsetValue), the result is
                // empty text rather than a partial string.
                if ((values[0] != DependencyProperty.UnsetValue) && (values[1] != DependencyProperty.UnsetValue) && (values[2] != DependencyProperty.UnsetValue))
                {
                    if (values[0] is InfoBoxMode)
                    {
                        InfoBoxMode infoBoxMode = (InfoBoxMode)values[0];

                        if (values[1] is CaptureSessionMethod)
                        {
                            CaptureSessionMethod sessionMethod = (CaptureSessionMethod)values[1];

                            if (values[2] is string)
                            {
                                string sourceName = values[2] as string;

                                //No matter what sourceType we cannot set any options, cause no valid SessionInfo was found...
                                if (infoBoxMode == InfoBoxMode.SettingsChanged)
                                {
                                    return String.Format(GUIUtils.GetStringResource("Capture_InfoBox_SettingsChanged_Description_Format"), sourceName);
                                }
                                else if (sessionMethod == CaptureSessionMethod.AnyPage || sessionMethod == CaptureSessionMethod.AnyPageNotProcessed)
                                {
                                    return String.Format(GUIUtils.GetStringResource("Capture_InfoBox_SelectRecordingOptions_Description_Format"), sourceName);
                                }
                                else if (sessionMethod == CaptureSessionMethod.Download || sessionMethod == CaptureSessionMethod.SystemStream)
                                {
                                    return String.Format(GUIUtils.GetStringResource("Capture_InfoBox_LoadFromSource_Description_Format"), sourceName);
                                }
                            }
                        }
                    }
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Converting back always throws, because the binding is one-way.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("InfoBoxModeAndSourceTypeToDialogDescriptionMultiConverter ConvertBack not supported!");
        }
    }
}
