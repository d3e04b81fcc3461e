using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo.MediaManager.Converters
{
    internal class GetColumnsMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Gives 1 when there are fewer than two values or they are not an int and a double.
            if (values.Length >= 2)
                if (values[0] is int columnsCount)
                    if (values[1] is double containerWidth)
                    {
                        const double itemCenterWidth = 300;

                        // prevent ColumnsCount = 0, which freezes the app
                        if (containerWidth < itemCenterWidth)
                            return 1;

                        // in case columnsCount is 1 or 2, there will only be 1 or 2 columns. In all other cases we are trying to spread the 
                        // multiple columns accross the available space, while the left and right column are half of the center column, 
                        // so the layout is always centered in the cover flow. 
                        if (columnsCount >= 0 && columnsCount <= 2)
                            return columnsCount;

                        // Keeps the requested count while each column is wider than 300.
                        if (containerWidth / columnsCount > itemCenterWidth)
                            return columnsCount;

                        // Example: width 1000 and 5 columns gives 3 for the centre. 5/3 is 1,
                        // there are 2 extra, (3-2)/2 is 0, so the result is 3.
                        var columnsCountForCenter = Math.Max(1, (int)containerWidth / (int)itemCenterWidth);
                        if (columnsCount / columnsCountForCenter <= 2)
                        {
                            // only 1 or 2 items on the left and right, draw those next to the center a bit more centered
                            var nrExtraCols = columnsCount - columnsCountForCenter;
                            // With width 1000 and 8 columns, the extra is 5 and (3-5)/2 is -1, so
                            // the result is 4, more than the centre count.
                            var newColsForCenter = (columnsCountForCenter - nrExtraCols) / 2;
                            return columnsCountForCenter - newColsForCenter;
                        }
                        return columnsCountForCenter;
                    }

            return 1;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
