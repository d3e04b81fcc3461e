/*
 * User control code-behind that loads its markup and exposes two bool dependency properties for
 * two filter options.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// Interaction logic for FilterBar.xaml
    /// </summary>
    public partial class FilterBar : UserControl
    {
        public static readonly DependencyProperty ShowOtherFilesOptionProperty =
            DependencyProperty.Register("ShowOtherFilesOption", typeof(bool), typeof(FilterBar));

        /// <summary>
        /// Defaults to true through PropertyMetadata, while ShowOtherFilesOption has no metadata
        /// and so starts as false.
        /// </summary>
        public static readonly DependencyProperty ShowAudioVideoOptionProperty =
            DependencyProperty.Register("ShowAudioVideoOption", typeof(bool), typeof(FilterBar), new PropertyMetadata(true));

        public FilterBar()
        {
            // Builds the child elements from the markup; named elements are unset until this runs.
            InitializeComponent();
        }

        public bool ShowOtherFilesOption
        {
            get { return (bool)GetValue(ShowOtherFilesOptionProperty); }
            set { SetValue(ShowOtherFilesOptionProperty, value); }
        }

        public bool ShowAudioVideoOption
        {
            get { return (bool)GetValue(ShowAudioVideoOptionProperty); }
            set { SetValue(ShowAudioVideoOptionProperty, value); }
        }
    }
}
