/*
 * Converts between HorizontalAlignment and TextAlignment in both directions. Only Left, Right and
 * Center, the values both enums share, are mapped; everything else is left unconverted.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.MediaManager.Converters
{
    public class HorizontalAlignmentToTextAlignmentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is HorizontalAlignment alignment)
            {
                switch (alignment)
                {
                    case HorizontalAlignment.Left:
                        return TextAlignment.Left;
                    case HorizontalAlignment.Right:
                        return TextAlignment.Right;
                    case HorizontalAlignment.Center:
                        return TextAlignment.Center;
                }
            }
            // Stretch, other values and non-alignment input return Binding.DoNothing, so WPF
            // leaves the target property unchanged instead of setting it.
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is TextAlignment alignment)
            {
                switch (alignment)
                {
                    case TextAlignment.Left:
                        return HorizontalAlignment.Left;
                    case TextAlignment.Right:
                        return HorizontalAlignment.Right;
                    case TextAlignment.Center:
                        return HorizontalAlignment.Center;
                }
            }
            // Justify also has no HorizontalAlignment counterpart, so the source is left
            // unchanged.
            return Binding.DoNothing;
        }
    }
}
