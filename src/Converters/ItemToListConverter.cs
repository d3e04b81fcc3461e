/*
 * Two one-way converters: one wraps any single value, null included, into a one-element ArrayList,
 * and the other picks an element out of a bound sequence by a bound index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace CytaRo.Converters
{
    public class ItemToListConverter : OneWayConverter<object>
    {
        protected override object Convert(object value, object parameter) => new System.Collections.ArrayList() { value };
    }

    public class GetItemFromListConverter : OneWayMultiConverter<object, object>
    {
        protected override object Convert(object list, object indexObj, object parameter)
        {
            var enumerable = (list as System.Collections.IEnumerable)!.OfType<object>();

            // A double index is truncated, e.g. 2.9 gives 2. Other IConvertible values go through
            // ToInt32 with no format provider. Anything else throws ArgumentException.
            var index = indexObj switch
            {
                int value => value,
                double value => (int)value,
                IConvertible convertible => convertible.ToInt32(null),
                _ => throw new ArgumentException("indexObj must be convertible to int")
            };

            // An index that is negative or past the end returns null rather than throwing.
            return enumerable.ElementAtOrDefault(index);
        }
    }
}
