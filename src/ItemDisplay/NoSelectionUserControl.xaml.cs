/*
 * User control whose code-behind only loads its XAML layout.
 */
using System.Windows.Controls;

namespace CytaRo.ItemDisplay
{
    public partial class NoSelectionUserControl : UserControl
    {
        public NoSelectionUserControl()
        {
            InitializeComponent();
        }
    }
}
