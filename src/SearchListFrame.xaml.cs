/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public partial class SearchListFrame : UserControl
    {
        public SearchListFrame()
        {
            InitializeComponent();
        }
    }
}
