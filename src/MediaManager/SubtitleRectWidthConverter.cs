using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CytaRo.ParamsEditors.LyricsSync;
using ManagedInterfaces.EditableItems;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager
{
	/// <summary>
	/// Computes the width of a subtitle's chart rect, clipping the item against the
	/// rendered chart's time range so labels and rect track what's actually visible.
	/// Items extending past either chart boundary (when zoomed) are clipped—the
	/// rect is exactly the visible portion of the item's time range.
	///
	/// Inputs: [0] item.StartTime, [1] item.EndTime, [2] MediaUIComponent.IntervalStart (double),
	/// [3] MediaUIComponent.IntervalLength (double), [4] MediaUIComponent.ActuallyRenderedChartWidth (double).
	/// </summary>
	public class SubtitleRectWidthConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values[0] is not double itemStart) return 0.0;
			if (values[1] is not double itemEnd) return 0.0;
			if (values[2] is not double intervalStart) return 0.0;
			if (values[3] is not double intervalLength || intervalLength <= 0) return 0.0;
			if (values[4] is not double chartWidth || chartWidth <= 0) return 0.0;
			// Same mapping as the label position converter; the two must agree so labels stay
			// inside rects.
			double TimeToPixel(double time) => (time - intervalStart) * chartWidth / intervalLength;
			var clampedStart = Math.Max(0, TimeToPixel(itemStart));
			var clampedEnd = Math.Min(chartWidth, TimeToPixel(itemEnd));
			// Items wholly outside the visible interval get zero width, not a negative one.
			return Math.Max(0, clampedEnd - clampedStart);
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
