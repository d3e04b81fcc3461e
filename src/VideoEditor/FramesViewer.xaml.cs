/*
 * Turns mouse input on a video timeline panel into timeline times and forwards them to the
 * editor's business logic. It also drives wheel zoom, a context menu for cutting out or restoring
 * intervals and ad fragments, and the value converters its bindings use. Every handler reads the
 * view model through BusinessLogic, so BusinessLogic must be set before the panel receives input.
 * A press captures the mouse and the matching release frees it, clearing any separator being
 * dragged. ContextMenu_Opened caches the intervals under the pointer, and the menu's click
 * handlers act on that cache.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using CytaRo.Converters;
using TormeraComponents.FileEditor;
using TormeraComponents.FileEditor.Audio;
using TormeraComponents.FileEditor.Video;
using SolneTor;
using BelsaTra.RSControls.Chart;
using BelsaTra.Utils;

namespace CytaRo.VideoEditor
{
	/// <summary>
	/// Interaction logic for FramesViewer.xaml
	/// </summary>
	public partial class FramesViewer
	{
		/// <summary>
		/// Registered without metadata, so the width reads 0.0 until a value is set.
		/// </summary>
		public static readonly DependencyProperty MainCanvasWidthProperty = DependencyProperty.Register("MainCanvasWidth", typeof(double), typeof(FramesViewer));
		/// <summary>
		/// An attached property, so any element in the view can carry a time value through
		/// GetTimePosition and SetTimePosition.
		/// </summary>
		public static readonly DependencyProperty TimePositionProperty = DependencyProperty.RegisterAttached("TimePosition", typeof(double), typeof(FramesViewer));
		/// <summary>
		/// Static, so it is shared by every FramesViewer instance. It holds the separator Border
		/// whose Tag was set during a press, so the release can reset that Tag.
		/// </summary>
		private static Border movingSeparator;

		public FramesViewer()
		{
			InitializeComponent();
		}

		public VideoEditorBusinessLogic BusinessLogic { get; set; }

		public VideoEditorVm Vm => BusinessLogic?.Vm;

		public double MainCanvasWidth
		{
			get => (double)GetValue(MainCanvasWidthProperty);
			set => SetValue(MainCanvasWidthProperty, value);
		}

		public static double GetTimePosition(DependencyObject obj)
		{
			return (double)obj.GetValue(TimePositionProperty);
		}

		public static void SetTimePosition(DependencyObject obj, double value)
		{
			obj.SetValue(TimePositionProperty, value);
		}

		/// <summary>
		/// Pushes the new panel width and the thumbnail row height into the view model, which its
		/// pixel-to-time mapping and thumbnail sizing rely on.
		/// </summary>
		private void MainPanel_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			Vm.Timeline.TotalWidthInPixels = e.NewSize.Width;
			Vm.ThumbnailHeightInPixels = ThumbnailsWithVideoIntervals.ActualHeight;
		}

		private void MainPanel_MouseWheel(object sender, MouseWheelEventArgs e)
		{
			// Each wheel notch changes the zoom by a fixed step around the time under the pointer.
			// For example, a positive Delta at zoom 1.0 requests 1.05, and a negative one requests
			// 0.95.
			Vm.Timeline.Zoom(GetTimePosition(e), Vm.Timeline.ZoomValue + (e.Delta > 0 ? 0.05 : -0.05));
		}

		private void MainPanel_MouseMove(object sender, MouseEventArgs e)
		{
			BusinessLogic.MouseMove(GetTimePosition(e));
		}

		private void MainPanel_MouseLeave(object sender, MouseEventArgs e)
		{
			// Sends -1 only when the helper reports the pointer has truly left the panel. -1 lies
			// outside the timeline, so GetTempBorderBackgroundConverter paints the hover border
			// transparent.
			if (!GUIUtils.IsMouseReallyOver(sender as FrameworkElement))
				BusinessLogic.MouseMove(-1);
		}

		private void MainPanel_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Presses of any button other than left or middle are ignored, and MainPanel_MouseUp
			// applies the same filter, so presses and releases stay paired.
			if (e.ChangedButton != MouseButton.Left && e.ChangedButton != MouseButton.Middle)
				return;

			var time = GetTimePosition(e);

			// A middle press always starts dragging. A left press on a separator starts moving an
			// interval, but only when cropping is not in progress.
			if (e.MiddleButton == MouseButtonState.Pressed)
				Vm.MouseMode = MouseModes.Dragging;
			else if (!Vm.Cropper.IsCropping)
			{
				var thing = sender as Border;
				if (thing?.Name == "Separator" && thing.DataContext is double)
				{
					Vm.MouseMode = MouseModes.MovingInterval;
					var pos = (double)thing.DataContext;
					// The separator's own position replaces the pointer time, so the move starts
					// exactly on the boundary. Marking the event handled stops it from reaching
					// later handlers on its route.
					time = pos;
					thing.Tag = "MoveInterval";
					movingSeparator = thing;
					e.Handled = true;
				}
			}

			BusinessLogic.MouseDown(time);
			// Capturing the mouse keeps move and release events flowing to the panel even if the
			// pointer leaves it mid-drag.
			MainPanel.CaptureMouse();
		}

		private void MainPanel_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (e.ChangedButton != MouseButton.Left && e.ChangedButton != MouseButton.Middle)
				return;
			BusinessLogic.MouseUp(GetTimePosition(e));
			MainPanel.ReleaseMouseCapture();
			if (movingSeparator != null)
				movingSeparator.Tag = null;
			movingSeparator = null;
		}

		private double GetTimePosition(MouseEventArgs e)
		{
			// Maps the pointer's X within MainPanel to a time within the currently shown interval,
			// using the panel's actual width as the pixel range.
			return TimeToPixelHelper.PixelToTime(e.GetPosition(MainPanel).X, Vm.Timeline.CurrentInterval, MainPanel.ActualWidth);
		}

		private double GetTimeLength(DragDeltaEventArgs e)
		{
			// Converts a horizontal drag distance in pixels into a time length on the same scale
			// that GetTimePosition uses.
			return TimeToPixelHelper.PixelToTimeLength(e.HorizontalChange, Vm.Timeline.CurrentInterval, MainPanel.ActualWidth);
		}

		private void Separator_MouseDown(object sender, MouseButtonEventArgs e)
		{
			MainPanel_MouseDown(sender, e);
		}

		/// <summary>
		/// Set by ContextMenu_Opened and read by the menu's click handlers. Either field can be
		/// null when nothing lies under the pointer.
		/// </summary>
		private TimeInterval currentInterval;
		private TimeInterval currentAdInterval;

		private void ContextMenu_Opened(object sender, RoutedEventArgs e)
		{
			var mousePosition = Mouse.GetPosition(MainPanel);
			var time = TimeToPixelHelper.PixelToTime(mousePosition.X, Vm.Timeline.CurrentInterval, MainPanel.ActualWidth);

			// The first interval containing the time is taken. Assigning the local and the field
			// in one step keeps the visibility checks and later clicks on the same interval.
			var interval = currentInterval = Vm.Timeline.AllIntervals.FirstOrDefault(i => i.Contains(time));
			var adInterval = currentAdInterval = Vm.VideoIntervals.FirstOrDefault(i => i.Contains(time));

			// Example: if every interval is still included, the cut-out header stays hidden. Once
			// any interval is excluded, right-clicking an interval shows the header.
			CutoutHeader.Visibility = interval == null || (interval.IsIncluded && !Vm.Timeline.AllIntervals.Any(i => !i.IsIncluded)) ? Visibility.Collapsed : Visibility.Visible;
			CutoutPartItem.Visibility = CutoutHeader.Visibility == Visibility.Visible && interval.IsIncluded && Vm.IsCutAllowed ? Visibility.Visible : Visibility.Collapsed;
			DiscardPartItem.Visibility = interval != null && !interval.IsIncluded ? Visibility.Visible : Visibility.Collapsed;
			AdHeader.Header = adInterval?.Title;
			AdHeader.Visibility = adInterval != null ? Visibility.Visible : Visibility.Collapsed;
			CutoutAdItem.Visibility = adInterval != null && Vm.IsCutAllowed ? Visibility.Visible : Visibility.Collapsed;
			DiscardAd.Visibility = adInterval != null ? Visibility.Visible : Visibility.Collapsed;
			ContextMenu_Separator.Visibility = CutoutHeader.Visibility == Visibility.Visible && AdHeader.Visibility == Visibility.Visible ? Visibility.Visible : Visibility.Collapsed;

			// When neither section applies, the menu is closed straight away instead of opening
			// empty.
			if (CutoutHeader.Visibility == Visibility.Collapsed && AdHeader.Visibility == Visibility.Collapsed)
				MainPanel_ContextMenu.IsOpen = false;
		}

		/// <summary>
		/// Restores the cached interval and replaces AllIntervals with the merged list. Nothing
		/// happens if no interval was under the pointer.
		/// </summary>
		private void DiscardPartItem_Click(object sender, RoutedEventArgs e)
		{
			if (currentInterval != null)
			{
				currentInterval.IsIncluded = true;
				Vm.Timeline.AllIntervals = TimeInterval.MergeIntervals(Vm.Timeline.AllIntervals);
			}
		}

		/// <summary>
		/// Marks the cached interval as excluded, then replaces AllIntervals with the merged list.
		/// </summary>
		private void CutoutPartItem_Click(object sender, RoutedEventArgs e)
		{
			if (currentInterval != null)
			{
				currentInterval.IsIncluded = false;
				Vm.Timeline.AllIntervals = TimeInterval.MergeIntervals(Vm.Timeline.AllIntervals);
			}
		}

		#region Cutout Ad

		/// <summary>
		/// Marks the ad as excluded and puts it into the timeline through NewInterval before
		/// handing it to DiscardAd, so the ad's span becomes a cut-out part of the timeline.
		/// </summary>
		private void CutoutAdItem_Click(object sender, RoutedEventArgs e)
		{
			var interval = currentAdInterval;
			if (interval == null)
				return;

			interval.IsIncluded = false;
			Vm.Timeline.AllIntervals = TimeInterval.NewInterval(interval, Vm.Timeline.AllIntervals);
			BusinessLogic.DiscardAd(interval);
		}

		private void DiscardAd_Click(object sender, RoutedEventArgs e)
		{
			// Hands the cached ad to DiscardAd without changing the timeline's intervals.
			BusinessLogic.DiscardAd(currentAdInterval);
		}

		#endregion

		private DependencyObject Chart_NewContainerForItem()
		{
			return new Signal();
		}

		/// <summary>
		/// A signal chart element for an audio item. While no samples are loaded, it reports bounds
		/// from the item's time offset and length and draws a placeholder text.
		/// </summary>
		private class AudioItem_Container : Signal
		{
			public AudioItem AudioItem => DataContext as AudioItem;

			public override Rect Bounds
			{
				get
				{
					// With no samples, the base bounds would have no data, so the rectangle spans
					// the item's offset and length horizontally and the zoom level's height
					// vertically.
					if (Values.Length > 0)
						return base.Bounds;
					else
						return new Rect(AudioItem.TimeOffset, zoomLevel.Y1, AudioItem.TimeLength, zoomLevel.Height);
				}
			}

			protected override void OnRender(DrawingContext drawingContext)
			{
				if (Values.Length <= 0)
				{
					// Builds the typeface from the inherited TextBlock font properties, so the
					// placeholder matches the surrounding text style.
					var font = new Typeface(TextBlock.GetFontFamily(this), TextBlock.GetFontStyle(this), TextBlock.GetFontWeight(this), TextBlock.GetFontStretch(this));
					drawingContext.DrawText(new FormattedText(
						"Loading (animation)", Thread.CurrentThread.CurrentUICulture, FlowDirection, font, TextBlock.GetFontSize(this),
						TextBlock.GetForeground(this)), default);
				}
				else
				{
					base.OnRender(drawingContext);
				}
			}
		}

		private void ItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			GUIUtils.FindAncestor<VideoEditorUserControl>(sender as ItemsControl);
		}

		private void ThumbnailControl_Loaded(object sender, RoutedEventArgs e)
		{
			(sender as ThumbnailControl).FramesManager = BusinessLogic.FramesManager;
		}
	}

	public class IsElementVisibleOnMainCanvasConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// True only for exactly two inputs, a time and an interval, where the interval has
			// positive length and contains the time. Any other input gives false.
			if (values.Length == 2 && values[0] is double time && values[1] is TimeInterval ci)
				return ci.Length > 0 && ci.Contains(time);
			return false;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class GetTempBorderBackgroundConverter : DependencyObject, IMultiValueConverter
	{
		public static readonly DependencyProperty ChangePositionBrushProperty = DependencyProperty.Register("ChangePositionBrush", typeof(Brush), typeof(GetTempBorderBackgroundConverter));
		public static readonly DependencyProperty GreenBrushProperty = DependencyProperty.Register("GreenBrush", typeof(Brush), typeof(GetTempBorderBackgroundConverter));
		public static readonly DependencyProperty RedBrushProperty = DependencyProperty.Register("RedBrush", typeof(Brush), typeof(GetTempBorderBackgroundConverter));

		public Brush ChangePositionBrush
		{
			get => (Brush)GetValue(ChangePositionBrushProperty);
			set => SetValue(ChangePositionBrushProperty, value);
		}

		public Brush GreenBrush
		{
			get => (Brush)GetValue(GreenBrushProperty);
			set => SetValue(GreenBrushProperty, value);
		}

		public Brush RedBrush
		{
			get => (Brush)GetValue(RedBrushProperty);
			set => SetValue(RedBrushProperty, value);
		}

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Out-of-range times give a transparent border. Position mode gives
			// ChangePositionBrush. In cut-out mode, a time inside exactly one interval gives green
			// when that interval is excluded and red when it is included. Zero or several matches
			// give transparent.
			if (values.Length > 1 && values[0] is double time && values[1] is VideoEditorVm vm)
				if (time < 0 || time > vm.Timeline.TotalTime)
					return Brushes.Transparent;
				else if (vm.MouseMode == MouseModes.Position)
					return ChangePositionBrush;
				else if (vm.MouseMode == MouseModes.CutoutInterval)
				{
					var intervals = vm.Timeline.AllIntervals.Where(i => i.Contains(time)).ToList();
					if (intervals.Count == 1)
						if (!intervals[0].IsIncluded)
							return GreenBrush;
						else
							return RedBrush;
				}

			return Brushes.Transparent;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class TimeToXYConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The time becomes the X coordinate with Y at 0. A non-double input gives the origin.
			if (value is double time)
				return new Point(time, 0);
			return new Point();
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class IsKeyFrameConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Equal within 1e-6. For example, 2.0000004 matches a key frame at 2.0, while 2.00001
			// does not.
			if (values.Length > 1 && values[0] is double time && values[1] is IEnumerable<double> floats)
				return floats.Any(f => Math.Abs(f - time) < 1e-6);
			return false;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class IsFrameIncludedConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// A frame counts as included only when an included interval contains its time under
			// ContainsExclusively.
			if (values.Length > 1 && values[0] is double time && values[1] is IEnumerable<TimeInterval> ints)
				return ints.Any(i => i.IsIncluded && i.ContainsExclusively(time));
			return false;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class PositionsToFrameIntervalsConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// Each position p becomes the frame span [p, p + frameLength], included as in
			// IsFrameIncludedConverter. For example, positions 0 and 0.04 with length 0.04 give
			// [0, 0.04] and [0.04, 0.08].
			if (values.Length > 1 && values[0] is IEnumerable<double> times && values[1] is IEnumerable<TimeInterval> allIntervals && values[2] is double frameLength)
				return times.Select(p => new TimeInterval(p, p + frameLength) { IsIncluded = allIntervals.Any(i => i.IsIncluded && i.ContainsExclusively(p)) }).ToList();
			return new List<TimeInterval>();
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class GetIntervalBrushConverter : DependencyObject, IValueConverter
	{
		public static readonly DependencyProperty OtherBrushProperty = DependencyProperty.Register("OtherBrush", typeof(Brush), typeof(GetIntervalBrushConverter));
		public static readonly DependencyProperty AdBrushProperty = DependencyProperty.Register("AdBrush", typeof(Brush), typeof(GetIntervalBrushConverter));

		public Brush OtherBrush
		{
			get => (Brush)GetValue(OtherBrushProperty);
			set => SetValue(OtherBrushProperty, value);
		}

		public Brush AdBrush
		{
			get => (Brush)GetValue(AdBrushProperty);
			set => SetValue(AdBrushProperty, value);
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only EFragmentType.Ad gets AdBrush. Any other value, including null, gets
			// OtherBrush.
			if (value is EFragmentType ft && ft == EFragmentType.Ad)
				return AdBrush;
			return OtherBrush;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}

	public class GetZoomLevelConverter : Converters.OneWayConverter<TimeInterval>
	{
		protected override object Convert(TimeInterval timeInterval, object a)
		{
			// The interval's start and end become the horizontal range, while the vertical bounds
			// stay fixed whatever the interval is.
			return new ZoomLevel(timeInterval.Start, timeInterval.End, -39321.6, (double)0x7fff * 1.2);
		}
	}
}
