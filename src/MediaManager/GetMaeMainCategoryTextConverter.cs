/*
 * Maps a category-like object to its display text. The static GetText is also used by
 * GetMaeSelectedCategoriesConverter. The checks run in a fixed order: a category view model found
 * by MaeTabVm.GetCategoryVm, then a GroupedCategoriesCollection, then a CategoryItemView. Any
 * other input gives null.
 */
using System;
using MediaManager.TabMae;
using BelsaTra.Utils;
using System.Windows.Data;
using CytaRo.MediaManager.Converters;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager
{

  public class GetMaeMainCategoryTextConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return GetText(value);
    }

    public static string GetText(object value)
    { 
      // This check runs first, so an object that GetCategoryVm resolves never reaches the type
      // checks below. A category with a null Name shows the "IDS_Other" resource text.
      if (MaeTabVm.GetCategoryVm(value) is { } cvm)
        return cvm.Name ?? GUIUtils.GetStringResource("IDS_Other");
      if (value is GroupedCategoriesCollection cg)
        return cg.Category.MediaType.GetFriendlyName();
      // The three built-in item types use resource strings. Every other type falls back to its
      // friendly name.
      if (value is CategoryItemView ci)
        return ci.Type switch
        {
          CategoryItemTypes.ALL => GUIUtils.GetStringResource("IDS_All"),
          CategoryItemTypes.VIDEO => GUIUtils.GetStringResource("IDS_Video"),
          CategoryItemTypes.AUDIO => GUIUtils.GetStringResource("IDS_Audio"),
          _ => ci.Type.GetFriendlyName()
        };
      // Unrecognised input, including null, gives null.
      return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
