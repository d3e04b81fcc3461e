/*
 * Splits tooltip text of the form "title|content" and returns the part named by the converter
 * parameter, "Title" or "Content", with an empty string for anything it cannot resolve.
 */
namespace CytaRo.Converters
{
    using System;
    using System.Windows.Data;
    using System.Windows.Controls;
    using System.Globalization;

    public class InfoTipConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
             if (value != null && parameter != null)
             {
                if(value.GetType() != typeof(string))
                {
                   // Extract text if found from TextBlock
                   if(value.GetType() == typeof(TextBlock))
                       value = (value as TextBlock).Text;
                }
                // A parameter that is not a string fails this check, so the result is empty.
                if (!string.IsNullOrEmpty(value.ToString()) && !string.IsNullOrEmpty(parameter as string))
               {
                   // For "Save|Stores the file", Title gives "Save" and Content gives "Stores the
                   // file"; a plain "Stores the file" gives an empty Title, and "A|B|C" gives an
                   // empty Title and "C".
                   var contents = value.ToString().Split(new string[] { "|" }, StringSplitOptions.None);
                   if (contents.Length > 0)
                   {
                      switch (parameter.ToString())
                      {
                         case "Title":
                             return (contents.Length == 2) ? contents[0] : string.Empty;
                         case "Content":
                             return contents[contents.Length - 1];
                      }
                   }
               }
            }
            return string.Empty;
         }

         public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
         {
            throw new NotSupportedException("Not supported!");
         }
    }
}
