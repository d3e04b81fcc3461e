/*
 * Carries the same PerformanceState dependency property as the icon control and adds a button
 * handler that calls the communicator singleton's StartStopPerformanceTesting; clicking does not
 * itself change ConfigurationState.
 */
using TormeraCapture.Shared;
using TormeraCapture.Video.Model.VideoRecording;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.VideoRecording
{
    /// <summary>
    /// Interaction logic for PerformanceConfigurationControl.xaml
    /// </summary>
    public partial class PerformanceConfigurationControl : UserControl
    {
        public PerformanceState ConfigurationState
        {
            get { return (PerformanceState)GetValue(ConfigurationStateProperty); }
            set { SetValue(ConfigurationStateProperty, value); }
        }

        /// <summary>
        /// Defaults to Finished while nothing is bound or set.
        /// </summary>
        public static readonly DependencyProperty ConfigurationStateProperty =
            DependencyProperty.Register(nameof(ConfigurationState), typeof(PerformanceState), typeof(PerformanceConfigurationControl), new UIPropertyMetadata(PerformanceState.Finished));

        public PerformanceConfigurationControl()
        {
            InitializeComponent();
        }

        private void WPFButton_Click(object sender, RoutedEventArgs e)
        {
                        // The returned value is discarded, so the handler does not wait for the
                        // request and ignores whatever it reports.
                        _ = TormeraCaptureCommunicator.Instance.StartStopPerformanceTesting(false, true);
        }
    }
}
