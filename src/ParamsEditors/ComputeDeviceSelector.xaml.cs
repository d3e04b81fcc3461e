using BelsaTra.RSControls;

namespace CytaRo.ParamsEditors
{
    /// <summary>
    /// Interaction logic for ComputeDeviceSelector.xaml
    /// </summary>
    public partial class ComputeDeviceSelector : WPFComboBox
    {
        /// <summary>
        /// Combo box for choosing a compute device.
        /// </summary>
        public ComputeDeviceSelector()
        {
            InitializeComponent();
        }
    }
}
