using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager
{
	/// <summary>
	/// Returns a highlight rectangle for the selected subtitle if bookmarks are visible, otherwise Empty.
	/// </summary>
	public class SelectedSubtitleToGeometryConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Expects values[0] to be the selected entry and values[1] the bookmark flag; a null
			// or non-entry selection yields no band.
			ITimedSubtitleEntry? selected = values[0] as ITimedSubtitleEntry;

			if (selected == null)
			{
				return Geometry.Empty;
			}

			if (values[1] is not bool showBookmarks || !showBookmarks)
			{
				return Geometry.Empty;
			}

			// Times are used directly as chart X coordinates, so the rect spans the cue in chart
			// time units.
			double duration = selected.EndTime - selected.StartTime;

			// A zero-length or inverted cue would give a rect with no width or a negative width,
			// so nothing is drawn.
			if (duration <= 0)
			{
				return Geometry.Empty;
			}

			// Band in the lower part of the chart for the selected subtitle.
			const double ChartMax = 39320.4;
			// Y starts at 75% of the chart height and covers 22%, leaving the top 3% of the chart
			// clear.
			return new RectangleGeometry(new System.Windows.Rect(selected.StartTime, ChartMax * 0.75, duration, ChartMax * 0.22));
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
