using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// Interaction logic for DeviceColorBorder.xaml
    /// </summary>
    public partial class DeviceColorBorder : UserControl
    {
        public DeviceColorBorder()
        {
            InitializeComponent();
        }
    }
}
