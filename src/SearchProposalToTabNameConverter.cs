/*
 * Turns a bound search proposal into the name of its search sub-tab by passing it to
 * SearchHistoryItem.GetSearchSubTabName. Any value that is not a SearchProposalItem, null
 * included, yields null. Converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo
{
    public class SearchProposalToTabNameConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BelsaTra.ArtistBrowser.SearchProposalItem proposal = value as BelsaTra.ArtistBrowser.SearchProposalItem;
            if (proposal != null)
            {
                return TormeraComponents.SearchHistoryItem.GetSearchSubTabName(proposal);
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
