/*
 * Chooses the hint text for a movie tags list from a search state and a list-is-empty flag, and
 * reads the text from localized string resources by key.
 */
using TormeraComponents;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Data;

namespace CytaRo
{
    public class GetMovieTagsHintTextConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Expects the search state first and a bool second that is true when the tag list is
            // empty. Any extra values are ignored, and values of the wrong type fall through to
            // null.
            if (values.Length >= 2)
            {
                object ss = values[0];
                if (ss is SimpleSearchState)
                {
                    SimpleSearchState state = (SimpleSearchState)ss;
                    object tl = values[1];
                    if (tl is bool)
                    {
                        bool tagListEmpty = (bool)tl;
                        // Searching is checked first, so an empty list during a search shows the
                        // searching text.
                        if (state == SimpleSearchState.Searching)
                        {
                            return GUIUtils.GetStringResource("MovieAutotaggingDialog_TagsList_Searching");
                        }
                        else if (tagListEmpty)
                        {
                            return GUIUtils.GetStringResource("MovieAutotaggingDialog_TagsList_Empty");
                        }
                    }
                }
            }
            // Null means no hint, for example when the search has finished and the list has
            // entries.
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
