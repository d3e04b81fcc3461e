/*
 * Maps a warning section id string to its localized warning text. It compares the id against five
 * known ids and loads the matching string resource. Unknown ids return a fixed marker string, and
 * missing or empty ids return empty text.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Shared.SpecificConverters
{
    public class InfoBoxWarningSectionIdToWarningTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value != DependencyProperty.UnsetValue)
            {
                // A non-string value becomes null here, so it takes the empty-string path just
                // like null.
                string warningTextResourceId = value as string;

                if (warningTextResourceId != null && !String.IsNullOrEmpty(warningTextResourceId))
                {
                    if (warningTextResourceId == "Copyright")
                    {
                        return GUIUtils.GetStringResource("Capture_InfoBox_ID_Copyright");
                    }
                    else if (warningTextResourceId == "CopyProtection")
                    {
                        return GUIUtils.GetStringResource("Capture_InfoBox_ID_CopyProtection");
                    }
                    else if (warningTextResourceId == "TermsOfUsage")
                    {
                        return GUIUtils.GetStringResource("Capture_InfoBox_ID_TermsOfUsage");
                    }
                    else if (warningTextResourceId == "DataProtection")
                    {
                        return GUIUtils.GetStringResource("Capture_InfoBox_ID_DataProtection");
                    }
                    else if (warningTextResourceId == "ExternalDownloader")
                    {
                        return GUIUtils.GetStringResource("Capture_InfoBox_ID_ExternalDownloader");
                    }

                    // This returns visible text rather than an empty string, so an unmapped id
                    // shows up in the UI instead of leaving a blank section.
                    return "Unknown WarningSection.Id";
                }
            }

            // This covers null, UnsetValue, non-string values and the empty string.
            return String.Empty;
        }

        /// <summary>
        /// The converter is one-way only, so converting back always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("InfoBoxWarningSectionIdToWarningTextConverter ConvertBack not supported!");
        }
    }
}
