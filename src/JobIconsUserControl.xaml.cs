/*
 * Code-behind for a control whose only state is two bindable dependency properties: a job
 * collection and a button-content mode flag. It loads its markup and stores whatever values are
 * bound.
 */
using ImproveFiles;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for JobIconsUserControl.xaml
    /// </summary>
    public partial class JobIconsUserControl : UserControl
    {
        /// <summary>
        /// The property is registered without metadata, so it defaults to false.
        /// </summary>
        public static readonly DependencyProperty IsButtonContentModeProperty =
            DependencyProperty.Register("IsButtonContentMode", typeof(bool),
                typeof(JobIconsUserControl));
        /// <summary>
        /// The property defaults to null until a collection is bound.
        /// </summary>
        public static readonly DependencyProperty JobsProperty =
            DependencyProperty.Register("Jobs", typeof(ImprovementJobCollection),
                typeof(JobIconsUserControl));

        public JobIconsUserControl()
        {
            InitializeComponent();
        }

        public bool IsButtonContentMode
        {
            get => (bool)GetValue(IsButtonContentModeProperty);
            set => SetValue(IsButtonContentModeProperty, value);
        }

        public ImprovementJobCollection Jobs
        {
            get => (ImprovementJobCollection)GetValue(JobsProperty);
            set => SetValue(JobsProperty, value);
        }
    }
}
