/*
 * Builds a comma-separated summary from a WishesCounters value. Each count above zero is formatted
 * through its own format property, and counts of zero or below are left out.
 */
using TormeraComponents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace CytaRo
{
    public class ArtistsAlbumsTracksCountersConverter : IValueConverter
    {
        public string ArtistsFormat { get; set; }
        public string AlbumsFormat { get; set; }
        public string TracksFormat { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Example: 2 artists, 0 albums and 5 tracks give the ArtistsFormat text, then ", ",
            // then the TracksFormat text. When all counts are zero, or the value is not a
            // WishesCounters, the result is empty.
            if (value is WishesCounters counters)
            {
                var parts = new List<string>();
                if (counters.artistsCount > 0)
                {
                    parts.Add(string.Format(ArtistsFormat, counters.artistsCount));
                }
                if (counters.albumsCount > 0)
                {
                    // AlbumsFormat receives two arguments: {0} is the album count and {1} is the
                    // album track count.
                    parts.Add(string.Format(AlbumsFormat, counters.albumsCount, counters.albumTracksCount));
                }
                if (counters.tracksCount > 0)
                {
                    parts.Add(string.Format(TracksFormat, counters.tracksCount));
                }
                return string.Join(", ", parts.Where(text => !string.IsNullOrEmpty(text)));
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Hands the value back unchanged rather than throwing.
            return value;
        }
    }
}
