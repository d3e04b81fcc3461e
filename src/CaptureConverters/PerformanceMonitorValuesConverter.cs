/*
 * Turns a bound series of doubles and a plot width and height into a PointCollection for a
 * performance graph. It derives the full-scale value and the number of visible samples from the
 * size, then leaves the point math to PerformanceValuesConverter.getPoints. Returns null when the
 * inputs are missing or the derived limits are not positive.
 */
using System;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace CytaRo.CaptureConverters
{
    public class PerformanceMonitorValuesConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only the two sizes are type-checked here; a values[0] that is not an
            // ObservableCollection<double> becomes null through the as cast below and also yields
            // null.
            if (values.Length < 3 || !(values[1] is double) || !(values[2] is double))
                return null;

            PointCollection points = null;

            ObservableCollection<double> monitorValues = values[0] as ObservableCollection<double>;
            double maxX = (double)values[1];
            double maxY = (double)values[2];
            // Full scale is twice the height, so a sample equal to maxY plots at mid-height; maxY
            // 50 gives maxValue 100.
            double maxValue = maxY * 2;
            // One sample slot per two horizontal units, plus five; maxX 200 gives 105 slots.
            int maxSamplesOnScreen = (int)(maxX / 2) + 5;

            if (monitorValues != null && monitorValues.Count > 0 && maxValue > 0 && maxSamplesOnScreen > 0)
            {
                points = PerformanceValuesConverter.getPoints(monitorValues, maxX, maxY, maxValue, maxSamplesOnScreen);
            }

            return points;
        }

        public object[] ConvertBack(object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("PerformanceMonitorValuesConverter.ConvertBack not supported!");
        }
    }
}
