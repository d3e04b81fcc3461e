/*
 * Turns a converter parameter into a Thickness. A Thickness passes through unchanged, a bool gives
 * a uniform 1 or 0, and anything else is parsed as a string.
 */
using System;
using System.Windows;

namespace CytaRo.Converters
{
    internal class ThicknessConverterHelper
    {
        public static Thickness GetThickness(object parameter)
        {
            if (parameter is Thickness)
                return (Thickness)parameter;
            if (parameter is bool)
                return new Thickness((bool)parameter ? 1 : 0);
            try
            {
                return (Thickness)new ThicknessConverter().ConvertFromInvariantString(parameter?.ToString());
            }
            catch (Exception)
            {
                return default(Thickness);
            }
        }
    }
}
