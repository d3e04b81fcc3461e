/*
 * Code-behind for the normal-size read-only item view, which only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ItemDisplay
{
    /// <summary>
    /// Interaction logic for NormalSize_ReadOnly.xaml
    /// </summary>
    public partial class NormalSize_ReadOnly : UserControl
    {
        public NormalSize_ReadOnly()
        {
            InitializeComponent();
        }
    }
}
