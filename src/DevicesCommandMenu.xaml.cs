/*
 * Forwards edit and delete for a device to the device manager's view model commands. Each handler
 * acts on the Device property when it is set, and otherwise on the first related item if that item
 * is a DeviceVm.
 */
using System.Windows;
using BelsaTra.RSControls.CommandMenuFramework;
using MediaManager.ViewModel;
using MediaManager;

namespace CytaRo;

/// <summary>
/// Interaction logic for DevicesCommandMenu.xaml
/// </summary>
public partial class DevicesCommandMenu : CommandMenu
{
    public static readonly DependencyProperty DeviceProperty = DependencyProperty.Register(nameof(Device), typeof(DeviceVm), typeof(DevicesCommandMenu), new PropertyMetadata(null));

    public DevicesCommandMenu()
    {
        InitializeComponent();
    }

    #region Device DependencyProperty

    public DeviceVm Device
    {
        get => (DeviceVm)GetValue(DeviceProperty);
        set => SetValue(DeviceProperty, value);
    }

    #endregion
  
    #region Devices menu events

    void EditDevice_Click(object sender, RoutedEventArgs e)
    {
        MoManager.Instance.DeviceManager.Vm.EditCommand.Execute(Device ?? FirstRelatedItem as DeviceVm);
    }

    void DeleteDevice_Click(object sender, RoutedEventArgs e)
    {
        // Unlike edit, which gets the device as is, delete gets the device passed through Yield.
        MoManager.Instance.DeviceManager.Vm.DeleteCommand.Execute((Device ?? FirstRelatedItem as DeviceVm).Yield());
    }

    #endregion
}
