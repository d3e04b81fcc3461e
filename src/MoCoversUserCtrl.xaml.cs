using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for MoCoversUserCtrl.xaml
    /// </summary>
    public partial class MoCoversUserCtrl : UserControl
    {
        /// <summary>
        /// Hosts a single cover list, which needs init before use.
        /// </summary>
        public MoCoversUserCtrl()
        {
            InitializeComponent();
        }
    }
}
