/*
 * Builds the label for a supported source from a flag and a capture session: the site name and the
 * player type, a localized recommended note when the flag is on and the session is main in its
 * group, and a localized in-web-list note for web content players. It gives an empty string when
 * the values are missing or unset.
 */
using Capture;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.TabCapture.Audio.SpecificConverters
{
    public class SupportedSourcesTextMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null)
            {
                // Both bindings must have resolved; the first slot must then hold a bool,
                // otherwise the cast below throws.
                if (values.Length >= 2 && values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue)
                {
                    if (values[1] is CaptureSessionInfo captureSession)
                    {
                        // Example: site "S" with a WebContent player, the flag on and main in
                        // group gives "S WebContent (recommended note) in-web-list note".
                        string supportedSite = captureSession.SiteName + " " + captureSession.PlayerType;
                     
                        // The recommended note needs both the flag and the session being main in
                        // its group.
                        if ((bool)values[0] && captureSession.IsMainInGroup)
                        {
                            //handle main in group when turned on and the site is main in group
                            supportedSite += " " + "(" + GUIUtils.GetStringResource("CaptureAudio_SoundRecordingWithTagging_Supported_Sources_Recommended") + ")";
                        }

                        if (captureSession.PlayerType == SiteHintPlayerType.WebContent)
                        {
                            supportedSite += " " + GUIUtils.GetStringResource("CaptureAudio_SoundRecordingWithTagging_Supported_Sources_InWebList");
                        }

                        return supportedSite;
                    }
                }

                return string.Empty;
            }

            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("SupportedSourcesTextMultiConverter ConvertBack not supported!");
        }
    }
}
