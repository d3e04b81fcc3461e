/*
 * A WPF control for a second device: pressing either device button opens a shared device
 * configuration menu above or below that button, releasing it releases the menu's capture, and the
 * copy button asks the business logic to export to the device. The constructor only wires the
 * button events, so init must run before any button is used, because both the menu and the export
 * call rely on the business logic and source passed there.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo
{
    /// <summary>
    /// This is the user control for a second device (ex. DRC iX, etc.).
    /// </summary>
    public partial class SecondDeviceSimpleUserCtrl : UserControl
    {
        /// <summary>
        /// Created on the first press of either device button and then reused, so both buttons show
        /// the same menu instance.
        /// </summary>
        private DeviceConfigMenu deviceConfigMenu = null;

        private MOP.IMoTabBusinessLogic businessLogic = null;

        /// <summary>
        /// Location of drag starting point
        /// </summary>
        protected MOP.EActionFrom from = MOP.EActionFrom.User;

        /// <summary>
        /// Set in init and passed to the menu each time it is shown.
        /// </summary>
        protected Boolean alignAbove = true;


        /// <summary>
        /// Constructor.
        /// </summary>
        public SecondDeviceSimpleUserCtrl()
        {
            InitializeComponent();

            buttonSelectDevice.PreviewMouseLeftButtonDown += ButtonSelectDevice_PreviewMouseLeftButtonDown;
            buttonSelectDevice.PreviewMouseLeftButtonUp += ButtonSelectDevice_PreviewMouseLeftButtonUp;

            buttonChangeDevice.PreviewMouseLeftButtonDown += ButtonChangeDevice_PreviewMouseLeftButtonDown;
            buttonChangeDevice.PreviewMouseLeftButtonUp += ButtonChangeDevice_PreviewMouseLeftButtonUp;

            buttonCopyToDevice.Click += ButtonCopyToDevice_Click;
        }


        public void init(MOP.IMoTabBusinessLogic businessLogic, MOP.EActionFrom from, Boolean alignAbove)
        {
            this.businessLogic = businessLogic;
            this.from = from;
            this.alignAbove = alignAbove;

            // Makes this control a drop target for export, with the same business logic and source
            // as the buttons.
            MoViewBehaviour.registerDropTarget(this, businessLogic, MOP.EImportExport.Export, from);
        }


        private void openDevicesMenu(UIElement placement)
        {
            // Built only once, so the menu keeps the business logic given on the first press, even
            // if init is called again later.
            if (deviceConfigMenu == null)
            {
                deviceConfigMenu = new DeviceConfigMenu();
                deviceConfigMenu.init(businessLogic);
            }
            
            deviceConfigMenu.show(false,  placement,false,alignAbove);
        }
        private void closeDevicesMenu()
        {
            // A release before any press has created the menu does nothing.
            if (deviceConfigMenu != null)
                deviceConfigMenu.releaseCapture();
            
        }

        private void ButtonSelectDevice_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Preview events react to the press itself, so the menu opens while the button is
            // still held.
            openDevicesMenu(buttonSelectDevice);
        }

        private void ButtonSelectDevice_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            closeDevicesMenu();
        }

        private void ButtonChangeDevice_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            openDevicesMenu(buttonChangeDevice);
        }

        private void ButtonChangeDevice_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            closeDevicesMenu();
        }


        private void ButtonCopyToDevice_Click(object sender, RoutedEventArgs e)
        {
            // The source set in init tells the business logic where the export request came from.
            this.businessLogic.onButtonClicked(MOP.MoTabButtons.ExportToDevice, this.from);
        }

    }
}
