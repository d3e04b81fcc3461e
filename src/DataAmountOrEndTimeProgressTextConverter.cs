/*
 * Combines four bound values into a progress line, choosing among four format properties by job
 * type and by whether the job is still running. FulfillWishlist jobs show both counts divided by
 * 1024. FulfillWishesOnce jobs show the raw counts.
 */
using TormeraComponents;
using System;
using System.Windows.Data;

namespace CytaRo
{
    public class DataAmountOrEndTimeProgressTextConverter : IMultiValueConverter
    {
        public string DataAmount_Fulfilling { get; set; }
        public string DataAmount_Finished { get; set; }
        public string EndTime_Fulfilling { get; set; }
        public string EndTime_Finished { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The expected order is job type, fulfilled count, fulfiller count, running flag. A
            // wrong count or wrong types give an empty string.
            if (values.Length == 4 && values[0] is TormeraComponents.FulfillingJobType fulfillingJobType 
                && values[1] is int fulfilledCount && values[2] is int fulfillerCount && values[3] is bool isFulfilling)
            {
                switch(fulfillingJobType)
                {
                    case FulfillingJobType.FulfillWishlist:
                        // Example: with fulfillerCount 3072 and fulfilledCount 1536, the
                        // placeholders get "3.00" and "1.50" under a culture with two decimal
                        // digits. ToString("F") uses the thread's current culture, not the culture
                        // argument.
                        if (isFulfilling)
                            return string.Format(DataAmount_Fulfilling, (fulfillerCount / 1024.0).ToString("F"), (fulfilledCount / 1024.0).ToString("F"));
                        else
                            return string.Format(DataAmount_Finished, (fulfilledCount / 1024.0).ToString("F"));

                    case FulfillingJobType.FulfillWishesOnce:
                        if (isFulfilling)
                            return string.Format(EndTime_Fulfilling, fulfillerCount, fulfilledCount);
                        else
                            return string.Format(EndTime_Finished, fulfilledCount);
                }
            }
            // This is also reached for any job type other than the two handled cases.
            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException("DataAmountOrEndTimeProgressTextConverter ConvertBack Not supported!");
        }
    }
}
