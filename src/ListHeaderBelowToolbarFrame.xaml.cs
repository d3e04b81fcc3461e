/*
 * Code-behind for a user control; the constructor only builds its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public partial class ListHeaderBelowToolbarFrame : UserControl
    {
        public ListHeaderBelowToolbarFrame()
        {
            InitializeComponent();
        }
    }
}
