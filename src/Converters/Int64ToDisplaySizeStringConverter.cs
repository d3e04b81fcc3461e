using System;

namespace CytaRo.Converters
{
    /// <summary>
    /// Shows a number of bytes in the largest unit that keeps it at 1 or more: 0 bytes, 512 bytes,
    /// 1.5 KB, 2.0 GB.
    /// </summary>
    public class Int64ToDisplaySizeStringConverter : OneWayConverter<long>
    {
        private static readonly string[] suffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB" };

        public int DecimalPlaces { get; set; } = 1;

        protected override object Convert(long bytes, object parameter) => SizeSuffix(bytes, DecimalPlaces);

        public static string SizeSuffix(long value, int decimalPlaces = 1)
        {
            if (value < 0)
                return "-" + SizeSuffix(-value, decimalPlaces);
            if (value < 1024)
                return $"{value} {suffixes[0]}";

            int mag = (int)Math.Log(value, 1024);
            decimal adjusted = (decimal)value / (1L << (mag * 10));
            // A value that rounds up to 1024 of one unit is shown as 1 of the next.
            if (Math.Round(adjusted, decimalPlaces) >= 1024 && mag < suffixes.Length - 1)
            {
                mag++;
                adjusted /= 1024;
            }
            return string.Format("{0:N" + decimalPlaces + "} {1}", adjusted, suffixes[mag]);
        }
    }
}
