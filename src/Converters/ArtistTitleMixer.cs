/*
 * Joins the first two bound values, read as strings, into one "artist - title" label for a
 * multi-binding. When only one part is present, that part is returned alone.
 */
using System;
using System.Windows.Data;

namespace CytaRo.Converters
{

    public class ArtistTitleMixer : IMultiValueConverter
    {
        public object Convert (object[] value, System.Type targetType,
                               object parameter, System.Globalization.CultureInfo culture)
        {
            string  artist    = value[0] as string;
            string  title     = value[1] as string;

            // Values that are not strings count as null through the as-casts. When both are null
            // or empty, the title value is returned, so the result may be null or empty.
            if (string.IsNullOrEmpty (artist)) 
                return title;
            
            if (string.IsNullOrEmpty (title)) 
                return artist;
            
            return artist + " - " + title;
        }

        public object[] ConvertBack (object value, System.Type[] targetType,
                                     object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException ("ConvertBack Not supported!");
        }
    }
}
