/*
 * Code-behind for a user control that only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaktionslogik für SimpleViewFrame.xaml
    /// </summary>
    public partial class SimpleViewFrame : UserControl
    {
        public SimpleViewFrame()
        {
            InitializeComponent();
        }
    }
}
