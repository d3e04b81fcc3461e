/*
 * User control for one of two devices. When loaded, it takes the shared tab business logic and
 * binds its main grid to the first or second device view model, as chosen by IsSecondDevice. It
 * also registers itself as a drag-and-drop target that exports to that device. Pressing the
 * select-device button creates the device config menu on first use and shows it, and releasing the
 * button releases the menu's capture.
 */
using MOP;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo
{
  /// <summary>
  /// Interaction logic for MoDeviceUserCtrl.xaml
  /// </summary>
  public partial class MoDeviceUserCtrl : UserControl
  {
    public MoDeviceUserCtrl()
    {
      using (new ScopedTraceNET("MoDeviceUserCtrl.InitializeComponent"))
      {
        InitializeComponent();
      }
      buttonSelectDevice.PreviewMouseLeftButtonDown += buttonSelectDevice_PreviewMouseLeftButtonDown;
      buttonSelectDevice.PreviewMouseLeftButtonUp += buttonSelectDevice_PreviewMouseLeftButtonUp;
      this.Loaded += new RoutedEventHandler(FirstDeviceUserCtrl_Loaded);

      // A data context that is not a MoDeviceViewModel is cleared by setting it locally to null.
      if (!(this.DataContext is MoDeviceViewModel))
        this.DataContext = null;
    }


    void FirstDeviceUserCtrl_Loaded(object sender, RoutedEventArgs e)
    {
      // Without the shared business logic, nothing is bound or registered and businessLogic stays
      // null for the menu.
      if (MoTabHolder.MoTabBusinessLogic != null)
      {
        businessLogic = MoTabHolder.MoTabBusinessLogic;
        if (IsSecondDevice)
          mainGrid.DataContext = MoTabHolder.MoTabBusinessLogic.getViewModel().SecondDevice;
        else
          mainGrid.DataContext = MoTabHolder.MoTabBusinessLogic.getViewModel().FirstDevice;

        MoViewBehaviour.registerDropTarget(this, businessLogic, IsSecondDevice ? EImportExport.eExportToDevice2 : EImportExport.eExportToDevice1, EActionFrom.eDragDrop);

      }
    }

    #region events

    protected void buttonSelectDevice_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // The menu is created once, with the business logic captured on load.
      if (deviceConfigMenu == null)
      {
        deviceConfigMenu = new DeviceConfigMenu();
        deviceConfigMenu.init(businessLogic);
      }
      // The first argument is true for the first device and false for the second.
      deviceConfigMenu.show(IsSecondDevice == false, buttonSelectDevice, true, true);
    }
    protected void buttonSelectDevice_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
    {
      if (deviceConfigMenu != null)
        deviceConfigMenu.releaseCapture();
    }
    #endregion
    #region members
    private DeviceConfigMenu deviceConfigMenu = null;
    private IMoTabBusinessLogic businessLogic = null;

    public static readonly DependencyProperty IsSecondDeviceProperty =
        DependencyProperty.Register("IsSecondDevice", typeof(bool), typeof(MoDeviceUserCtrl));
    public bool IsSecondDevice
    {
      // The getter is private, so outside code can set the flag but not read it through this
      // property.
      private get { return (bool)GetValue(IsSecondDeviceProperty); }
      set { SetValue(IsSecondDeviceProperty, value); }
    }
    public static readonly DependencyProperty SelectDeviceButtonStyleProperty =
        DependencyProperty.Register("SelectDeviceButtonStyle", typeof(Style), typeof(MoDeviceUserCtrl));

    public Style SelectDeviceButtonStyle
    {
      get { return (Style)GetValue(SelectDeviceButtonStyleProperty); }
      set { SetValue(SelectDeviceButtonStyleProperty, value); }
    }


    #endregion
  }

}
