/*
 * Progress view that takes its ProgressItem through a dependency property, plus a converter that
 * formats a number of seconds as clock-style text with hundredths.
 */
using TormeraBase.Progress;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ParamsEditors
{
    /// <summary>
    /// Interaction logic for SampleItemProgressView.xaml
    /// </summary>
    public partial class SampleItemProgressView : UserControl
    {
        #region Dependency properties

        public ProgressItem Progress
        {
            get => (ProgressItem)GetValue(ProgressProperty);
            set => SetValue(ProgressProperty, value);
        }

        public static readonly DependencyProperty ProgressProperty = DependencyProperty.Register("Progress", typeof(ProgressItem), typeof(SampleItemProgressView));

        #endregion Dependency properties
        public SampleItemProgressView()
        {
            InitializeComponent();
        }
    }

    public class SecondsToDisplayTimeSpanConverter : Converters.OneWayConverter<double>
    {
        protected override object Convert(double value, object parameter)
        {
            // NaN and infinities would make TimeSpan.FromSeconds throw, so they are shown as 0.
            if (double.IsNaN(value) || double.IsInfinity(value))
                return "0";
            TimeSpan ts = TimeSpan.FromSeconds(value);
            // Keeps the first two digits of the zero-padded milliseconds, truncating: 1.234 s
            // gives "234", which is shown as 23.
            string ms = ts.Milliseconds.ToString("000").Substring(0, 2);
            // Hours appear only when non-zero: 3725.5 s gives 1:02:05.50, while 65.5 s gives
            // 1:05.50.
            if (ts.Hours != 0)
                return $"{ts.Hours}:{ts.Minutes:00}:{ts.Seconds:00}.{ms}";
            else
                return $"{ts.Minutes}:{ts.Seconds:00}.{ms}";
        }
    }
}
