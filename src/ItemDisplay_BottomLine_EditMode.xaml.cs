/*
 * Plain user control whose code only loads its XAML layout, with no logic.
 */
using BelsaTra.RSControls;
using System.Windows.Controls;

namespace CytaRo
{
    public partial class ItemDisplay_BottomLine_EditMode : UserControl
    {
        public ItemDisplay_BottomLine_EditMode()
        {
            InitializeComponent();
        }
    }
}
