/*
 * Code-behind for a user control whose constructor only loads its XAML-defined content; it adds no
 * behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for FillStateControl.xaml
    /// </summary>
    public partial class FillStateControl : UserControl
    {
        public FillStateControl()
        {
            InitializeComponent();
        }
        
    }
}
