/*
 * Turns a slider tick position into display text using three format strings set on the converter:
 * tick 0 gives the "nothing" text, 10 and above the open-ended text with the tick as {0}, and any
 * other value the normal text.
 */
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.FilterConverters
{
    public class FilterTickToTextConverter : IValueConverter
    {

        public string TextFormatter_Nothing { get; set; }

        public string TextFormatter_UnlimitedEnd { get; set; }

        public string TextFormatter_Normal { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int tickPos = value.ObjectToInt();

            if (tickPos == 0)
            {
                return TextFormatter_Nothing;
            }
            else if (tickPos >= 10)
            {
                return String.Format(TextFormatter_UnlimitedEnd, tickPos);
            }
            else
            {
                // {1} is three times the tick, so tick 4 fills {0} with 4 and {1} with 12;
                // negative ticks also land in this branch.
                return String.Format(TextFormatter_Normal, tickPos, 3 * tickPos);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("ConvertBack Not supported!");
        }
    }
}
