/*
 * Shows the device choices inside the device menu popup. Data flows one way: init stores the popup
 * and business logic. Each update resets the shared data model, asks the business logic to fill
 * it, and refreshes the bindings. A click on an item closes the popup and reports the chosen item
 * back to the business logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace CytaRo
{
  /// <summary>
  /// Interaction logic for DeviceConfig.xaml
  /// </summary>
  public partial class DeviceConfig : UserControl
  {
    /// <summary>
    /// These two fields stay null until init runs. Every update and click handler uses them, so
    /// init must come first.
    /// </summary>
    private DeviceConfigMenu parentPopup = null;
    private MOP.IMopBusinessLogic businessLogic = null;
    private MOP.DeviceConfigDataModel deviceConfigDataModel = new MOP.DeviceConfigDataModel();

    public DeviceConfig()
    {
      InitializeComponent();
    }

    public void init(DeviceConfigMenu parentPopup, MOP.IMopBusinessLogic businessLogic)
    {
      this.parentPopup = parentPopup;
      this.businessLogic = businessLogic;
      // The same data model instance is reused for every update, so the binding is set up only
      // once.
      DataContext = deviceConfigDataModel;
    }

    public bool updateDeviceConfigData(bool isFirstDevice)
    {
      // Resetting first clears rows left over from the previously shown device.
      deviceConfigDataModel.reset();
      deviceConfigDataModel.IsFirstDevice = isFirstDevice;
      // On failure the model stays reset and no change notice is raised. The caller then leaves
      // the popup closed.
      if (businessLogic.updateDeviceConfigData(deviceConfigDataModel) == false)
        return false;

      // Notifying only after the fill refreshes all bindings once with complete data.
      deviceConfigDataModel.NotifyAll();
      return true;
    }

    //***************************************************************************
    #region event handlers
    protected void DeviceItem_MouseEnter(object sender, MouseEventArgs e)
    {
      MOP.DeviceConfigItem deviceConfigItem = (sender as FrameworkElement).DataContext as MOP.DeviceConfigItem;
      // The flag lives on the data item rather than the element, so the item's template can react
      // to it through binding.
      deviceConfigItem.IsMouseOver = true;
    }

    protected void DeviceItem_MouseLeave(object sender, MouseEventArgs e)
    {
      MOP.DeviceConfigItem deviceConfigItem = (sender as FrameworkElement).DataContext as MOP.DeviceConfigItem;
      deviceConfigItem.IsMouseOver = false;
    }

    protected void DeviceItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // The popup is closed before the selection is passed on, so it is gone by the time the
      // business logic acts on the chosen device.
      parentPopup.close();

      MOP.DeviceConfigItem deviceConfigItem = (sender as FrameworkElement).DataContext as MOP.DeviceConfigItem;
      businessLogic.onDeviceSelected(deviceConfigDataModel.IsFirstDevice, deviceConfigItem);
    }
    #endregion event handlers
  }
}
