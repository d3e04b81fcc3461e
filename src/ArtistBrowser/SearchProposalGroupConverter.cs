/*
 * Maps a SearchProposals value to one of six configurable strings, one property for each handled
 * case, so a binding can show a group label per proposal kind. Values that are not SearchProposals
 * yield an empty string. The conversion is one-way.
 */
using BelsaTra.ArtistBrowser;
using System;
using System.Windows.Data;

namespace CytaRo.ArtistBrowser
{
    public class SearchProposalGroupConverter : IValueConverter
    {
        /// <summary>
        /// Each group string is set from outside and returned as it is; an unset property makes
        /// Convert return null for its case.
        /// </summary>
        public string ArtistProposalGroup { get; set; }
        public string TrackProposalGroup { get; set; }
        public string CompilationProposalGroup { get; set; }
        public string ArtistTrackProposalGroup { get; set; }
        public string RadioStationProposalGroup { get; set; }
        public string GenreProposalGroup { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is SearchProposals)
            {
                switch ((SearchProposals)value)
                {
                    case SearchProposals.Artists:
                        return this.ArtistProposalGroup;
                    case SearchProposals.Tracks:
                        return this.TrackProposalGroup;
                    case SearchProposals.Compilations:
                        return this.CompilationProposalGroup;
                    case SearchProposals.ArtistTracks:
                        return this.ArtistTrackProposalGroup;
                    case SearchProposals.RadioStations:
                        return this.RadioStationProposalGroup;
                    case SearchProposals.Genres:
                        return this.GenreProposalGroup;
                }
            }
            // Reached for null, for non-enum values and for any SearchProposals member without a
            // case above.
            return String.Empty;
        }

        /// <summary>
        /// Only Convert is usable, so bindings using this converter must be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("Not supported!");
        }
    }
}
