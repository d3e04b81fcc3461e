/*
 * Formats a long byte count as a localized size string, using the largest 1024-based unit that the
 * count strictly exceeds. Values that are not a long, and counts of zero or less, give an empty
 * string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.MediaManager.Converters
{
    public class BytesToKilobytesAndMegabytesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is long valueLong)
            {
                if (valueLong > 0)
                {
                    // The comparisons are strict, so exactly 1<<20 (1,048,576) bytes is shown as
                    // 1024 kilobytes. 3,145,728 bytes exceeds that limit and divides to 3
                    // megabytes.
                    if (valueLong > (1<<30))
                    {
                        return string.Format(GUIUtils.GetStringResource("GigabytesStringFormat"), (double) valueLong / (1<<30));
                    }

                    if (valueLong > (1 << 20))
                    {
                        return string.Format(GUIUtils.GetStringResource("MegabytesStringFormat"), (double) valueLong / (1<<20));
                    }

                    if (valueLong > (1<<10))
                    {
                        return string.Format(GUIUtils.GetStringResource("KilobytesStringFormat"), (double) valueLong / (1<<10));
                    }

                    // Counts from 1 to 1024 are passed to the format as the raw long, without
                    // dividing.
                    return string.Format(GUIUtils.GetStringResource("BytesStringFormat"), valueLong);
                }
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
