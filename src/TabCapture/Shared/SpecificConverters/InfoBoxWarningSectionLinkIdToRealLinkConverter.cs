/*
 * Turns a warning section link id into the link text the UI uses. It matches the id against eight
 * known LINK_ ids and loads the string resource named with the same id plus the Capture_InfoBox_
 * prefix. Unknown non-empty ids get a hard-coded fallback address, and null, empty or non-string
 * input gets an empty string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Shared.SpecificConverters
{
    public class InfoBoxWarningSectionLinkIdToRealLinkConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value != DependencyProperty.UnsetValue)
            {
                // The "as" cast turns a non-string value into null, which ends at the empty-string
                // return.
                string linkResourceId = value as string;

                if (linkResourceId != null && !String.IsNullOrEmpty(linkResourceId))
                {
                    // Each branch prefixes the id with "Capture_InfoBox_" to form the resource
                    // key. For example, LINK_DP_AUDIO loads Capture_InfoBox_LINK_DP_AUDIO. A new
                    // id needs both a branch here and a matching resource.
                    if (linkResourceId == "LINK_YOUTUBEDL")
                    {
                        return GUIUtils.GetStringResource("Capture_InfoBox_LINK_YOUTUBEDL");
                    }
                    else if (linkResourceId == "LINK_COPYRIGHTEU_OK")
                    {
                        return GUIUtils.GetStringResource("Capture_InfoBox_LINK_COPYRIGHTEU_OK");
                    }
                    else if (linkResourceId == "LINK_COPYRIGHTMUSICUS_OK")
                    {
                        return GUIUtils.GetStringResource("Capture_InfoBox_LINK_COPYRIGHTMUSICUS_OK");
                    }
                    else if (linkResourceId == "LINK_COPYPROTECTION_VIDEO_OK")
                    {
                        return GUIUtils.GetStringResource("Capture_InfoBox_LINK_COPYPROTECTION_VIDEO_OK");
                    }
                    else if (linkResourceId == "LINK_COPYPROTECTION_AUDIO_OK")
                    {
                        return GUIUtils.GetStringResource("Capture_InfoBox_LINK_COPYPROTECTION_AUDIO_OK");
                    }
                    else if (linkResourceId == "LINK_DP_VIDEO")
                    {
                        return GUIUtils.GetStringResource("Capture_InfoBox_LINK_DP_VIDEO");
                    }
                    else if (linkResourceId == "LINK_DP_AUDIO")
                    {
                        return GUIUtils.GetStringResource("Capture_InfoBox_LINK_DP_AUDIO");
                    }
                    else if (linkResourceId == "LINK_DP_YOUTUBE")
                    {
                        return GUIUtils.GetStringResource("Capture_InfoBox_LINK_DP_YOUTUBE");
                    }

                    // An unknown id does not come from the resources. It returns a fixed literal,
                    // so it never produces an empty link.
                    return "https://tormera.com/";
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Converting back always throws, because the binding is one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        { 
            throw new NotImplementedException("InfoBoxWarningSectionLinkIdToRealLinkConverter ConvertBack not supported!");
        }
    }
}
