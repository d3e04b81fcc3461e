using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ManagedInterfaces.EditableItems;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager
{
	/// <summary>
	/// Computes the Canvas.Left of the per-item label TextBlock. The label is centered
	/// within the *visible* part of the subtitle rect (the rect clipped against the
	/// chart boundaries); when the text is wider than that part, it starts at the
	/// visible left edge.
	///
	/// Inputs: [0] item.StartTime, [1] item.EndTime, [2] IntervalStart, [3] IntervalLength,
	/// [4] ActuallyRenderedChartWidth, [5] text width.
	/// </summary>
	public class SubtitleRectLeftConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Any missing or non-double input puts the label at the left edge.
			if (values[0] is not double itemStart) return 0.0;
			if (values[1] is not double itemEnd) return 0.0;
			if (values[2] is not double intervalStart) return 0.0;
			if (values[3] is not double intervalLength || intervalLength <= 0) return 0.0;
			if (values[4] is not double chartWidth || chartWidth <= 0) return 0.0;
			double textWidth = values[5] is double w ? w : 0.0;
			// Maps a time to a pixel; e.g. interval 10 to 20 s on 500 px puts 15 s at 250.
			double ToPixel(double time) => (time - intervalStart) * chartWidth / intervalLength;

			double unclampedStart = ToPixel(itemStart);
			// Clipping to the chart keeps labels of partly visible items on screen.
			double clampedStart = Math.Max(0, unclampedStart);
			double clampedEnd = Math.Min(chartWidth, ToPixel(itemEnd));
			// Zero for items wholly outside the interval, so the label sits at a boundary.
			double rectWidth = Math.Max(0, clampedEnd - clampedStart);

			// Text narrower than the visible rect: center it; otherwise start at the visible left edge.
			return clampedStart + Math.Max(0, (rectWidth - textWidth) / 2);
		}

		/// <summary>
		/// Method not implemented as it's not supposed to be used.
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	/// <summary>
	/// Shows the per-item label only when the item overlaps the visible interval and
	/// the chart is zoomed in far enough that a typical subtitle gets at least
	/// <see cref="MinVisibleLabelWidth"/> pixels; below this, the labels just overlap
	/// and read as noise.
	///
	/// Inputs: [0] item.StartTime, [1] item.EndTime, [2] IntervalStart, [3] IntervalLength, [4] chart width.
	/// </summary>
	public class SubtitleLabelVisibilityConverter : IMultiValueConverter
	{
		/// <summary>Minimum pixel width of a typical subtitle below which the labels hide themselves.</summary>
		public const double MinVisibleLabelWidth = 100.0;

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Invalid or missing inputs hide the label instead of throwing.
			if (values[0] is not double itemStart || values[1] is not double itemEnd || values[2] is not double intervalStart ||
				values[3] is not double intervalLength || intervalLength <= 0 || values[4] is not double chartWidth || chartWidth <= 0)
			{
				return false;
			}

			// Both ends are exclusive: an item ending exactly at the interval start is hidden.
			if (itemEnd <= intervalStart || itemStart >= intervalStart + intervalLength)
			{
				return false;
			}

			// E.g. width 1000 px allows intervals up to 25 s, so a 2.5 s cue gets at least 100 px.
			double maxIntervalLength = SubtitleItemsToRectangleGeometryConverter.TypicalSubtitleDuration * chartWidth / MinVisibleLabelWidth;
			return intervalLength <= maxIntervalLength;
		}

		/// <summary>
		/// Method not implemented as it's not supposed to be used.
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

}
