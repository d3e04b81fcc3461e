using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager
{
	/// <summary>
	/// Converts subtitle items to a geometry used for the waveform overlay
	/// (<c>parameter is null</c>), for the thin band (<c>parameter = "band"</c>)
	/// and for the subtitle edge indicators (<c>parameter = "edges"</c>).
	///
	/// Adjacent subs whose gap would be narrower than
	/// <see cref="MergeThresholdPx"/> are coalesced into a single rect so
	/// the geometry stays small even for files with thousands of cues.
	/// </summary>
	public class SubtitleItemsToRectangleGeometryConverter : IMultiValueConverter
	{
		/// <summary>
		/// Shared vertical scale of the chart; every Y position and height below is a fraction of
		/// it.
		/// </summary>
		private const double ChartMax = 39320.4;

		/// <summary>
		/// Two consecutive cues whose gap is narrower than this many pixels are coalesced.
		/// </summary>
		private const double MergeThresholdPx = 4.0;

		/// <summary>
		/// Edge-band width in pixels (when parameter = "edges"). A cue longer
		/// than 2 × EdgeWidthPx renders as two corner indicators (start and end)
		/// rather than one full-width bar. Short cues (≤ 2 × EdgeWidthPx) still
		/// render one solid bar so they remain visible as a unit.
		/// </summary>
		private const double EdgeWidthPx = 2.0;

		/// <summary>
		/// Typical subtitle duration, used to decide whether the chart is zoomed in
		/// and to size the label band.
		/// </summary>
		public const double TypicalSubtitleDuration = 2.5;

		/// <summary>
		/// Minimum height (in px) for the bottom label band, so it doesn't
		/// shrink to a few-pixel sliver.
		/// </summary>
		private const double LabelBandMinPx = 32.0;

		/// <summary>
		/// Cap on the bottom label band height as a fraction of the
		/// chart height, so it doesn't dominate very tall charts.
		/// </summary>
		private const double LabelBandMaxFraction = 0.4;

		/// <summary>
		/// Method used to convert SubtitlesViewModel.SubtitleItems into a collection
		/// of rectangles that fill-in the parts where at least one subtitle is active
		/// at that point of time in EditableMultitrackAudioView.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Three modes are selected via <paramref name="parameter"/>:
		/// </para>
		/// <list type="bullet">
		///   <item>
		///     <description><c>null</c> — one rect per range in the label band
		///     near the bottom of the chart.</description>
		///   </item>
		///   <item>
		///     <description><c>"band"</c> — one thin rounded rect per range at the
		///     bottom of the chart.</description>
		///   </item>
		///   <item>
		///     <description><c>"edges"</c> — wider ranges render as two corner
		///     chips at the start and end positions; short ranges still render
		///     one solid bar.</description>
		///   </item>
		/// </list>
		/// </remarks>
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values[0] is not IEnumerable<SubtitleItemVm> subtitleItems)
			{
				return Geometry.Empty;
			}

			if (values[1] is not double chartWidth || chartWidth <= 0)
			{
				return Geometry.Empty;
			}

			if (values[2] is not double totalDuration || totalDuration <= 0)
			{
				return Geometry.Empty;
			}

			// The fourth input is optional; zero means no pixel height is known, so the minimum
			// label band height is not applied.
			double widthInSeconds = (values.Length > 3 && values[3] is double ws) ? ws : 0.0;

			bool bandMode = parameter is string s && s == "band";
			bool edgesMode = parameter is string s2 && s2 == "edges";

			// Despite the name, this is 2.5% of the total duration, e.g. 2.5 for a total of 100.
			double typicalCueSeconds = TypicalSubtitleDuration * totalDuration / 100.0;
			// When the rendered width is no more than that span, the chart counts as zoomed in.
			bool multiColumnActive = chartWidth <= typicalCueSeconds;

			// No merging while zoomed in
			double mergeThreshold = multiColumnActive ? 0.0 : MergeThresholdPx * chartWidth / totalDuration;

			// Converts 2 px into chart units; e.g. width 1000 over 500 s gives 4.
			double edgeWidthSeconds = EdgeWidthPx * chartWidth / totalDuration;

			// Label band height as a fraction of the chart height (bottom band).
			double labelBandFraction = Math.Clamp(typicalCueSeconds / chartWidth * 0.22, 0.08, 0.22);
			if (multiColumnActive && widthInSeconds > 0)
			{
				// Raises the band to at least 32 px of the given height, but never beyond 40% of
				// the chart.
				labelBandFraction = Math.Max(labelBandFraction, Math.Min(LabelBandMinPx / widthInSeconds, LabelBandMaxFraction));
			}

			// First pass: collect (start, end) ranges, coalescing adjacent ones.
			var ranges = new List<(double start, double end)>();
			// Sorting by start is required, since merging only compares each cue with the last
			// range.
			foreach (var item in subtitleItems.OrderBy(i => i.StartTime))
			{
				double start = item.StartTime;
				double end = item.EndTime;

				// Zero-length and inverted cues are dropped before merging, so they never extend a
				// range.
				if (end <= start)
				{
					continue;
				}

				// With a zero threshold only overlapping cues merge (a negative gap); touching
				// cues stay separate.
				if (ranges.Count > 0 && start - ranges[^1].end < mergeThreshold)
				{
					// Max keeps the longer end when a later cue lies fully inside the current
					// range.
					ranges[^1] = (ranges[^1].start, Math.Max(ranges[^1].end, end));
				}
				else
				{
					ranges.Add((start, end));
				}
			}

			var geometry = new GeometryGroup();

			foreach ((double start, double end) in ranges)
			{
				double width = end - start;

				// Band mode wins when both flags are set, although one string parameter can set
				// only one of them.
				switch ((bandMode, edgesMode))
				{
					case (true, _):
						// Thin strip in the bottom 3% of the chart, with rounded corners.
						geometry.Children.Add(new RectangleGeometry(
							new Rect(start, ChartMax * 0.97, width, ChartMax * 0.03), 0.03, 300.0));
						break;
					case (_, true):
						// Edge markers start at the top of the label band and reach to the bottom
						// of the chart, 3% lower than the label band.
						double edgeY = ChartMax * (0.97 - labelBandFraction);
						double edgeBarHeight = ChartMax * (labelBandFraction + 0.03);
						// Short range → one solid bar.
						if (width <= 2.0 * edgeWidthSeconds)
						{
							geometry.Children.Add(new RectangleGeometry(
								new Rect(start, edgeY, width, edgeBarHeight)));
						}
						else
						{
							// One chip each at the range's start and end
							geometry.Children.Add(new RectangleGeometry(
								new Rect(start, edgeY, edgeWidthSeconds, edgeBarHeight)));
							// The end chip sits fully inside the range, ending exactly at the
							// range end.
							geometry.Children.Add(new RectangleGeometry(
								new Rect(end - edgeWidthSeconds, edgeY, edgeWidthSeconds, edgeBarHeight)));
						}

						break;
					default:
						// Default mode fills the label band, which ends 3% above the bottom of the
						// chart.
						geometry.Children.Add(new RectangleGeometry(
							new Rect(start, ChartMax * (0.97 - labelBandFraction), width, ChartMax * labelBandFraction)));
						break;
				}
			}

			// An empty group is replaced by Geometry.Empty, so bindings see one empty value.
			return geometry.Children.Count > 0 ? geometry : Geometry.Empty;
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
