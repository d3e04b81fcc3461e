/*
 * Exposes three bindable properties for a recording progress bar: the current position, an
 * indeterminate flag, and a set of recorded ranges given as ObservableRange items.
 */
using BelsaTra.RSControls;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.InternalRecording
{
    /// <summary>
    /// Interaction logic for VideoProgressBarControl.xaml
    /// </summary>
    public partial class VideoProgressBarControl : UserControl
    {
        /// <summary>
        /// The stored value is a double, defaulting to 0.0, so bindings and styles work with
        /// doubles while code uses the int wrapper below.
        /// </summary>
        public static readonly DependencyProperty CurrentValueProperty = DependencyProperty.Register("CurrentValue", typeof(double), typeof(VideoProgressBarControl),
            new UIPropertyMetadata(0.0));

        public int CurrentValue
        {
            // The cast truncates toward zero, so a bound value of 2.7 reads back as 2; the setter
            // widens the int back to double.
            get { return (int)(double)GetValue(CurrentValueProperty); }
            set { SetValue(CurrentValueProperty, (double)value); }
        }

        public static readonly DependencyProperty IsIndeterminateProperty = DependencyProperty.Register("IsIndeterminate", typeof(bool), typeof(VideoProgressBarControl),
            new FrameworkPropertyMetadata(false));

        public bool IsIndeterminate
        {
            get { return (bool)GetValue(IsIndeterminateProperty); }
            set { SetValue(IsIndeterminateProperty, value); }
        }

        /// <summary>
        /// Defaults to null, so code reading RecordedValues must allow for no ranges having been
        /// bound.
        /// </summary>
        public static readonly DependencyProperty RecordedValuesProperty = DependencyProperty.Register("RecordedValues", typeof(IEnumerable<ObservableRange>), typeof(VideoProgressBarControl),
            new FrameworkPropertyMetadata(null));

        public IEnumerable<ObservableRange> RecordedValues
        {
            get { return (IEnumerable<ObservableRange>)GetValue(RecordedValuesProperty); }
            set { SetValue(RecordedValuesProperty, value); }
        }

        public VideoProgressBarControl()
        {
            InitializeComponent();
        }

    }
}
