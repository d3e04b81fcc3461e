/*
 * Code-behind for a user control whose constructor only loads the layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;

using TormeraComponents;

namespace CytaRo
{
    public partial class ListHeaderFrame : UserControl
    {
        public ListHeaderFrame()
        {
            InitializeComponent();
        }
    }
}
