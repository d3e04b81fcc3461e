/*
 * Code-behind for the SmallSize_ReadOnly view; it only loads the XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ItemDisplay
{
    /// <summary>
    /// Interaction logic for SmallSize_ReadOnly.xaml
    /// </summary>
    public partial class SmallSize_ReadOnly : UserControl
    {
        public SmallSize_ReadOnly()
        {
            InitializeComponent();
        }
    }
}
