/*
 * A multi-binding converter that reports whether its first two bound values are equal. It is used
 * to tick the selection that matches the current mode.
 */
using System;
using EncodingProfiles;
using BelsaTra.Utils;
using System.Windows.Data;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;

namespace CytaRo.EncodingProfiles
{
    public class ModeToSelectedConverter: IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // object.Equals compares enum values by value, and fewer than two values always gives
            // false.
            if (values.Length >= 2 && object.Equals(values[0], values[1]))
                return true;
            else
                return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
