/*
 * Returns the text shown for a search proposal in a placeholder: an ArtistProposal's artist name,
 * otherwise a SearchProposalItem's getDisplayText result, or null for other values.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BelsaTra.ArtistBrowser;

namespace CytaRo.MediaManager.Converters
{
    public class GetProposalTextForInvalidMainItemPlaceHolderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ArtistProposal artistProposal)
                return artistProposal.ArtistName;

            return (value as SearchProposalItem)?.getDisplayText();
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
