/*
 * Code-behind for a WPF user control that adds no logic beyond loading its layout defined in XAML.
 */
using TormeraComponents;
using TormeraComponents.Templist;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ItemDisplay
{
    /// <summary>
    /// Interaction logic for CoverUserControl.xaml
    /// </summary>
    public partial class CoverUserControl : UserControl
    {
        public CoverUserControl()
        {
            this.InitializeComponent();
        }
    }
}
