/*
 * Builds a clipping rectangle that highlights the selected time window over a waveform. The window
 * is centered on the current playback position, or on the selection start when there is no
 * position. The result is a frozen RectangleGeometry in pixel units, or Geometry.Empty when inputs
 * are missing or unusable.
 */
using TormeraComponents.FileEditor;
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Globalization;

namespace CytaRo.ParamsEditors.LyricsSync
{
    public class SelectedIntervalClipConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects exactly this order: interval, current position, selection start, selection
            // duration, waveform width, padding. Any type mismatch yields no clip.
            if (values[0] is not TimeInterval interval ||
                values[1] is not double currentPosition ||
                values[2] is not double selectionStart ||
                values[3] is not double selectionDuration ||
                values[4] is not double waveformWidth||
                values[5] is not Thickness padding)
            {
                return Geometry.Empty;
            }

            // Only the area inside the horizontal padding maps to time, so a 420-pixel waveform
            // with 10-pixel padding on each side gives 400.
            double totalWidth = waveformWidth - padding.Left - padding.Right;
            if (totalWidth <= 0)
                return Geometry.Empty;

            // A current position of -1 means no playback position, so the selection start is used
            // instead. A resulting position of exactly 0 draws nothing.
            double sourcePosition = currentPosition == -1 ? selectionStart : currentPosition;
            if (sourcePosition == 0)
                return Geometry.Empty;

            // Positions are turned into fractions of interval.End and the window is shifted left
            // by half its duration, so it is centered on the position. Example: End 100, position
            // 50, duration 20 gives 0.5 − 0.1 = 0.4, then an end fraction of 0.6, so with 400
            // pixels the rectangle starts at x 160 and is 80 wide. Both fractions are clamped to
            // 0–1.
            double startFraction = Math.Min(Math.Max((sourcePosition / interval.End) - selectionDuration / interval.End / 2, 0), 1);
            double endFraction = Math.Min(Math.Max(startFraction + selectionDuration / interval.End, 0), 1);

            var geometry = new RectangleGeometry(new Rect(
                startFraction * totalWidth,
                0,
                (endFraction - startFraction) * totalWidth,
                1000));
            // A frozen geometry cannot be changed and can be shared across threads, which suits a
            // value returned from a converter.
            geometry.Freeze();
            return geometry;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
