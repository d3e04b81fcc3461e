/*
 * Returns the pixel width of one coloured segment in a progress bar. The parameter string selects
 * which count from FulfillmentFilesInfo is used, and that count is taken as a share of the files
 * total times the available width.
 */
using TormeraComponents;
using System;
using System.Windows.Data;

namespace CytaRo
{
    public class MultiColoredProgressBarWidthConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Length == 2) 
            {
                var filesInfo = values[0] as FulfillmentFilesInfo;
                // values[1] must be a boxed double. This cast runs before any of the checks below.
                double actualWidth = (double)values[1];
                string widthType = parameter as string;
                // A zero total or a zero width returns 0 rather than dividing. An unknown
                // parameter string also falls through to 0.
                if (filesInfo != null && filesInfo.FilesToBeFulfilledInJobPlusLocallyAvailableCount > 0 && actualWidth > 0 && !string.IsNullOrEmpty(widthType))
                {
                    if (widthType == "locallyAvailableCount")
                    {
                        // Example: 10 locally available files out of a total of 40, at a width of
                        // 200, give 10 * 200 / 40 = 50.
                        return filesInfo.LocallyAvailableCount * actualWidth / filesInfo.FilesToBeFulfilledInJobPlusLocallyAvailableCount;
                    }
                    else if (widthType == "fulfilledInJobCount")
                    {
                        return filesInfo.FulfilledInJobCount * actualWidth / filesInfo.FilesToBeFulfilledInJobPlusLocallyAvailableCount;
                    }
                    else if (widthType == "currentlyRecordingCount")
                    {
                        return filesInfo.CurrentlyRecordingInJobCount * actualWidth / filesInfo.FilesToBeFulfilledInJobPlusLocallyAvailableCount;
                    }
                    else if (widthType == "wontLoadCount")
                    {
                        return filesInfo.WontLoadBecauseExhaustedCount * actualWidth / filesInfo.FilesToBeFulfilledInJobPlusLocallyAvailableCount;
                    }
                }
            }
            return 0d;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("WishlistSourceConverter ConvertBack Not supported!");
        }
    }
}//NS
