/*
 * Decides whether minimized mode should apply, from three widths: the container, the elements, and
 * the panels.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.MediaManager.DeviceConfig
{
    public class ShouldEnableMinimizedModeMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns true when fewer than three values are given or any of them is not a double,
            // such as an unset binding value. Example: widths 500, 300 and 250 give 500 < 550, so
            // the result is true.
            if (values.Length > 2)
            {
                if (values[0] is double containerWidth)
                {
                    if (values[1] is double elementsWidth)
                    {
                        if (values[2] is double panelsWidth)
                        {
                            return containerWidth < elementsWidth + panelsWidth;
                        }
                    }
                }
            }

            return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
