/*
 * Multi-binding converter that turns a time length into a pixel length, given the available width
 * and the visible time interval, with TimeToPixelHelper doing the mapping.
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
    public class TimeLengthToPixelConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing keeps the target's previous value while any input is missing.
            if (values.Any(v => v == null || v == DependencyProperty.UnsetValue))
            {
                return Binding.DoNothing;
            }

            // Binding order matters: time, then width, then interval; any other type makes these
            // casts throw.
            double time = (double)values[0];
            double width = (double)values[1];
            TimeInterval interval = (TimeInterval)values[2];

            // A zero-length interval gives no usable scale, so nothing is updated.
            if (interval.Length == 0)
            {
                return Binding.DoNothing;
            }

            return TimeToPixelHelper.TimeLengthToPixel(time, interval, width);
        }

        public object[] ConvertBack(object value, Type[] targetTypes,
                                    object parameter, CultureInfo culture)
        {
            // One-way only.
            throw new NotSupportedException();
        }
    }
}
