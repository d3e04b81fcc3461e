/*
 * Maps a bool to one of two localized conversion-mode labels and back: true selects the high-speed
 * label and false the high-quality one. The labels are looked up from string resources on every
 * access, and Modes exposes both, in that order, for a list to bind to.
 */
using System;
using System.Windows.Data;

namespace CytaRo.Converters
{
    [ValueConversion(typeof(bool), typeof(string))]
    public class BoolToConversionModesConverter : IValueConverter
    {
        public string[] Modes
        {
            get { return new string[] { Conversion_HighSpeed, Conversion_HighQuality }; }
        }

        private string Conversion_HighSpeed { get { return BelsaTra.Utils.GUIUtils.GetStringResource("Conversion_HighSpeed"); } }
        private string Conversion_HighQuality { get { return BelsaTra.Utils.GUIUtils.GetStringResource("Conversion_HighQuality"); } }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must unbox to bool, so a null or non-bool value makes this cast throw.
            if ((bool)value)
                return Conversion_HighSpeed;
            else
                return Conversion_HighQuality;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var strValue = (string)value;
            // Any other string, whether the high-quality label or an unknown one, converts back to
            // false.
            return strValue == Conversion_HighSpeed ? true : false;
        }
    }
}
