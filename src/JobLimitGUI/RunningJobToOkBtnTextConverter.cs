/*
 * Chooses the text of a confirm button from a bool running flag. True shows String_AbortCurrentJob
 * and false shows String_Ok; both are set from outside. A null or non-bool value gives an empty
 * string.
 */
using System;
using System.Windows.Data;

namespace CytaRo.JobLimitGUI
{
    public class RunningJobToOkBtnTextConverter : IValueConverter
    {
         /// <summary>
         /// When a property is left unset it is null, so a matching bool value then yields null
         /// rather than an empty string.
         /// </summary>
         public String String_AbortCurrentJob { get; set; }

         public String String_Ok { get; set; }


        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var nvalue = string.Empty;

            if (value != null && value is bool)
            {
                var isrunning = (bool)value;
                if (isrunning)
                    nvalue = String_AbortCurrentJob;
                else
                    nvalue = String_Ok; 
            }

            return nvalue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("RunningJobToOkBtnTextConverter ConvertBack not supported!");
        }
    }

    
}
