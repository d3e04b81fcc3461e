/*
 * Code-behind that only loads the control's XAML layout.
 */
using System.Windows.Controls;

namespace CytaRo
{
    public partial class ItemDisplay_SecondLine : UserControl
    {
        public ItemDisplay_SecondLine()
        {
            InitializeComponent();
        }
    }
}
