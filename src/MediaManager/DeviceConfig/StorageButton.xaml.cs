/*
 * A button that toggles a DeviceConfigPopup anchored to itself. A click acts only if canShowDevice
 * was set by StorageButton_PreviewMouseLeftButtonDown first, and the flag is reset after each
 * toggle.
 */
using BelsaTra.RSControls;
using System.Windows;

namespace CytaRo.MediaManager.DeviceConfig
{
    /// <summary>
    /// Interaction logic for StorageButton.xaml
    /// </summary>
    public partial class StorageButton : WPFButton
    {
        public StorageButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ShowsLabel defaults to true.
        /// </summary>
        public static readonly DependencyProperty ShowsLabelProperty = DependencyProperty.Register("ShowsLabel", typeof(bool), typeof(StorageButton), new PropertyMetadata(true));
        /// <summary>
        /// Each button owns one popup, created along with the button and reused for every toggle.
        /// </summary>
        private DeviceConfigPopup deviceConfigPopup = new DeviceConfigPopup();

        private void StorageButton_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            canShowDevice = true;
        }

        private void StorageButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (canShowDevice)
            {
                deviceConfigPopup.ToggleVisibility(sender as UIElement, true);
                deviceConfigPopup.ReleaseCapture();
                // Resetting the flag means the next click needs another left-button press first.
                canShowDevice = false;
            }
        }

        
        bool canShowDevice = false;

        public bool ShowsLabel
        {
            get => (bool)GetValue(ShowsLabelProperty);
            set => SetValue(ShowsLabelProperty, value);
        }


    }
}
