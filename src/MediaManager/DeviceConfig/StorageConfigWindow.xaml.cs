/*
 * A dialog whose data context is a DeviceEditorVm. OK and the left button forward to the view
 * model's OkCommand and BackCommand, and the null-conditional calls do nothing when either is
 * absent. On load, the window's height is capped to fit its screen.
 */
using MediaManager.DeviceConfig;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;



namespace CytaRo.MediaManager.DeviceConfig
{
    /// <summary>
    /// Interaction logic for StorageConfigWindow.xaml
    /// </summary>
    public partial class StorageConfigWindow : WPFDialog
    {
        public StorageConfigWindow()
        {
            InitializeComponent();
            this.SetWindowOwner_MainWnd();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Caps the height 100 units below the height of the window's screen.
            MaxHeight = this.GetMyScreen().Height - 100;
        }

        protected override void OnOk()
        {
            (DataContext as DeviceEditorVm)?.OkCommand?.Execute(null);
        }

        protected override void OnLeftButtonClick()
        {
            // Runs the base handling first, then the view model's BackCommand.
            base.OnLeftButtonClick();
           
            (DataContext as DeviceEditorVm)?.BackCommand?.Execute(null);
        }
    }
}
