/*
 * Value converter that shows an element only for a subtitle file that the helper reports as
 * organized and whose type flags include Imported. Every other value, null included, collapses it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.MediaManager
{
    public class IsSubtitleOrganizedToVisibilityConverter : IValueConverter
    {
        public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            // A value that is not a subtitle file short-circuits before the helper is called.
            if (value is global::MediaManager.SubtitleFile subtitleFile && TormeraComponents.FileEditor.SubtitleFileHelper.IsOrganized(subtitleFile) && subtitleFile.SubtitleType.HasFlag(global::MediaManager.SubtitleFile.SubtitleTypes.Imported))
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
