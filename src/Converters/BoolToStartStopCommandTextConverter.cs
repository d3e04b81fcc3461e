/*
 * Turns a bool running flag into a localized command label: true gives the stop label and false
 * the start label. Each label is read from string resources on first use and kept in its field.
 * Converting back throws.
 */
using System;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.Converters
{
    [ValueConversion(typeof(bool), typeof(string))]
    public class BoolToStartStopCommandTextConverter : IValueConverter
    {
		private string _command_Stop;
		private string _command_Start;

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (bool)value ? Command_Stop : Command_Start;
        }

        public object ConvertBack(object value,	Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("BoolToStartStopCommandText.ConvertBack() not supported");
        }

        private string Command_Stop
        {
            // The null check is what caches the lookup; if the resource lookup returns null, it is
            // repeated on every access.
            get { if (_command_Stop == null) _command_Stop = GUIUtils.GetStringResource("Command_Stop"); return _command_Stop; }
        }

        private string Command_Start
        {
            get { if (_command_Start == null) _command_Start = GUIUtils.GetStringResource("Command_Start"); return _command_Start; }
        }
    }
}
