using System.Windows.Controls;

namespace CytaRo
{
    public partial class ItemDisplay_NoSelection : UserControl
    {
        public ItemDisplay_NoSelection()
        {
            InitializeComponent();
        }
    }
}
