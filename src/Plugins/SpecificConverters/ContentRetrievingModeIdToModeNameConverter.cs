using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using CytaRo.Plugins.Model;
using BelsaTra.Utils;

namespace CytaRo.Plugins.SpecificConverters
{
    /// <summary>
    /// Converter, which converts a content retrieving mode id to its display name (shown in Plugin Window in plugin settings).
    /// </summary>
    public class ContentRetrievingModeIdToModeNameConverter : IValueConverter
    {
        /// <summary>
        /// Display names are read once when the converter is created, so they follow the language
        /// active at that moment and not later changes.
        /// </summary>
        private readonly Dictionary<string, string> contentRetrievingModeDescriptions = new Dictionary<string, string>() {
            {  "Download", GUIUtils.GetStringResource("Plugin_CaptureMode_Download_Text") }, 
            {  "Recording", GUIUtils.GetStringResource("Plugin_CaptureMode_Recording_Text") } 
        };

        /// <summary>
        /// Converter, which converts <paramref name="value"/> of type <see cref="string"/> to string (displayed name of the capture mode).
        /// </summary>
        /// <param name="value">Id of the content retrieving mode to convert</param>
        /// <param name="targetType">not used</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>Converted string</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unset and null values arrive while bindings are still resolving; an empty string
            // keeps the target blank instead of showing an error.
            if (value == null || value == DependencyProperty.UnsetValue)
            {
                return string.Empty;
            }
            // Non-string ids and empty ids are treated like missing values.
            if (value is not string id || id.Length == 0)
            {
                return string.Empty;
            }

            string name = string.Empty;
            try
            {
                // TryGetValue does not throw for an unknown id; it sets name to null, so an id
                // such as "Stream" gives null, not an empty string. The match is case-sensitive,
                // so "download" also gives null.
                contentRetrievingModeDescriptions.TryGetValue(id, out name);
                return name;
            }
            catch (KeyNotFoundException)
            {
                return name;
            }
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">not used</param>
        /// <param name="targetType">not used</param>
        /// <param name="parameter">not used</param>
        /// <param name="culture">not used</param>
        /// <returns>Never returns; always throws.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The mapping is one-way, so this converter suits only OneWay or OneTime bindings.
            throw new NotImplementedException("ContentRetrievingModeIdToModeNameConverter ConvertBack not supported!");
        }
    }
}
