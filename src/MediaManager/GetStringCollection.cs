/*
 * Converts a sequence of strings, or a single string, into a StringCollection for a one-way
 * binding; any other value, including null, gives an empty collection.
 */
using System;
using System.Collections.Generic;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager;

public class GetStringCollection : System.Windows.Data.IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        var result = new System.Collections.Specialized.StringCollection();
        (value as System.Collections.Generic.IEnumerable<string>)?.ForEach(s => result.Add(s));
        // A string is not an IEnumerable<string>, so it is added here as one entry instead of by
        // the loop above.
        if (value is string s2)
        {
            result.Add(s2);
        }

        return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
