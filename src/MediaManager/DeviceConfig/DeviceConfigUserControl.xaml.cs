/*
 * A user control for managing devices. It switches between a panel of new device types and a panel
 * of existing devices, and enables or disables a device when its checkbox changes. It also
 * registers a converter that turns a device list into a filtered view. That converter reads this
 * control's ShowSearchResults, so another control that uses the converter filters by this
 * instance's setting.
 */
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MediaManager;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager.DeviceConfig
{
    /// <summary>
    /// Interaktionslogik für DeviceConfigUserControl.xaml
    /// </summary>
    public partial class DeviceConfigUserControl : UserControl
    {
        #region Properties
        /// <summary>
        /// Registered with a default of false; nothing in this class reads it.
        /// </summary>
        public static readonly DependencyProperty IsInOptionsPageProperty
            = DependencyProperty.Register("IsInOptionsPage", typeof(bool), typeof(DeviceConfigUserControl), new PropertyMetadata(false));
        public bool IsInOptionsPage
        {
            get { return (bool)GetValue(IsInOptionsPageProperty); }
            set { SetValue(IsInOptionsPageProperty, value); }
        }

        /// <summary>
        /// Read by the converter's filter each time a view filters an item; it is a plain property,
        /// so setting it raises no change notification.
        /// </summary>
        public bool ShowSearchResults { get; set; } = true;
        #endregion

        #region Construction
        public DeviceConfigUserControl()
        {
            // Added before InitializeComponent so the key already exists while the markup loads;
            // DevicesTabHeaderUserControl also fetches it by this key.
            Resources["getDevicesViewConverter"] = new GetDevicesViewConverter(this);
            InitializeComponent();
        }

        /// <summary>
        /// Holds the owning control so the filter can read that control's current
        /// ShowSearchResults. The converter is one-way only.
        /// </summary>
        private class GetDevicesViewConverter : IValueConverter
        {
            private readonly DeviceConfigUserControl parent;

            public GetDevicesViewConverter(DeviceConfigUserControl parent)
            {
                this.parent = parent;
            }

            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Each call wraps the list in a new ListCollectionView, so each binding gets its
                // own filtered view over the same list. A value that is not an IList gives null.
                if (value is System.Collections.IList list)
                {
                    ListCollectionView lcv = new ListCollectionView(list);
                    lcv.Filter = ffx;
                    return lcv;
                }

                return null;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotImplementedException();
            }

            /// <summary>
            /// While ShowSearchResults is true, every item passes. Otherwise only DeviceVm items
            /// whose IsSearchResults is false pass. A non-DeviceVm item gives null, and null ==
            /// false is false, so it is hidden.
            /// </summary>
            bool ffx(object o) => parent.ShowSearchResults || (o as DeviceVm)?.IsSearchResults == false;
        }
        #endregion

        #region Event Handler
        private void ToggleAddDevice_Click(object sender, RoutedEventArgs e)
        {
            OnToggleAddDevice();
        }

        /// <summary>
        /// Exactly one of the two panels is visible after each call; the new-devices panel being
        /// collapsed decides which way to switch.
        /// </summary>
        private void OnToggleAddDevice()
        {
            if (Panel_NewDevices.Visibility == Visibility.Collapsed)
            {
                Panel_NewDevices.Visibility = Visibility.Visible;
                Panel_ManageDevices.Visibility = Visibility.Collapsed;
            }
            else
            {
                Panel_NewDevices.Visibility = Visibility.Collapsed;
                Panel_ManageDevices.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Each time the control is loaded, it falls back to the manage-devices view, whatever
        /// state it was in before.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Panel_NewDevices.Visibility = Visibility.Collapsed;
            Panel_ManageDevices.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// async void, so the handler returns to the caller at the await and the rest runs after
        /// enabling completes.
        /// </summary>
        private async void EnabledCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            var cb = sender as CheckBox;
            if ((cb?.DataContext as DeviceVm) is DeviceVm device)
            {
                await MoManager.Instance.DeviceManager.TryEnableDeviceAsync(device);
            }
            // Re-evaluates IsChecked from its sources once the attempt is over, so the box can
            // reflect the device's resulting state instead of the click alone.
            cb.InvalidateProperty(CheckBox.IsCheckedProperty);
        }

        private void EnabledCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            var cb = sender as CheckBox;
            if (sender is CheckBox ccb && ccb.DataContext is DeviceVm device)
            {
                // Disabling is synchronous, so the re-evaluation below runs straight after it.
                MoManager.Instance.DeviceManager.TryDisableDevice(device);
            }
            cb.InvalidateProperty(CheckBox.IsCheckedProperty);
        }
        #endregion
    }
}
