namespace CytaRo
{
    using TormeraComponents;
    using BelsaTra.RSControls;
    using System.Windows;

    /// <summary>
    /// Interaction logic for NoInternetAvailableUserControl.xaml
    /// </summary>
    public partial class NoInternetAvailableUserControl : UserControlEx
    {
        public NoInternetAvailableUserControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The tab view that this notice stands in front of.
        /// </summary>
        public FrameworkElement RelatedControl { get; set; }

        /// <summary>
        /// Only asks for a new availability check; the notice itself is hidden or kept by whatever
        /// observes InternetStatus.
        /// </summary>
        private void connectButton_Click(object sender, RoutedEventArgs e)
        {
            InternetStatus.Instance.checkForInternetAvailability();
        }
    }
}
