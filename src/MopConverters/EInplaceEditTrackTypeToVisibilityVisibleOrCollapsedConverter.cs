/*
 * Decides which of several alternative item layouts is visible. It takes a multi-binding of the
 * playlist sort and a rich-mode flag, and the converter parameter names the layout being asked
 * about. In rich mode only the "RichModeView" layout shows; otherwise the sort chooses one of
 * "ArtistTitle", "Title" or "TrackNumberTitle". Every other combination, and any missing or
 * mistyped input, yields Collapsed.
 */
using System;
using System.Windows;
using System.Windows.Data;
using MOP;

namespace CytaRo.MopConverters
{
    public class EInplaceEditTrackTypeToVisibilityVisibleOrCollapsedConverter : IMultiValueConverter
    {
        public object Convert (object[] value, System.Type targetType,
                               object parameter, System.Globalization.CultureInfo culture)
        {
            if (value.Length >= 2 && value[0] is PlaylistSort && value[1] is bool && parameter is string)
            {
                PlaylistSort sort           = (PlaylistSort) value[0];
                bool         richModeIsOn   = (bool)         value[1];
                string       param          = (string)       parameter;

                // The rich-mode flag is checked before the sort, so it overrides every sort. For
                // example, sort Title with rich mode on hides the "Title" layout.
                if (richModeIsOn)
                {
                    if (param == "RichModeView")
                        return Visibility.Visible;
                    else
                        return Visibility.Collapsed;
                }

                // Sorts not listed here fall out of the switch to Collapsed for every parameter,
                // so no layout is shown for them.
                switch (sort)
                {
                    case PlaylistSort.Artist:
                    case PlaylistSort.Album:
                    case PlaylistSort.DiskNumber:
                    case PlaylistSort.HistoryTimeStamp:
                    case PlaylistSort.UserDefined:

                        if (param == "ArtistTitle")
                            return Visibility.Visible;

                        break;

                    case PlaylistSort.Title:
                    case PlaylistSort.Source:

                        if (param == "Title")
                            return Visibility.Visible;

                        break;

                    case PlaylistSort.TrackNumber:

                        if (param == "TrackNumberTitle")
                            return Visibility.Visible;

                        break;
                }
            }
            return Visibility.Collapsed;
        }

        public object[] ConvertBack (object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException ("Not supported!");
        }
    }
}
