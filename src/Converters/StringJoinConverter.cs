/*
 * Joins bound strings into one, using the converter parameter as separator and nothing between
 * items when the parameter is not a string. Single and multi bindings share GetValues, which
 * flattens nested collections recursively.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Data;
using BelsaTra.Utils;
using System.Linq;

namespace CytaRo.Converters
{
    public class StringJoinConverter : IValueConverter, IMultiValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Join(parameter as string ?? "", GetValues(value));
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Join(parameter as string ?? "", GetValues(values));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// A string counts as itself and an IEnumerable&lt;object&gt;, such as an object array or a
        /// list of strings, is flattened through NotNullOrEmpty; anything else, such as a bare
        /// number or a list of ints, adds nothing.
        /// </summary>
        private IEnumerable<string> GetValues(object value)
        {
            if (value is string s)
            {
                return new List<string> { s };
            }
            else if (value is IEnumerable<object> ienum)
            {
                return ienum.SelectMany(GetValues).NotNullOrEmpty();
            }
            return new List<string>();
        }
    }
}
