/*
 * Modal dialog listing files grouped by device for deletion, where a checkbox per group adds or
 * removes it. Each checkbox carries its entry in Tag and passes it to the view model. Only an OK
 * result on close calls the view model's OnOk.
 */
using MediaManager.ViewModel;
using BelsaTra.RSControls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using static BelsaTra.Utils.GUIUtils;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// Interaction logic for DeleteWindow.xaml
    /// </summary>
    public partial class DeleteWindow : WPFDialog
    {
        public DeleteWindow(List<FileVm> deleteList)
        {
            InitializeComponent();

            SetWindowOwner_MainWnd(this);
            // The threshold is read from the XAML list, so this must follow InitializeComponent.
            DataContext = new DeleteFilesVm(deleteList, listDeviceGroups.ToggleListBehaviorMinItemCount);
        }

        private DeleteFilesVm Vm => DataContext as DeleteFilesVm;

        private void mediaFilesCheckBox_CheckedChanged(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            if (Vm != null && checkBox != null && checkBox.Tag is var tag && tag != null)
            {
                // An indeterminate checkbox (IsChecked null) changes nothing.
                if (checkBox.IsChecked == true)
                    Vm.AddDeviceToDeleteList(tag);
                else if (checkBox.IsChecked == false)
                    Vm.RemoveDeviceFromDeleteList(tag);
            }
        }

        private void WPFDialog_Closed(object sender, EventArgs e)
        {
            if (DialogResult == true)
                Vm.OnOk();
        }
    }
}
