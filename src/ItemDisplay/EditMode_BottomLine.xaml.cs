/*
 * Code-behind for a user control that does nothing beyond loading its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ItemDisplay
{
    /// <summary>
    /// Interaction logic for EditMode_BottomLine.xaml
    /// </summary>
    public partial class EditMode_BottomLine : UserControl
    {
        public EditMode_BottomLine()
        {
            InitializeComponent();
        }
    }
}
