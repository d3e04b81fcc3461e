/*
 * Code-behind for a sub-header user control that adds no logic beyond loading its XAML layout.
 */
using System.Windows.Controls;
using DragDropManager;
using TormeraComponents.Home;
using System.Windows;

namespace CytaRo.HomeViewControls
{
    /// <summary>
    /// Interaction logic for HomeSubHeaderUserControl.xaml
    /// </summary>
    public partial class HomeSubHeaderUserControl : UserControl
    {
        public HomeSubHeaderUserControl()
        {
            InitializeComponent();
        }
    }
}
