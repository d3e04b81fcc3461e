/*
 * Code-behind whose constructor only loads the control's XAML.
 */
using System.Windows.Controls;

namespace CytaRo.MediaManager.DeviceConfig
{
    /// <summary>
    /// Interaction logic for USBConfigUserControl.xaml
    /// </summary>
    public partial class USBConfigUserControl : UserControl
    {
        public USBConfigUserControl()
        {
            InitializeComponent();
        }
    }
}
