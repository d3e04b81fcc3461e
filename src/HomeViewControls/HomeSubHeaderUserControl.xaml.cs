using System.Windows.Controls;
using DragDropManager;
using TormeraComponents.Home.ViewModels.HomeItem;
using TormeraComponents.Home;
using System.Windows;
using TormeraComponents.HomeItem;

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
