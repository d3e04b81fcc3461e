/*
 * Lets the user pick a device colour index from a popup that lists every index the colour provider
 * offers, or reset it to that device's default. Clicking the colour button stores the bound
 * Device's default index in DefaultColorIndex. Choosing a swatch or the default entry writes
 * ColorIndex and closes the popup. A converter shows the default entry only for devices whose
 * default index is above zero.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MediaManager.DeviceConfig;
using CytaRo.MediaManager.Converters;

namespace CytaRo.MediaManager.DeviceConfig
{
    public partial class DeviceColorPicker : UserControl
    {
        public DeviceColorPicker()
        {
            InitializeComponent();

            // The index list is built once, here, and is empty when no provider is available at
            // construction.
            ColorsItemsControl.ItemsSource = Enumerable.Range(0, ColorIndexProvider?.NrOfColors ?? 0).ToList();
        }

        public static IColorIndexProvider ColorIndexProvider { get => global::MediaManager.MoManager.Instance.DeviceManager.ColorIndexProvider; }

        public static readonly DependencyProperty DeviceProperty = DependencyProperty.Register("Device", typeof(global::MediaManager.Model.Device), typeof(DeviceColorPicker));
        public global::MediaManager.Model.Device Device
        {
            get => (global::MediaManager.Model.Device)GetValue(DeviceProperty);
            set => SetValue(DeviceProperty, value);
        }

        public static readonly DependencyProperty ColorIndexProperty = DependencyProperty.Register("ColorIndex", typeof(int), typeof(DeviceColorPicker));
        public int ColorIndex
        {
            get => (int)GetValue(ColorIndexProperty);
            set => SetValue(ColorIndexProperty, value);
        }

        public static readonly DependencyProperty DefaultColorIndexProperty = DependencyProperty.Register("DefaultColorIndex", typeof(int), typeof(DeviceColorPicker));
        public int DefaultColorIndex
        {
            get => (int)GetValue(DefaultColorIndexProperty);
            set => SetValue(DefaultColorIndexProperty, value);
        }

        private void colorButton_Click(object sender, RoutedEventArgs e)
        {
            // Stores -1 when there is no provider, and SetDefaultCloudColorIndex would then copy
            // that value into ColorIndex.
            DefaultColorIndex = ColorIndexProvider?.GetDefaultColorIndex(Device) ?? -1;
        }

        private void border_PreviewMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Each swatch's DataContext is its colour index from the list built in the
            // constructor. The popup closes even when the DataContext is not an int.
            if ((sender as FrameworkElement).DataContext is int colorIndex) ColorIndex = colorIndex;
            colorPickerPopup.IsOpen = false;
        }

        private void SetDefaultCloudColorIndex(object sender, RoutedEventArgs e)
        {
            ColorIndex = DefaultColorIndex;
            colorPickerPopup.IsOpen = false;
        }
    }

    class IsDefaultButtonVisibleConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is global::MediaManager.Model.Device dev)
            {
                int i = DeviceColorPicker.ColorIndexProvider?.GetDefaultColorIndex(dev) ?? -1;
                // Only a default index above zero shows the entry, so 0, -1 and a missing provider
                // all collapse it.
                if (i > 0) return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
