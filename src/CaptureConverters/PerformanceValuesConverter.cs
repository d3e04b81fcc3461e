/*
 * Builds a closed outline of the most recent samples for a performance graph. Each sample maps to
 * an x slot across the width and a y height scaled against a full-scale value. Convert takes its
 * limits from properties, while the static getPoints is also called by
 * PerformanceMonitorValuesConverter with limits computed from bound sizes. When there are fewer
 * samples than slots, they are right-aligned so the newest sample always sits in the last slot.
 */
using TormeraComponents;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace CytaRo.CaptureConverters
{
    public class PerformanceValuesConverter : IValueConverter
    {
        /// <summary>
        /// Full-scale value; samples at or above it plot at y 0, the top edge.
        /// </summary>
        public double MaxValue { get; set; }

        public double MaxX { get; set; }

        public double MaxY { get; set; }

        /// <summary>
        /// Number of x slots across MaxX; only the latest this many samples are drawn.
        /// </summary>
        public int MaxSamplesOnScreen { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            PointCollection points = null;

            ObservableCollection<double> monitorValues = value as ObservableCollection<double>;

            if (monitorValues != null && MaxValue > 0 && MaxSamplesOnScreen > 0 && monitorValues.Count > 0)
            {
                points = getPoints(monitorValues, MaxX, MaxY, MaxValue, MaxSamplesOnScreen);
            }

            return points;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("PerformanceValuesConverter ConvertBack not supported!");
        }

        private Point getPoint(int index, double value)
        {
            return getPoint(index, value, MaxX, MaxY, MaxValue, MaxSamplesOnScreen);
        }

        private static Point getPoint(int index, double value, double maxX, double maxY, double maxValue, int maxSamplesOnScreen)
        {
            // x is index * maxX / slots and y is maxY * (1 - min(1, value / maxValue)), so 0 plots
            // at maxY (the bottom) and larger values are clamped at the top. With maxY 50 and
            // maxValue 100, a value of 25 gives y 37.5. Only the upper side is clamped, so
            // negative values land below maxY.
            return new Point((index * maxX / maxSamplesOnScreen), maxY * (1 - (Math.Min(1, value / maxValue))));
        }

        public static PointCollection getPoints(ObservableCollection<double> monitorValues, double maxX, double maxY, double maxValue, int maxSamplesOnScreen)
        {
            PointCollection points = new PointCollection();
            // With fewer samples than slots, the points are shifted right by the gap; 10 slots and
            // 4 samples give offset 6, so the samples occupy slots 6 to 9.
            int indexOffset = maxSamplesOnScreen > monitorValues.Count ? maxSamplesOnScreen - monitorValues.Count : 0;
            // With more samples than slots, the oldest are skipped; 15 samples and 10 slots start
            // at index 5.
            int startIndex = maxSamplesOnScreen > monitorValues.Count ? 0 : monitorValues.Count - maxSamplesOnScreen;
            int pointCount = Math.Min(maxSamplesOnScreen, monitorValues.Count);

            // Zero-value points at the first and last drawn slot drop the outline to the baseline,
            // so the shape closes along the bottom and can be filled.
            points.Add(getPoint(indexOffset, 0, maxX, maxY, maxValue, maxSamplesOnScreen));

            for (int i = 0; i < pointCount; i++)
            {
                points.Add(getPoint(i + indexOffset, monitorValues[startIndex + i], maxX, maxY, maxValue, maxSamplesOnScreen));
            }

            points.Add(getPoint(pointCount - 1 + indexOffset, 0, maxX, maxY, maxValue, maxSamplesOnScreen));

            return points;
        }
    }
}
