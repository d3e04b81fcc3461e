/*
 * Formats an integer percentage and a frames-per-second double into one status string, such as
 * "42%, 29.97 FPS".
 */
using System;
using System.Windows.Data;

namespace CytaRo.CaptureConverters
{
    public class PerformanceValueConverter : IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Exactly two values are required, and an unset binding on either one yields an empty
            // string instead of reaching the casts.
            if (values==null || values.Length!=2 || values[0] == System.Windows.DependencyProperty.UnsetValue || values[1] == System.Windows.DependencyProperty.UnsetValue)
                return string.Empty;

            // These are unboxing casts, so values[1] must be a boxed double and values[0] a boxed
            // int, or an InvalidCastException is thrown.
            double framesPerSecond = (double)values[1];
            int averagePerformanceInPercent = (int)values[0];
            string fr = "";
            // F2 keeps two decimals in the current thread culture, so 29.966 becomes 29.97.
            fr = string.Format(", {0} FPS", framesPerSecond.ToString("F2"));
            string fullStat = string.Format("{0}%", averagePerformanceInPercent) + fr;

            return fullStat;
        }

        public object[] ConvertBack(object value, System.Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("PerformanceValueToLoadWarningConverter ConvertBack not supported!");
        }
    }
}
