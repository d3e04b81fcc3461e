/*
 * Builds a localized performance message from three bound values. A flag picks the memory text or
 * the load text, and the current value and a minimum fill its placeholders.
 */
using ImproveFiles.AI;
using BelsaTra.Utils;
using System;
using System.Windows.Data;

namespace CytaRo.ParamsEditors
{
    public class ImprovementsPerformanceMonitorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Expects at least three values with a bool first; an unset or non-bool first value
            // makes this cast throw.
            bool isVRAM = (bool)values[0];
            object value = values[1];

            object minValue = values[2];

            if (isVRAM)
                return GUIUtils.GetFormatedStringResource("ImprovementsPerformanceMonitor_DeviceMemory", value, minValue);
            else
                return GUIUtils.GetFormatedStringResource("ImprovementsPerformanceMonitor_DeviceLoad", value, minValue);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
