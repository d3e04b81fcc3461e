/*
 * Converts a content-retrieving mode id string into its localized description for one-way WPF
 * bindings; only the ids Download and Recording are known.
 */
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.Plugins.SpecificConverters {
    public class ContentRetrievingModeIdToDescriptionConverter: IValueConverter {
        /// <summary>
        /// Descriptions are fetched from string resources once, when a converter instance is
        /// created, so an existing instance keeps the texts of that moment.
        /// </summary>
        private readonly Dictionary<string, string> contentRetrievingModeDescriptions = new Dictionary<string, string>() {
            { "Download", GUIUtils.GetStringResource("ContentRetrievingModeSelectorControl_DownloadModeIdDescription_Text")  },
            { "Recording", GUIUtils.GetStringResource("ContentRetrievingModeSelectorControl_RecordingModeIdDescription_Text") }
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // A null, unset, non-string or empty value yields an empty string.
            if (value != null && value != System.Windows.DependencyProperty.UnsetValue) {
                if (value is string contentRetrievingModeId && !string.IsNullOrEmpty(contentRetrievingModeId)) {
                    string description = string.Empty;

                    try {
                        // For an id not in the table, TryGetValue writes null into description, so
                        // an id such as Stream returns null rather than an empty string.
                        contentRetrievingModeDescriptions.TryGetValue(contentRetrievingModeId, out description);

                        return description;
                    } catch (KeyNotFoundException) {
                        return description;
                    }
                } else {
                    return string.Empty;
                }
            } else {
                return string.Empty;
            }
        }

        /// <summary>
        /// Only one-way conversion exists; any binding that writes back throws here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException("ContentRetrievingModeIdToDescriptionConverter ConvertBack not supported!");
        }
    }
}
