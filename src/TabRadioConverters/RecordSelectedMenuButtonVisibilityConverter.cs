/*
 * Gives the visibility of the record menu button from two bound values. The button is collapsed
 * only when both values convert to true.
 */
using System;
using System.Windows;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.TabRadioConverters
{
    public class RecordSelectedMenuButtonVisibilityConverter : IMultiValueConverter
    {
        public Object Convert(Object[] value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            bool firstValue = GenUtils.ObjectToBool(value[0]);
            // When the first value is false, the second is never read, so in that case a single
            // bound value is enough.
            if (!firstValue)
            {
                return Visibility.Visible;
            }
            bool secondValue = GenUtils.ObjectToBool(value[1]);
            return secondValue ? Visibility.Collapsed : Visibility.Visible;
        }

        public Object[] ConvertBack(Object value, Type[] targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Not supported!");
        }
    }
}
