/*
 * Code-behind for a user control that only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public partial class TabWishesNormalView_BottomStatusPanel : UserControl
    {
        public TabWishesNormalView_BottomStatusPanel()
        {
            InitializeComponent();
        }
    }
}
