/*
 * Shows the more-of-artist element only when the first bound value is true and the third is a
 * UVItemListViewModel holding exactly one item whose UVType is not ImBall. The second bound value
 * is never read. Any missing or mistyped input collapses the element.
 */
using System;
using System.Windows.Data;
using System.Windows;
using MOP;

namespace CytaRo.MopConverters
{
    public class MoreOfArtistVisibilityConverter : IMultiValueConverter
    {
        public object Convert (object[] values, System.Type targetType,
                               object parameter, System.Globalization.CultureInfo culture)
        {
            // Type checks come before any cast, so fewer than three values or the wrong types
            // collapse the element without throwing.
            if (values.Length < 3 || !(values[0] is bool) || !(values[2] is UVItemListViewModel))
            return Visibility.Collapsed;
            
            bool attached = (bool) values[0];

            if (!attached)
            return Visibility.Collapsed;
            
            UVItemListViewModel uvVM = values [2] as UVItemListViewModel;

            // we do not offer MoreOfArtist feature for (more) than one selected item in upper viewer 
            if (uvVM.Count != 1)
                return Visibility.Collapsed;

            // Count was checked to be exactly 1 just above, so index 0 is present.
            UVItemViewModel item = uvVM[0];

            // we do not offer MoreOfArtist feature for ImBall items
            if (item.UVType == MOP.UVItemType.ImBall)
                return Visibility.Collapsed;
            
            return Visibility.Visible;
        }

        public object[] ConvertBack (object value, System.Type[] targetType,
                                     object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException ("MoreOfArtistVisibilityConverter.ConvertBack not supported!");
        }
    }
}
