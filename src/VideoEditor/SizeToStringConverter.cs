/*
 * Formats a size as rounded width, Separator, rounded height; e.g. 1920.4 by 1080 gives
 * "1920x1080" with the default separator.
 */
using CytaRo.Converters;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.VideoEditor
{
    public class SizeToStringConverter: OneWayConverter<Size>
    {
        protected override object Convert(Size size, object parameter)
        {
            return $"{size.Width:0}{Separator}{size.Height:0}";
        }


        public string Separator { get; set; } = "x";
    }
}
