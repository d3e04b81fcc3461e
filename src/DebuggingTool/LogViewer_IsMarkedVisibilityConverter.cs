/*
 * Multi-value converter that shows the "mark log" arrow only on scoped-trace log items. values[0]
 * is the row's item and values[1] is the highlighted item. Visible is returned when the row is the
 * highlighted item or its ScopedTraceRelatedItem, and Collapsed is returned otherwise.
 */
using TormeraComponents.DebuggingTool;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.DebuggingTool
{
    /// <summary>
    /// To expand or collapse the "mark log" arrow
    /// </summary>
    public class LogViewer_IsMarkedVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // With fewer than two bound values there is nothing to compare, so the arrow stays
            // collapsed.
            if(values.Length > 1)
            {
                if(values[0] is LogItem thisItem && thisItem != null)
                {
                    if(thisItem.IsScopedTrace)
                    {
                        if(values[1] is LogItem highlightedItem && highlightedItem != null)
                        {
                            if(thisItem == highlightedItem || thisItem == highlightedItem.ScopedTraceRelatedItem)
                                return Visibility.Visible;
                        }
                    }
                }
            }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Only one-way use is supported.
            throw new NotImplementedException();
        }
    }
}
