/*
 * Shows the profile list it is given in a popup, binding the list only when the popup opens and
 * unbinding it on close; choosing any entry closes the popup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using System.Collections.Generic;
using System.Collections;
using EncodingProfiles;
using BelsaTra.Utils;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for DeviceSpecificProfilesMenu.xaml
    /// </summary>
    public partial class DeviceSpecificProfilesMenu : Popup
    {
        IList<IProfile> dataModel = null;

        public DeviceSpecificProfilesMenu()
        {
            InitializeComponent();
        }

        internal void setDataModel(IList<IProfile> dataModel)
        {
            this.dataModel = dataModel;
        }

        public void OpenDeviceSpecificProfilesMenu()
        {
            lsbDeviceSpecificProfiles.ItemsSource = dataModel;
            this.IsOpen = true;
        }

        /// <summary>
        /// On close, clears the style of each realized item container and of that container's
        /// children, then detaches the list before the base close. Containers that were never
        /// generated come back null and are skipped.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {            
            for (int i=0; i<lsbDeviceSpecificProfiles.Items.Count; i++)
            {
                ListBoxItem item = 
                    lsbDeviceSpecificProfiles.ItemContainerGenerator.ContainerFromIndex(i) as ListBoxItem;

                if (item != null)
                {
                    item.Style = null;
                    GUIUtils.RemoveAllStylesFromChildren(item);
                }
            }

            lsbDeviceSpecificProfiles.ItemsSource = null;
            base.OnClosed(e);
        }

        private void ScrollViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scrollViewer = (ScrollViewer) sender;
            // Subtracts the raw wheel delta, so one notch up (Delta 120) lowers the offset by 120.
            // Marking the event handled keeps the wheel from scrolling anything else.
            scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset - e.Delta);
            e.Handled = true;
        }

        private void Grid_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Right-button presses on the grid are marked handled here and go no further.
            e.Handled = true;
        }

        private void lsbDeviceSpecificProfiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.IsOpen = false;
        }
    }
}
