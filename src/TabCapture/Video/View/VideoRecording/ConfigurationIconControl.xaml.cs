/*
 * Exposes a PerformanceState value on a user control as a dependency property, so markup can bind
 * or style against it; beyond that, the control only loads its layout.
 */
using TormeraCapture.Video.Model.VideoRecording;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.VideoRecording
{
    /// <summary>
    /// Interaction logic for ConfigurationIconControl.xaml
    /// </summary>
    public partial class ConfigurationIconControl : UserControl
    {
        public PerformanceState ConfigurationState
        {
            get { return (PerformanceState)GetValue(ConfigurationStateProperty); }
            set { SetValue(ConfigurationStateProperty, value); }
        }

        /// <summary>
        /// Registered with a default of Finished, so an unbound control reports that state until a
        /// value is set.
        /// </summary>
        public static readonly DependencyProperty ConfigurationStateProperty =
            DependencyProperty.Register(nameof(ConfigurationState), typeof(PerformanceState), typeof(ConfigurationIconControl), new UIPropertyMetadata(PerformanceState.Finished));

        public ConfigurationIconControl()
        {
            InitializeComponent();
        }
       
    }
}
