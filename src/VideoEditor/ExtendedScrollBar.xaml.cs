/*
 * Keeps an overview scroll bar and a short-range scroll bar in step with the view model's current
 * time interval, in both directions. When the user moves either bar, its ValueChanged handler
 * stops auto-scroll and offsets the view model by the distance moved. When CurrentInterval
 * changes, OnCurrentIntervalChanged is queued on the UI dispatcher and writes the new values back
 * into both bars. The two guard flags stop each bar's handler from offsetting the model again when
 * that write-back changes its Value. A label over the short-range thumb is positioned
 * asynchronously, and the start and end labels are hidden when it would overlap them.
 */
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using TormeraComponents;
using TormeraComponents.FileEditor;
using GlobalPlayer;
using ManagedInterfaces;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace CytaRo.VideoEditor
{
    public partial class ExtendedScrollBar : UserControl
    {
        TimelineVm vm;
        /// <summary>
        /// Re-entrancy guards shared by the ValueChanged handlers and OnCurrentIntervalChanged;
        /// while one is true, changes to that bar's Value are not sent to the view model.
        /// </summary>
        bool updatingShortRangeIntervalInterval;
        bool updatingOverviewIntervalInterval;

        public ExtendedScrollBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Optional callback run before any user scroll moves the interval; a null value is
        /// skipped.
        /// </summary>
        public Action StopAutoScroll { get; set; }
        public TimelineVm Vm
        {
            get => vm;
            set
            {
                vm = value;
                this.DataContext = value;
                // Hands PropertyChangedHelper a callback for CurrentInterval that queues
                // OnCurrentIntervalChanged on the UI dispatcher instead of running it inline.
                PropertyChangedHelper.IfPropertyChanged(this, vm, () => UIDispatcher.BeginInvoke(OnCurrentIntervalChanged), nameof(vm.CurrentInterval));
            }
        }

        /// <summary>
        /// Registered with no metadata, so it defaults to null and has no change callback here.
        /// </summary>
        public static readonly DependencyProperty VideoIntervalsProperty =
            DependencyProperty.Register("VideoIntervals", typeof(IEnumerable<VideoInterval>), typeof(ExtendedScrollBar));

        public IEnumerable<VideoInterval> VideoIntervals { get => (IEnumerable<VideoInterval>)GetValue(VideoIntervalsProperty); set => SetValue(VideoIntervalsProperty, value); }

        private void ShortRangeScrollBar_AppliedTemplate(object sender, EventArgs e)
        {
            // If the template produced no Thumb, the label is left unbound and unpositioned.
            var thumb = GUIUtils.FindVisualChild<Thumb>(sender as ScrollBarWithTimeIntervals);
            if (thumb == null)
            {
                return;
            }

            // Keeps the thumb label exactly as wide as the thumb.
            ShortRange_ThumbText.SetBinding(WidthProperty, new Binding(nameof(ActualWidth)) { Source = thumb });

            UpdateShortRange_ThumbTextPosition();
        }

        private void ShortRangeScrollBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (updatingShortRangeIntervalInterval)
            {
                return;
            }

            updatingShortRangeIntervalInterval = true; // deactivate event

            StopAutoScroll?.Invoke();

            // Sends only the distance moved: a thumb value of 15 with a current start of 12 gives
            // Offset(3).
            Vm.Offset(e.NewValue - Vm.CurrentInterval.Start);

            updatingShortRangeIntervalInterval = false; // activate event
        }

        private void ShortRangeScrollBar_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // Recomputes ranges, labels and label position once dragging ends.
            this.OnCurrentIntervalChanged();
            this.UpdateShortRange_ThumbTextPosition();
        }

        private void OverviewScrollBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (updatingOverviewIntervalInterval)
            {
                return;
            }

            updatingOverviewIntervalInterval = true; // deactivate event

            StopAutoScroll?.Invoke();

            Vm.Offset(e.NewValue - Vm.CurrentInterval.Start);

            updatingOverviewIntervalInterval = false; // activate event
        }

        private void OnCurrentIntervalChanged()
        {
            TimeInterval ci = Vm.CurrentInterval;
            TimeInterval sri = Vm.ShortRangeInterval;

            if (updatingOverviewIntervalInterval == false)
            {
                // The flag makes OverviewScrollBar_ValueChanged return early for this assignment,
                // and the finally block clears it even if the assignment throws.
                updatingOverviewIntervalInterval = true;
                try
                {
                    OverviewScrollBar.Value = ci.Start;
                }
                finally
                {
                    updatingOverviewIntervalInterval = false;
                }
            }
            UpdateShortRange_ThumbTextPosition();

            if (updatingShortRangeIntervalInterval == false)
            {
                updatingShortRangeIntervalInterval = true;
                try
                {
                    var thumb = GUIUtils.FindVisualChild<Thumb>(ShortRangeScrollBar);
                    if (thumb == null)
                    {
                        // Returning here still runs the finally block, so the flag is cleared
                        // while the short-range bar keeps its old settings.
                        return;
                    }

                    ShortRangeScrollBar.Minimum = sri.Start;
                    // The maximum is the last start at which the interval still fits: a short
                    // range of 0–100 with length 20 gives 80.
                    ShortRangeScrollBar.Maximum = sri.End - ci.Length;
                    ShortRangeScrollBar.Value = ci.Start;

                    ShortRangeScrollBar.ViewportSize = ci.Length;
                    // Arrow steps move a fifth of the visible length, e.g. 4 for a length of 20.
                    ShortRangeScrollBar.SmallChange = ci.Length / 5;
                    ShortRangeScrollBar.LargeChange = ci.Length;

                    // The labels show time before the thumb, the thumb's own length and the time
                    // left after it.
                    ShortRange_StartText.Time = ci.Start - sri.Start;
                    ShortRange_ThumbText.Time = ci.Length;
                    ShortRange_EndText.Time = sri.End - ci.End;
                }
                finally
                {
                    updatingShortRangeIntervalInterval = false;
                }
            }
        }

        private async void UpdateShortRange_ThumbTextPosition()
        {
            // Each delay yields to the dispatcher before positions are read.
            await Task.Delay(10);

            var thumb = GUIUtils.FindVisualChild<Thumb>(ShortRangeScrollBar);
            if (thumb == null)
            {
                return;
            }

            ShortRange_ThumbText.Margin = new Thickness(thumb.TranslatePoint(new Point(0, 0), ShortRangeParent).X, 0, 0, 0);

            await Task.Delay(10);

            // The start label is hidden when the thumb label's left edge falls inside its width,
            // and the end label when it begins within the thumb label's width.
            ShortRange_StartText.Visibility = ShortRange_ThumbText.TranslatePoint(new Point(0, 0), ShortRange_StartText).X < ShortRange_StartText.ActualWidth ? Visibility.Hidden : Visibility.Visible;
            ShortRange_EndText.Visibility = ShortRange_EndText.TranslatePoint(new Point(0, 0), ShortRange_ThumbText).X < ShortRange_ThumbText.ActualWidth ? Visibility.Hidden : Visibility.Visible;

        }
    }
}
