/*
 * Decides whether a progress bar is indeterminate from three bound values. It returns false only
 * when all three are present and the third, an estimated duration, is positive.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.TabCapture.Video.SpecificConverters
{
    public class ItemProgressToProgressBarIndeterminateStateMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the third value affects the result; the first two just have to be set and
            // non-null.
            if (values != null && values.Length >= 3
                && values[0] != DependencyProperty.UnsetValue && values[0] != null
                && values[1] != DependencyProperty.UnsetValue && values[1] != null
                && values[2] != DependencyProperty.UnsetValue)
            {
                // The third value must be a boxed long for the cast; Convert.ToInt32 throws
                // OverflowException outside the int range.
                int estimatedDuration = System.Convert.ToInt32((long)values[2]);
                bool isIndeterminate = estimatedDuration <= 0;
                return isIndeterminate;
            }

            // Missing or unset inputs fall back to an indeterminate bar.
            return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException($"{nameof(ItemProgressToProgressBarIndeterminateStateMultiConverter)} ConvertBack not supported!");
        }
    }
}
