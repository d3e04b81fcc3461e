/*
 * Lets the user pick a fixed-length audio sample by clicking on a chart, and reports the chosen
 * window through a command. A mouse press stores the clicked X in TempPosition, and releasing
 * commits it to CurrentPosition; TempPosition uses -1 for nothing pending. CurrentPosition is
 * coerced so the whole sample fits inside AudioItem's time interval. Changes to the position, the
 * sample length or the command itself re-run SelectInterval, which executes SelectIntervalCommand
 * with a TimeInterval centered on the position. AllowedSampleLengths keeps CurrentSampleLength one
 * of its entries.
 */
using TormeraBase.FFMpeg;
using TormeraComponents.FileEditor;
using TormeraComponents.FileEditor.Audio;
using BelsaTra.RSControls.Chart;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;

namespace CytaRo.ParamsEditors
{
	public partial class AudioSampleSelector : HeaderedContentControl
	{
		// Fields -------------------------------------------------------------------------------------

		public static readonly DependencyProperty AudioItemProperty = DependencyProperty.Register(
			"AudioItem", typeof(AudioItem), typeof(AudioSampleSelector), new PropertyMetadata(
				((d, _) => {
					(d as AudioSampleSelector)?.OnAudioItemChanged();
			})));

		/// <summary>
		/// The value is coerced through CoercePosition, and the change callback fires only when the
		/// coerced value differs from the old one.
		/// </summary>
		public static readonly DependencyProperty CurrentPositionProperty = DependencyProperty.Register(
			"CurrentPosition", typeof(double), typeof(AudioSampleSelector), new PropertyMetadata(
				0d, (d, _) => {
					(d as AudioSampleSelector)?.OnCurrentPositionChanged();
			}, CoercePosition));

		/// <summary>
		/// A value of -1 marks no pending press, and coercion keeps -1 as it is.
		/// </summary>
		public static readonly DependencyProperty TempPositionProperty = DependencyProperty.Register(
			"TempPosition", typeof(double), typeof(AudioSampleSelector), new PropertyMetadata(
				-1d, null, CoercePosition));

		public static readonly DependencyProperty AllowedSampleLengthsProperty = DependencyProperty.Register(
			"AllowedSampleLengths", typeof(double[]), typeof(AudioSampleSelector), new PropertyMetadata(new double[] { 3d, 5d, 10d },
				(d, _) => {
					(d as AudioSampleSelector)?.OnAllowedSampleLengthsChanged();
				}));

		/// <summary>
		/// No default is given, so the length starts at 0 until the constructor picks an allowed
		/// length.
		/// </summary>
		public static readonly DependencyProperty CurrentSampleLengthProperty = DependencyProperty.Register(
			"CurrentSampleLength", typeof(double), typeof(AudioSampleSelector), new PropertyMetadata(
				((d, _) => {
					(d as AudioSampleSelector)?.OnCurrentSampleLengthChanged();
				})));

		/// <summary>
		/// Assigning a new command immediately runs SelectInterval, so a bound command receives the
		/// current interval right away.
		/// </summary>
		public static readonly DependencyProperty SelectIntervalCommandProperty = DependencyProperty.Register(
			"SelectIntervalCommand", typeof(ICommand), typeof(AudioSampleSelector), new PropertyMetadata(
				((d, _) => {
					(d as AudioSampleSelector)?.SelectInterval();
				}
			)));

		// Constructors, Destructor -------------------------------------------------------------------

		public AudioSampleSelector()
		{
			InitializeComponent();
			// Default property values raise no change callbacks, so this call moves
			// CurrentSampleLength from 0 to the first allowed length, which is 3 with the
			// defaults.
			OnAllowedSampleLengthsChanged();
		}

		// Properties ---------------------------------------------------------------------------------
		#region Public properties

		public AudioItem AudioItem {
			get { return (AudioItem)GetValue(AudioItemProperty); }
			set { SetValue(AudioItemProperty, value); }
		}

		private void OnAudioItemChanged()
		{
			// A new item changes the interval length, so the position is re-coerced against it.
			CoerceValue(CurrentPositionProperty);
		}

		public double CurrentPosition{
			get { return (double)GetValue(CurrentPositionProperty); }
			set { SetValue(CurrentPositionProperty, value); }
		}

		private void OnCurrentPositionChanged()
		{
			SelectInterval();
		}

		public double TempPosition {
			get { return (double)GetValue(TempPositionProperty); }
			set { SetValue(TempPositionProperty, value); }
		}

		private static object CoercePosition(DependencyObject d, object value)
		{
			return (d as AudioSampleSelector)?.OnCoercePosition((double)value);
		}

		/// <summary>
		/// Clamps the center so the sample stays inside the item. With length 5 on a 60-second item
		/// the center is limited to 2.5..57.5, so 1 becomes 2.5; -1 or no item returns -1.
		/// </summary>
		private double OnCoercePosition(double position)
		{
			if (position == -1 || AudioItem == null)
				return -1;

			double halfLength = CurrentSampleLength / 2;

			return Math.Min(
				Math.Max(halfLength, position),
				AudioItem.TimeInterval.Length - halfLength);
		}

		public double[] AllowedSampleLengths {
			get { return (double[])GetValue(AllowedSampleLengthsProperty); }
			set { SetValue(AllowedSampleLengthsProperty, value); }
		}

		private void OnAllowedSampleLengthsChanged()
		{
			// FirstOrDefault gives 0 for an empty array.
			if (!AllowedSampleLengths.Contains(CurrentSampleLength))
				CurrentSampleLength = AllowedSampleLengths.FirstOrDefault();
		}

		public double CurrentSampleLength {
			get { return (double)GetValue(CurrentSampleLengthProperty); }
			set { SetValue(CurrentSampleLengthProperty, value); }
		}

		private void OnCurrentSampleLengthChanged()
		{
			// The allowed range for the center depends on the half-length, so the position is
			// re-coerced before the interval is reported.
			CoerceValue(CurrentPositionProperty);
			SelectInterval();
		}

		public ICommand SelectIntervalCommand {
			get { return (ICommand)GetValue(SelectIntervalCommandProperty); }
			set { SetValue(SelectIntervalCommandProperty, value); }
		}
		#endregion

		// Methods ------------------------------------------------------------------------------------
		#region Callbacks ────────────────────────────────────────────────────────────────────────────

		private void GeometryChartItem_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Turns off the chart canvas clipping so geometry drawn by chart items can extend past
			// it.
			if (chart.MainCanvas != null)
				chart.MainCanvas.ClipToBounds = false;
		}

		#endregion
		#region Private methods ──────────────────────────────────────────────────────────────────────

		private void chart_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Uses the X of the point returned by chart.GetRealPoint, which is coerced the same
			// way as CurrentPosition.
			TempPosition = chart.GetRealPoint(sender, e).X;
		}

		private void chart_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			StoreTempPosition();
		}

		private void StoreTempPosition()
		{
			// A negative value means no press is pending, for example a release with no AudioItem
			// set.
			if (TempPosition < 0)
				return;

			// Assigning triggers coercion and, if the value changes, SelectInterval; afterwards
			// the pending press is cleared.
			CurrentPosition = TempPosition;
			TempPosition = -1;
		}

		private void SelectInterval()
		{
			ICommand command = SelectIntervalCommand;
			double position = CurrentPosition;
			double length = CurrentSampleLength;

			// Skips when there is no command, no committed position (0 or -1) or a zero length.
			// Position 10 with length 5 sends 7.5 to 12.5.
			if (command != null && position > 0 && length > 0) {
				SelectIntervalCommand?.Execute(
					new TimeInterval(position - length / 2, position + length / 2));
			}
		}
		#endregion
	}
}
