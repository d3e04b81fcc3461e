/*
 * Turns a FetchingState into one of three settable status strings for WPF binding, and gives an
 * empty string for every other value; converting back is not supported.
 */
using System;
using System.Windows.Data;
using System.Globalization;

using BelsaTra.ArtistBrowser;

namespace CytaRo.ArtistBrowser
{
    class FetchingStateToStringConverter : IValueConverter
    {
        public string FetchingAlbums { get; set; }

        public string AlbumsFetchingFailed { get; set; }

        public string AlbumsNotFound { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a FetchingState, including null, falls through to string.Empty.
            if (value is FetchingState)
            {
                FetchingState fs = (FetchingState)value;

                switch (fs)
                {
                    // Success and the initial state show no message, so they break out to the
                    // empty-string return.
                    case FetchingState.FetchFinishedWithSucess:
                    case FetchingState.JustCreated:
                        break;
                    case FetchingState.FetchInProgress:
                        return FetchingAlbums;
                    case FetchingState.FetchFinishedWithFailure:
                        return AlbumsFetchingFailed;
                    case FetchingState.FetchFinishedWithNoData:
                        return AlbumsNotFound;

                    default:
                        break;
                }
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Not supported!");
        }
    }
}
