/*
 * Picks one of two styles from a bool binding. True gives UnskinnedStyle; false, null or any
 * non-bool value falls back to SkinnedStyle.
 */
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Data;

namespace CytaRo
{
    public class PluginListBoxStyleConverter : IValueConverter
    {
        /// <summary>
        /// Both styles are set by whoever declares the converter. If one is never set, Convert
        /// returns null for the cases that pick it.
        /// </summary>
        public Style SkinnedStyle { get; set; }
        public Style UnskinnedStyle { get; set; }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                bool isUnskinned = (bool)value;
                if (isUnskinned)
                {
                    return UnskinnedStyle;
                }
                else
                {
                    return SkinnedStyle;
                }
            }
            return SkinnedStyle;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
