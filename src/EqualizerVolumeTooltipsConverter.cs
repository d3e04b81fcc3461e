/*
 * WPF one-way converter that turns the ten-band volume array into tooltip text for a single band,
 * chosen by a 1-based index passed as the converter parameter. Values within -12..+12 are
 * formatted with one decimal in the current thread's culture, and any other input yields "?".
 */
using BelsaTra.Utils;
using System;
using System.Windows.Data;

namespace CytaRo
{
    public class EqualizerVolumeTooltipsConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // based on "value" and "parameter" generate and return "equalizer volume tooltip" (string)
            int index = GenUtils.ObjectToInt(parameter);

            // Index 1..10 maps to array slots 0..9, so parameter 2 with the values {-12, -6, 0,
            // ...} reads -6 and shows "-6.0", with the decimal sign taken from the culture.
            if (value != null && value is Double[] && (value as Double[]).Length == 10 && index > 0 && index <= 10)
            {
                double volumeValue = (value as Double[])[index - 1];

                if (Math.Abs(volumeValue) <= 12.0)
                {
                    return volumeValue.ToString("N1", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat);
                }
            }
            
            return "?";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Tooltips are display only, so binding back always throws.
            throw new System.NotSupportedException("Not supported!");
        }
    }
}
