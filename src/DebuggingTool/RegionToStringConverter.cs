/*
 * Binding converter that turns a Regions value into the text from its ToManagedString extension. A
 * null or non-Regions input returns null, and ConvertBack returns null for every value.
 */
using ActivityFlow.Constants;
using TormeraComponents.Utils;
using System;
using System.Windows.Data;

namespace CytaRo.DebuggingTool
{
    public class RegionToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Regions tmpRegion;
            if(value is Regions)
                tmpRegion = (Regions)value;
            else
                return null;

            return tmpRegion.ToManagedString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
