/*
 * Code-behind for a base-folder editor bound to a media-save-rules view model. The button opens a
 * folder picker that starts at the current BaseFolder and stores the chosen path, or keeps the old
 * one when the picker returns null. Validation errors on the folder text box are tallied in the
 * model's ErrorCount.
 */
using CytaRo.MediaManager.DeviceConfig;
using MediaManager.DeviceConfig;
using BelsaTra.RSControls;
using System;
using System.Windows;
using System.Windows.Controls;
using Utils;

namespace CytaRo.MediaManager.DeviceConfig;

/// <summary>
/// Interaction logic for BaseFolderEditor.xaml
/// </summary>
public partial class BaseFolderEditor : UserControl
{
    public BaseFolderEditor()
    {
        InitializeComponent();
    }

    private void BaseFolderButton_Click(object sender, RoutedEventArgs e)
    {
        DeviceEditorVm.MediaSaveRulesVM vm = DataContext as DeviceEditorVm.MediaSaveRulesVM;
        string f = FolderBrowserHelper.GetFolder(vm.Device, vm.BaseFolder);
        if (f != null)
        {
            vm.BaseFolder = f;
        }
    }

    private void BaseFolderTextBox_Error(object sender, ValidationErrorEventArgs e)
    {
        UpdateErrorCount(DataContext as DeviceEditorVm.MediaSaveRulesVM, e);
    }

    /// <summary>
    /// A null view model leaves the count unchanged.
    /// </summary>
    internal static void UpdateErrorCount(DeviceEditorVm.MediaSaveRulesVM vm, ValidationErrorEventArgs e)
    {
        if (vm == null)
        {
            return;
        }
        if (e.Action == ValidationErrorEventAction.Added)
        {
            vm.ErrorCount++;
        }
        else
        {
            vm.ErrorCount--;
        }
    }
}
