using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for MoCopyOpProgresCtrl.xaml
    /// </summary>
    public partial class MoCopyOpProgresCtrl : UserControl
    {
        /// <summary>
        /// Empty grid; only the generated component setup runs.
        /// </summary>
        public MoCopyOpProgresCtrl()
        {
            InitializeComponent();
        }
    }
}
