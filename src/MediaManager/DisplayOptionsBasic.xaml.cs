using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// Interaction logic for DisplayOptionsBasic.xaml
    /// </summary>
    public partial class DisplayOptionsBasic : UserControl
    {
        public DisplayOptionsBasic()
        {
            InitializeComponent();
        }
    }
}
