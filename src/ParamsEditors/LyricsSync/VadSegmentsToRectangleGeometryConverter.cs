/*
 * Draws voice-activity segments as rectangles in a GeometryGroup, using each segment's start and
 * end directly as x coordinates. The converter parameter "true" merges segments separated by less
 * than half a unit, which MergeGapSeconds names as seconds. With no rectangles the result is
 * Geometry.Empty.
 */
using ImproveFiles.LyricsSync.VAD;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace CytaRo.ParamsEditors.LyricsSync
{
    public class VadSegmentsToRectangleGeometryConverter : IValueConverter
    {
        private const double MergeGapSeconds = 0.5;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not IEnumerable<VadSegment> segments)
            {
                return Geometry.Empty;
            }

            // Only a string that bool.TryParse reads as true turns merging on. A missing,
            // non-string or unparsable parameter leaves it off.
            bool mergeNearby = parameter is string mergeParam &&
                               bool.TryParse(mergeParam, out bool m) ? m : false;

            // Sorting by start is required by the merge pass, which only compares each segment
            // with the end of the run before it.
            var sorted = segments.OrderBy(s => s.Start);
            var group = new GeometryGroup();

            if (!mergeNearby)
            {
                // Without merging, every segment is drawn separately, and AddRectangle still drops
                // zero-width and reversed ones.
                foreach (var seg in sorted)
                    AddRectangle(group, seg.Start, seg.End);

                return group.Children.Count > 0 ? group : Geometry.Empty;
            }

            bool hasCurrent = false;
            double currentStart = 0;
            double currentEnd = 0;

            foreach (var seg in sorted)
            {
                // Empty or reversed segments are skipped before they can start or extend a run.
                if (seg.End <= seg.Start)
                    continue;

                if (!hasCurrent)
                {
                    currentStart = seg.Start;
                    currentEnd = seg.End;
                    hasCurrent = true;
                    continue;
                }

                double gap = seg.Start - currentEnd;

                // Overlapping segments give a negative gap and are merged too. Example: [1,2],
                // [2.3,3], [4,5] gives gaps 0.3 and 1, producing [1,3] and [4,5].
                if (gap < MergeGapSeconds)
                {
                    // A segment nested inside the current run must not shrink it, so the end only
                    // grows.
                    if (seg.End > currentEnd)
                        currentEnd = seg.End;
                }
                else
                {
                    AddRectangle(group, currentStart, currentEnd);
                    currentStart = seg.Start;
                    currentEnd = seg.End;
                }
            }

            // The last open run is never flushed inside the loop, so it is added here.
            if (hasCurrent)
                AddRectangle(group, currentStart, currentEnd);

            return group.Children.Count > 0 ? group : Geometry.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }

        /// <summary>
        /// Skips non-positive widths and gives every rectangle the same fixed vertical position and
        /// height, so only the horizontal extent varies.
        /// </summary>
        private static void AddRectangle(GeometryGroup group, double start, double end)
        {
            var width = end - start;
            if (width <= 0)
                return;

            var rect = new Rect(start, -39320.4, width, 9830.1);
            group.Children.Add(new RectangleGeometry(rect));
        }
    }
}
