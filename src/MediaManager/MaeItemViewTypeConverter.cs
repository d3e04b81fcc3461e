/*
 * Picks the item DataTemplate from a bool flag: false gives RichViewTemplate and true gives
 * DetailsViewTemplate. A non-bool value, including null, gives null. ConvertBack is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.MediaManager
{
  public class MaeItemViewTypeConverter : IValueConverter
  {
    /// <summary>
    /// Either template property may be left unset, in which case the converter returns null for
    /// that flag value.
    /// </summary>
    public DataTemplate RichViewTemplate { get; set; }
    public DataTemplate DetailsViewTemplate { get; set; }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (value is bool)
      {
        var detailsViewActive = (bool)value;
        if (!detailsViewActive)
        {
          return RichViewTemplate;
        }
        else
        {
          return DetailsViewTemplate;
        }
      }
      // A boxed bool is required. Null or any other type gives no template.
      return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
