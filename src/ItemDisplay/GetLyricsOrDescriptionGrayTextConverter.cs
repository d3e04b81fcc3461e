/*
 * Value converter that picks the placeholder prompt for the lyrics or description field. It
 * returns the lyrics prompt for music media types and the description prompt for every other
 * value, including input that is not a MediaTypes. Conversion is one-way, and ConvertBack throws.
 */
using MediaManager.Model;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.ItemDisplay {
    public class GetLyricsOrDescriptionGrayTextConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if (value is MediaTypes type) {
                if (type.IsMusic())
                    return GUIUtils.GetStringResource("EditMode_Prompt_Lyrics");
            }
            return GUIUtils.GetStringResource("EditMode_Prompt_Description");
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
