/*
 * A one-way converter that turns a byte count into a size string through
 * Int64ToDisplaySizeStringConverter.SizeSuffix, using DecimalPlaces digits. It then inserts that
 * text into the Format pattern, which by default passes it through unchanged.
 */
using System;
using CytaRo.Converters;

namespace CytaRo.MediaManager.Converters
{
    public class EstimatedSizeToStringConverter : OneWayConverter<Int64>
    {
        public string Format { get; set; } = "{0}";
        public int DecimalPlaces { get; set; } = 1;

        protected override object Convert(long bytes, object parameter)
        {
            return string.Format(Format, Int64ToDisplaySizeStringConverter.SizeSuffix(bytes, DecimalPlaces));
        }
    }
}
