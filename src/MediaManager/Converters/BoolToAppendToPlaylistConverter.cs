/*
 * Converts a bool into one of two localized append labels and back again. False shows the top
 * label and true shows the bottom label. ConvertBack returns true only when the text equals the
 * bottom label. AppendTypes gives both labels, bottom first.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BelsaTra.Utils;

namespace CytaRo.MediaManager.Converters
{
    [ValueConversion(typeof(bool),typeof(string))]
    public class BoolToAppendToPlaylistConverter:IValueConverter
    {
        /// <summary>
        /// Both labels are read from the string resources again on every access, so the text
        /// follows the resources that are current at that moment.
        /// </summary>
        private string AppendBottom { get { return GUIUtils.GetStringResource("Append_Bottom"); } }
        private string AppendTop { get { return GUIUtils.GetStringResource("Append_Top"); } }

        public string[] AppendTypes { get { return new string[] { AppendBottom, AppendTop }; } }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!((bool)value))
            {
                return AppendTop;
            }
            return AppendBottom;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (string)value == AppendBottom;
        }
    }
}
