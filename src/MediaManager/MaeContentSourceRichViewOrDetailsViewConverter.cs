/*
 * Chooses which of two bound lists supplies the items. values[0] (rich list) is returned when the
 * flag in values[2] is false, and values[1] (details list) when it is true. Both lists must be
 * IList and the flag must be a bool, or the result is null. ConvertBack is not supported.
 */
using System;
using System.Collections;
using System.Windows.Data;

namespace CytaRo.MediaManager
{
  public class MaeContentSourceRichViewOrDetailsViewConverter : IMultiValueConverter
  {

    public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      if (values.Length >= 3)
      {
        if (values[0] is IList richlist)
        {
          if (values[1] is IList detailslist)
          {
            if (values[2] is bool detailsViewActive)
            {
              if (!detailsViewActive)
              {
                return richlist;
              }
              else
              {
                return detailslist;
              }
            }
          }
        }
      }
      // Reached when fewer than three values are bound, or when any of the three fails its type
      // check. This includes the case where the list that would not be returned is not an IList.
      return null;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
