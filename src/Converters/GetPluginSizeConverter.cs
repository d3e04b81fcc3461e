/*
 * Formats a byte count with a localized format resource, and the static overload also serves menu
 * code that passes its own format key.
 */
using BelsaTra.Utils;
using System;
using System.Windows;

namespace CytaRo.Converters
{
    public class GetPluginSizeConverter : OneWayConverter<long>
    {
        protected override object Convert(long size, object parameter)
        {
            return Convert(size, parameter as string);
        }

        public static string Convert(long size, string formatKey = null)
        {
            // Shifting by 20 truncates bytes to whole megabytes, and 1000 MB or more shows as
            // gigabytes, so 1500 gives "1.46 GB".
            int megaBytes = (int)(size >> 20);
            var value = megaBytes < 1000 ? $"{megaBytes} MB" : $"{megaBytes / 1024.0:0.00} GB";
            String strFormat = GUIUtils.GetStringResource(formatKey ?? "UpscaleVideo_Plugin_Install_Format");

            // Below one megabyte the value is zero, so any "(-{0})" or "(+{0})" group is dropped
            // from the format.
            if (megaBytes == 0)
            {
                strFormat = strFormat
                    .Replace("(-{0})", "")
                    .Replace("(+{0})", "")
                    .Trim();
            }

            return string.Format(strFormat, value);
        }
    }
}
