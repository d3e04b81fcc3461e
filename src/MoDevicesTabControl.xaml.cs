/*
 * Code-behind for a device tab bar. The three show buttons switch which device or devices the
 * business logic shows and then reset the new-tracks state, and the first and second device
 * buttons also accept drops as import targets. Their arrow parts open one shared device
 * configuration menu, built lazily on first use with the business logic from init, so init must
 * run before any arrow click.
 */
using MOP;
using BelsaTra.RSControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for MoDevicesTabControl.xaml
    /// </summary>
    public partial class MoDevicesTabControl : UserControl
    {
        private System.Lazy<DeviceConfigMenu> deviceConfigMenu;
        /// <summary>
        /// Set by a preview left-button press and cleared once the menu opens, so one press allows
        /// at most one opening.
        /// </summary>
        private bool canShowDevice;

        IMoTabBusinessLogic businessLogic = null;
		
        public MoDevicesTabControl()
        {
            InitializeComponent();

            deviceConfigMenu = new System.Lazy<DeviceConfigMenu>(CreateDeviceConfig);
        }

        public void init(IMoTabBusinessLogic businessLogic)
        {
            this.businessLogic = businessLogic;

            MoViewBehaviour.registerDropTarget(buttonShowFirstDeviceOnly, businessLogic, EImportExport.ImportOne, EActionFrom.MajorLibrary);
            MoViewBehaviour.registerDropTarget(buttonShowSecondDeviceOnly, businessLogic, EImportExport.ImportTwo, EActionFrom.MajorLibrary);
        }

        private DeviceConfigMenu CreateDeviceConfig()
        {
            DeviceConfigMenu menu = new DeviceConfigMenu();
            menu.init(businessLogic);
            return menu;
        }

        private void buttonShowFirstDeviceOnly_Click(object sender, RoutedEventArgs e)
        {
            button_Click(ShowDevices.FirstDevice); 
        }

        private void buttonShowBothDevices_Click(object sender, RoutedEventArgs e)
        {
            button_Click(ShowDevices.Both);
        }

        private void buttonShowSecondDeviceOnly_Click(object sender, RoutedEventArgs e)
        {
            button_Click(ShowDevices.SecondDevice);
        }

        /// <summary>
        /// Switches the shown devices first, then calls resetNewTracks(false) on the view model.
        /// </summary>
        private void button_Click(ShowDevices device)
        {
            businessLogic.showDevices(device);
            businessLogic.getViewModel().resetNewTracks(false);
        }

        private void buttonShowFirstDeviceOnly_ArrowButtonClick(object sender, RoutedEventArgs e)
        {
            ShowDeviceConfigMenu(true, sender as FrameworkElement);
            // Marked handled so the arrow click stops bubbling here.
            e.Handled = true;
        }

        private void buttonShowSecondDeviceOnly_ArrowButtonClick(object sender, RoutedEventArgs e)
        {
            ShowDeviceConfigMenu(false, sender as FrameworkElement);
            e.Handled = true;
        }

        private void Button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            canShowDevice = true;
        }

        private void ShowDeviceConfigMenu(bool firstDevice, UIElement placementTarget)
        {
            if (!canShowDevice)
            {
                return;
            }

            // The same menu instance serves both buttons; the flag tells it which button opened
            // it, and the button becomes the placement target.
            deviceConfigMenu.Value.show(firstDevice, placementTarget, true, false);
            deviceConfigMenu.Value.releaseCapture();
            canShowDevice = false;
        }
    }
}
