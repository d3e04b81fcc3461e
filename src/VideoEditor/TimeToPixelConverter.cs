/*
 * Multi-binding converter that maps a time value to a pixel position across the given width for
 * the visible time interval, using TimeToPixelHelper.
 */
using System;
using TormeraComponents.FileEditor;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CytaRo.VideoEditor
{
    public class TimeToPixelConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns Binding.DoNothing, leaving the target unchanged, while any bound input is
            // null or unset.
            if (values.Any(v => v == null || v == DependencyProperty.UnsetValue))
            {
                return Binding.DoNothing;
            }

            // Expects time, width and interval in that order; other types make these casts throw.
            double time = (double)values[0];
            double width = (double)values[1];
            TimeInterval interval = (TimeInterval)values[2];

            // A zero-length interval gives no usable scale, so the target keeps its previous
            // value.
            if (interval.Length == 0)
            {
                return Binding.DoNothing;
            }

            return TimeToPixelHelper.TimeToPixel(time, interval, width);
        }

        public object[] ConvertBack(object value, Type[] targetTypes,
                                    object parameter, CultureInfo culture)
        {
            // Pixel positions are never converted back to times.
            throw new NotSupportedException();
        }
    }
}
