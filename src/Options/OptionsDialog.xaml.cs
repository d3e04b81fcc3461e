/*
 * Hosts the options view as a modal dialog owned by the main window that can be opened straight at
 * a chosen page and section. The constructor loads the pages with the dialog itself passed in.
 * ShowOptionsPage selects the page and locks page switching before the modal loop starts. While
 * the dialog is open, UserDevicesList points at it as its owner window. Unloading the dialog
 * resumes the navigate activity.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using TormeraComponents.Utils;
using ImproveFiles.AI;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.Options
{
    public partial class OptionsDialog
    {
        public OptionsDialog()
        {
            Owner = Application.Current.MainWindow;
            InitializeComponent();
            optionsView.Vm.LoadPages(this);
        }

        /// <summary>
        /// If the requested page cannot be selected, SelectedPage stays null and the dialog is
        /// never shown.
        /// </summary>
        public void ShowOptionsPage(OptionsPageTypes page, string targetSection)
        {
            var ovm = optionsView.Vm;
            ovm.SelectPage(page);
            ovm.IsPageSwitchingEnabled = false;

            if (ovm.SelectedPage != null)
            {
                ovm.SelectedPage.ContentVm.TargetSection = targetSection;
                // ShowDialog blocks until the dialog closes, so the owner is pointed at this
                // dialog only for the modal period and then handed back to the main window.
                UserDevicesList.OwnerWindow = this;
                ShowDialog();
                UserDevicesList.OwnerWindow = Application.Current.MainWindow;
            }
        }

        private void WPFDialog_Loaded(object sender, RoutedEventArgs e)
        {
            var sv = (Content as FrameworkElement).FindAncestor<ScrollViewer>();
                                    
            if (sv != null)
            {
                // The negative top margin pulls the ancestor scroll viewer upward by 43 units;
                // nothing happens when no such ancestor exists.
                sv.Margin = new Thickness(0, -43, 0, 0);
            }
        }

        private async void WPFDialog_Unloaded(object sender, RoutedEventArgs e)
        {
            await ActivityFlowHelpers.ResumeNavigateActivity();
        }
    }
}
