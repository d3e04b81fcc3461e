/*
 * Code-behind whose only logic makes a click inside a tab toggle that tab's selection.
 */
using System.Windows;
using System.Windows.Controls;
using MediaManager;
using BelsaTra.Utils;

namespace CytaRo.MediaManager.DeviceConfig
{
    /// <summary>
    /// Interaction logic for MediaOutputConfigUserControl.xaml
    /// </summary>
    public partial class MediaOutputConfigUserControl : UserControl
    {

        public MediaOutputConfigUserControl()
        {
            InitializeComponent();
        }



        private void TabItem_Click(object sender, RoutedEventArgs e)
        {
            // Finds the TabItem that contains the clicked element; clicking a selected tab
            // deselects it, and with no enclosing TabItem nothing happens.
            TabItem tabItem = (sender as FrameworkElement).FindAncestor<TabItem>();
            if (tabItem != null)
            {
                tabItem.IsSelected = !tabItem.IsSelected;
            }
        }
    }
}
