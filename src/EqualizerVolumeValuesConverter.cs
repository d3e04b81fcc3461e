/*
 * Two-way WPF converter between the ten-band volume array and one band's slider position, with the
 * band chosen by a 1-based converter parameter. Volumes in -12..+12 map linearly to -1..1, so +6
 * gives 0.5, and bad or out-of-range input gives 0.0.
 */
using BelsaTra.Utils;
using System;
using System.Windows.Data;

namespace CytaRo
{
    public class EqualizerVolumeValuesConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int index = GenUtils.ObjectToInt(parameter);

            // based on "value" and "parameter" return the scaled volume value of one band (or 0)
            if (value != null && value is Double[] && (value as Double[]).Length == 10 && index > 0 && index <= 10)
            {
                double volumeValue = (value as Double[])[index - 1];

                if (Math.Abs(volumeValue) <= 12.0)
                {
                    return volumeValue / 12.0;
                }
            }

            return 0.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // ConvertBack always returns a full ten-slot array in which only the edited band holds
            // a number. For example, slider 0.5 with parameter 2 gives {NaN, 6, NaN, ...}, and an
            // index outside 1..10 leaves every slot NaN.
            double[] values = new double[10];

            // reset values to double.NaN
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = double.NaN;
            }

            int index = GenUtils.ObjectToInt(parameter);

            double volume = GenUtils.ObjectToDouble(value);

            if (index > 0 && index <= 10)
            {
                values[index - 1] = 12.0 * volume;
            }

            return values;
        }
    }
}
