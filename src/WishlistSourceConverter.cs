/*
 * Picks a label from two bound flags that mark the wishlist as radio-sourced and/or
 * music-search-sourced.
 */
using System;
using System.Windows.Data;

namespace CytaRo
{
    public class WishlistSourceConverter : IMultiValueConverter
    {
        public string Text_RadioOnly { get; set; }

        public string Text_SearchMusicOnly { get; set; }

        public string Text_RadioAndSearchMusic { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A wrong value count or non-bool values give an empty string.
            if (values.Length == 2 && values[0] is bool isRadioSource && values[1] is bool isMusicSource)
            {
                // Both flags together take precedence and give the combined text. When neither
                // flag is set, control falls through to the empty string.
                if (isRadioSource && isMusicSource)
                    return Text_RadioAndSearchMusic;
                else if (isRadioSource)
                    return Text_RadioOnly;
                else if (isMusicSource)
                    return Text_SearchMusicOnly;
            }
            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("WishlistSourceConverter ConvertBack Not supported!");
        }
    }
}//NS
