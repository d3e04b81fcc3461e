/*
 * A tab header showing the enabled devices, with an arrow button that opens the device
 * configuration popup below it. Its DevicesView binds the DataContext's EnabledDevices through the
 * converter of the popup's DeviceConfigUserControl. That converter filters by that control's
 * ShowSearchResults, so the header and the popup share one setting. Opening the popup needs a
 * left-button press on the button before its Click.
 */
using BelsaTra.RSControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager.DeviceConfig
{
    /// <summary>
    /// Interaktionslogik für DevicesTabHeaderUserControl.xaml
    /// </summary>
    public partial class DevicesTabHeaderUserControl : UserControl
    {
        /// <summary>
        /// The setter is private; the value only comes from the binding set in the constructor.
        /// </summary>
        public static readonly DependencyProperty DevicesViewProperty
            = DependencyProperty.Register("DevicesView", typeof(ListCollectionView), typeof(DevicesTabHeaderUserControl));
        public ListCollectionView DevicesView
        {
            get { return (ListCollectionView)GetValue(DevicesViewProperty); }
            private set { SetValue(DevicesViewProperty, value); }
        }
        private bool canShowDevice;

        private DeviceConfigPopup deviceConfigPopup;
        public DeviceConfigUserControl DeviceConfigUserControl
        {
            get
            {
                // The popup's content cast to DeviceConfigUserControl; it is null if the popup
                // holds anything else.
                return deviceConfigPopup.Content as DeviceConfigUserControl;
            }
        }

        public DevicesTabHeaderUserControl()
        {
            // Created before InitializeComponent and before the binding, because the converter is
            // fetched from the popup's content.
            deviceConfigPopup = new DeviceConfigPopup();
            InitializeComponent();
            SetBinding(DevicesViewProperty, new Binding("EnabledDevices")
            {
                Converter = DeviceConfigUserControl.Resources["getDevicesViewConverter"] as IValueConverter,
            });
        }
        public bool ShowSearchResults
        {
            get
            {
                return DeviceConfigUserControl.ShowSearchResults;
            }
            set
            {
                DeviceConfigUserControl.ShowSearchResults = value;
            }
        }

        private void Button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The flag marks that a real left-button press came before the Click. A Click raised
            // without one leaves the popup untouched.
            canShowDevice = true;
        }
        private void ArrowButton_Click(object sender, RoutedEventArgs e)
        {
            if (canShowDevice)
            {
                // Opens below the arrow (or closes it if already open), then releases capture so
                // an outside click can close it.
                deviceConfigPopup.ToggleVisibility(sender as UIElement, false);
                deviceConfigPopup.ReleaseCapture();
                canShowDevice = false;
            }
            // Marks the click handled so it does not bubble to parent elements.
            e.Handled = true;
        }
        private void OnClick(object sender, RoutedEventArgs e)
        {
        }
        private void All_Click(object sender, RoutedEventArgs e)
        {
            OnClick(sender, e);
        }
        private void Device_Click(object sender, RoutedEventArgs e)
        {
            OnClick(sender, e);
        }
    }
}
