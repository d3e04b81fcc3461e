/*
 * Two multi-value converters compute zoom layout numbers for the music universe view. They work
 * from a bounding box size, a universe radius, a box count, and a scale factor parsed from the
 * converter parameter. ZoomSizeConverter returns a size, and ZoomPosConverter returns an offset
 * that combines that same size formula with a smaller centred size. Both return 10 when a value is
 * missing or mistyped, or when the radius is not positive.
 */
using System;
using System.Linq;
using System.Windows.Data;
using TormeraComponents;

namespace CytaRo.MusicUniverse
{
    public class ZoomPosConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Needs at least four values: position, bounding box size, radius and box count, all
            // boxed doubles.
            if (values.Length > 3)
            {
                if (values[0] != null && values[0] is double && values[1] != null && values[1] is double && values[2] != null && values[2] is double && values[3] != null && values[3] is double)
                {
                    double pos = (double)values[0];
                    double boundingBoxSize = (double)values[1];
                    double universeRadius = (double)values[2];
                    double allBoxesCount = (double)values[3];
                    // The parameter must be a string in invariant format, such as "1.5"; it is
                    // parsed on each call, and a null or non-numeric parameter makes double.Parse
                    // throw.
                    double numFactor = double.Parse((string)parameter, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);

                    if (universeRadius > 0)
                    {
                        // Example: box size 1000, count 4, radius 100 and factor 1 give 1000 / 4 /
                        // 1000 * 100 = 25; the result is floored at 2.
                        double centeredTxtSize = Math.Max(boundingBoxSize / allBoxesCount / 1000.0 * universeRadius * numFactor, 2.0);
                        // Divides by the square root of the count when the count is above 1, and
                        // by the count itself below 1, where the root is larger. With count 4 this
                        // gives 1000 / 2 / 1000 * 100 = 50, floored at 1.
                        double glassBlockTextSize = Math.Max(boundingBoxSize / Math.Min(Math.Sqrt(allBoxesCount), allBoxesCount) / 1000.0 * universeRadius * numFactor, 1.0);
                        
                        double posDiff = (glassBlockTextSize - centeredTxtSize) / 2.0;

                        // Continuing the example with pos 8: -8 / 4 * 100 / 1000 = -0.2, minus
                        // posDiff (50 - 25) / 2 = 12.5, gives -12.7.
                        return -pos / allBoxesCount * universeRadius / 1000.0 * numFactor - posDiff;
                    }
                }
            }

            // The fallback is a boxed int, while the computed results are boxed doubles.
            return 10;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    public class ZoomSizeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Length > 2)
            {
                if (values[0] != null && values[0] is double && values[1] != null && values[1] is double && values[2] != null && values[2] is double)
                {
                    double boundingBoxSize = (double)values[0];
                    double universeRadius = (double)values[1];
                    double allBoxesCount = (double)values[2];
                    double numFactor = double.Parse((string)parameter, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);

                    if (universeRadius > 0)
                    {
                        // Same formula as glassBlockTextSize in ZoomPosConverter, so the two
                        // converters must change together to keep size and position consistent.
                        double size = Math.Max(boundingBoxSize / Math.Min(Math.Sqrt(allBoxesCount), allBoxesCount) / 1000.0 * universeRadius * numFactor, 1.0);
                        return size;
                    }
                }
            }

            return 10;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
