/*
 * Turns a bound list of selected categories into breadcrumb text. A single DirectoryView shows its
 * name, several show their count through a resource format string, and anything else falls back to
 * the current-location resource.
 */
namespace CytaRo.MediaManager
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Windows.Data;

    using global::MediaManager.TabFileBrowser;

    using BelsaTra.Utils;

    public class GetFbSelectedCategoriesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IList ilist)
            {
                // A single entry that is not a DirectoryView falls through to the default text, as
                // do an empty list and a non-list value.
                if (ilist.Count == 1 && ilist[0] is DirectoryView dir)
                {
                    return dir.Name;
                }

                if (ilist.Count > 1)
                {
                    return string.Format(GUIUtils.GetStringResource("TabFiles_Breadcrumb_MultipleCategories_StringFormat"), ilist.Count);
                }
            }

            return GUIUtils.GetStringResource("TabFiles_Breadcrumb_Current");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
