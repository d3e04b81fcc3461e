using System;

namespace CytaRo.Converters
{
    /// <summary>
    /// Byte counts as display text with a binary size suffix, for example 1536 gives "1.5 KB".
    /// </summary>
    public static class Int64ToDisplaySizeStringConverter
    {
        private static readonly string[] SizeSuffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB" };

        /// <summary>
        /// The size in the largest unit that keeps the number below 1000 after rounding to
        /// decimalPlaces; negative sizes get a leading minus.
        /// </summary>
        public static string SizeSuffix(long value, int decimalPlaces = 1)
        {
            if (value < 0)
            {
                return "-" + SizeSuffix(-value, decimalPlaces);
            }
            if (value == 0)
            {
                return string.Format("{0:n" + decimalPlaces + "} {1}", 0m, SizeSuffixes[0]);
            }

            int magnitude = (int)Math.Log(value, 1024);
            decimal adjustedSize = (decimal)value / (1L << (magnitude * 10));
            if (Math.Round(adjustedSize, decimalPlaces) >= 1000 && magnitude < SizeSuffixes.Length - 1)
            {
                magnitude += 1;
                adjustedSize /= 1024;
            }
            return string.Format("{0:n" + decimalPlaces + "} {1}", adjustedSize, SizeSuffixes[magnitude]);
        }
    }
}
