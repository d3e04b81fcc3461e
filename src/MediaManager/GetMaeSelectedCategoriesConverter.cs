/*
 * Builds the breadcrumb text for the selected categories. One category is shown by its own text
 * through GetMaeMainCategoryTextConverter.GetText, and several are shown by a format string filled
 * with their count. An empty list, a non-list value or null all show the "IDS_All" resource text.
 */
using System;
using System.Collections;
using BelsaTra.Utils;
using System.Windows.Data;

namespace CytaRo.MediaManager
{
  public class GetMaeSelectedCategoriesConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value is IList)
      {
        var categories = (IList)value;
        if (categories.Count == 1)
        {
          // If the single entry is not a recognised category type, GetText returns null, and that
          // null becomes the result.
          return GetMaeMainCategoryTextConverter.GetText(categories[0]);
        }
        else if (categories.Count > 1)
        {
          // Only the count is formatted in. Example: three selected categories fill the format
          // with 3.
          return string.Format(GUIUtils.GetStringResource("TabMAE_Breadcrumb_MultipleCategories_StringFormat"), categories.Count);
        }
      }

      // Also reached for Count 0, so an empty selection reads the same as the "IDS_All" text.
      return GUIUtils.GetStringResource("IDS_All");
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
