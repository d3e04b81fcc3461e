using CytaRo.Converters;
using System;

namespace CytaRo.EncodingProfiles
{
    // converts extensions to format accepted in control.
    public class ExtensionConverter : OneWayConverter<String>
    {
        /// <summary>
        /// Example: " .mp3" becomes "MP3". Null and empty values are returned as they are.
        /// </summary>
        protected override object Convert(string value, object parameter)
        {
            if (!string.IsNullOrEmpty(value))
            {
                // remove surrounding spaces and leading dots, then capitalize string
                return value.Trim().TrimStart('.').ToUpperInvariant();
            }
            return value;
        }
    }
}
