/*
 * Maps a collection of items that have a Key member, together with a current key, to that key's
 * index (-1 if absent), and maps an index back to its key.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace CytaRo.ParamsEditors
{
    public class SelectedPackageConverter : IMultiValueConverter
    {
        private object[] cachedItems;

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var items = ((System.Collections.ICollection)values[0]).Cast<object>().Select(t => (object)((dynamic)t).Key).ToList();
            var currentGpuDeviceString = values[1];

            cachedItems = items.ToArray();
            return items.IndexOf(currentGpuDeviceString);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Updates only the second source, using the keys cached by the latest Convert call.
            return new[] { Binding.DoNothing, cachedItems[(int)value] }; ;
        }
    }
}
