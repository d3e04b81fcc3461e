/*
 * Binding converter that shows an ActionTypes value as the text returned by its ToManagedString
 * extension. Any other input, including null, gives null, and converting back also gives null.
 */
using ActivityFlow.Constants;
using System;
using System.Windows.Data;

namespace CytaRo.DebuggingTool
{
    public class ActionTypeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ActionTypes tmpActionType;
            if (value is ActionTypes)
                tmpActionType = (ActionTypes)value;
            else
                return null;

            return tmpActionType.ToManagedString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
