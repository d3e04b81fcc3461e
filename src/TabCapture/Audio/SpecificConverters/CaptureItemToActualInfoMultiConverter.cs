/*
 * Turns a paused flag and an item duration from a three-value WPF binding into display text. It
 * gives a clock-style duration string only while paused, and an empty string in every other case.
 */
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.TabCapture.Audio.SpecificConverters
{
    public class CaptureItemToActualInfoMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // All three values must be present and set, but the third is never read beyond that
            // check. A false flag, a non-long duration or a duration of zero or below all give an
            // empty string. The cast of the first value requires a boxed bool.
            if (values != null)
                if (values.Length == 3)
                    if (values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue && values[2] != DependencyProperty.UnsetValue)
                        if ((bool)values[0]) // isPaused
                            if (values[1] is long itemDuration)
                                if (itemDuration > 0)
                                    return GetDurationAsStringFormat(itemDuration);
                                else
                                    return string.Empty;
            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("CaptureItemToActualInfoMultiConverter ConvertBack not supported!");
        }

        /// <summary>
        /// Treats the duration as whole seconds. For example, 3725 gives hours 1, minutes 2 and
        /// seconds 5, so "01:02:05". 125 gives "02:05", because the hour field is dropped when it
        /// is zero.
        /// </summary>
        private string GetDurationAsStringFormat(long duration)
        {
            var hours = (int)(duration / 3600);
            var minutes = (int)((duration / 60) % 60);
            var seconds = (int)(duration % 60);

            if (hours > 0)
                return string.Format("{0:00}:{1:00}:{2:00}", hours, minutes, seconds);
            else
                return string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }
}
