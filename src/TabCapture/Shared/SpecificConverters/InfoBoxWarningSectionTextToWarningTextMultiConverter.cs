/*
 * Produces the localized text of a warning section from three bound values: the text resource id,
 * the source key and the source name. Each known TEXT_ id maps to the resource with the same name
 * plus the Capture_InfoBox_ prefix. Three of them are format strings: one is filled with the
 * source name and two are filled with the source key. Unknown ids give a fixed marker, and failed
 * checks give empty text.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Shared.SpecificConverters
{
    public class InfoBoxWarningSectionTextToWarningTextMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The slots are fixed: values[0] is the text id, values[1] is the source key and
            // values[2] is the source name. With fewer than three values the result is empty.
            if (values != null && values.Length >= 3)
            {
                string textResourceId = values[0] as string;

                if (textResourceId != null && !String.IsNullOrEmpty(textResourceId))
                {
                    // The source key and source name only need to be non-null strings, so empty
                    // strings pass. A non-string binding, such as UnsetValue, becomes null through
                    // the "as" cast and yields empty text.
                    string sourceKey = values[1] as string;

                    if (sourceKey != null)
                    {
                        string sourceName = values[2] as string;

                        // The source name must be present even for ids whose text never uses it.
                        // For example, TEXT_DP_YOUTUBE with a null name returns empty text.
                        if (sourceName != null)
                        {
                            // TEXT_YOUTUBEDL is the only case that fills the source name into its
                            // format string.
                            if (textResourceId == "TEXT_YOUTUBEDL")
                            {
                                return string.Format(GUIUtils.GetStringResource("Capture_InfoBox_TEXT_YOUTUBEDL"), sourceName);
                            }
                            else if (textResourceId == "TEXT_COPYRIGHTEU_OK")
                            {
                                return GUIUtils.GetStringResource("Capture_InfoBox_TEXT_COPYRIGHTEU_OK");
                            }
                            else if (textResourceId == "TEXT_COPYRIGHTMUSICUS_OK")
                            {
                                return GUIUtils.GetStringResource("Capture_InfoBox_TEXT_COPYRIGHTMUSICUS_OK");
                            }
                            else if (textResourceId == "TEXT_PROTECTION_VIDEO_OK")
                            {
                                return GUIUtils.GetStringResource("Capture_InfoBox_TEXT_PROTECTION_VIDEO_OK");
                            }
                            else if (textResourceId == "TEXT_PROTECTION_AUDIO_OK")
                            {
                                return GUIUtils.GetStringResource("Capture_InfoBox_TEXT_PROTECTION_AUDIO_OK");
                            }
                            else if (textResourceId == "TEXT_TOS_TOCHECK")
                            {
                                return GUIUtils.GetStringResource("Capture_InfoBox_TEXT_TOS_TOCHECK");
                            }
                            else if (textResourceId == "TEXT_TOS_TOCHECK_FEATURE")
                            {
                                // This case and TEXT_DP_DETECTABLE_FEATURES below fill in the
                                // source key, not the source name. For example, with the key
                                // "abc", {0} in the resource becomes "abc".
                                return string.Format(GUIUtils.GetStringResource("Capture_InfoBox_TEXT_TOS_TOCHECK_FEATURE"), sourceKey);
                            }
                            else if (textResourceId == "TEXT_DP_UNDETECTABLE")
                            {
                                return GUIUtils.GetStringResource("Capture_InfoBox_TEXT_DP_UNDETECTABLE");
                            }
                            else if (textResourceId == "TEXT_DP_DETECTABLE")
                            {
                                return GUIUtils.GetStringResource("Capture_InfoBox_TEXT_DP_DETECTABLE");
                            }
                            else if (textResourceId == "TEXT_DP_DETECTABLE_FEATURES")
                            {
                                return string.Format(GUIUtils.GetStringResource("Capture_InfoBox_TEXT_DP_DETECTABLE_FEATURES"), sourceKey);
                            }
                            else if (textResourceId == "TEXT_DP_YOUTUBE")
                            {
                                return GUIUtils.GetStringResource("Capture_InfoBox_TEXT_DP_YOUTUBE");
                            }

                            // A non-empty but unmapped id returns visible marker text rather than
                            // an empty string.
                            return "Unknown WarningSection.Text";
                        }
                    }
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// This throws NotSupportedException, unlike the sibling converters, which throw
        /// NotImplementedException. The exception message names a different converter class.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("InfoBoxItemToWarningTextMultiConverter ConvertBack not supported!");
        }
    }
}
