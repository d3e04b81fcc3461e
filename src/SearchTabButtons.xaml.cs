/*
 * Code-behind for the search tab buttons: a tab click calls the actionSwitchTab delegate if the
 * owner has set one, and does nothing otherwise.
 */
using BelsaTra.RSControls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for SearchTabButtons.xaml
    /// </summary>
    public partial class SearchTabButtons : UserControlEx
    {
        public Action actionSwitchTab = null;

        public SearchTabButtons()
        {
            InitializeComponent();
        }

        private void onTabClick(object sender, RoutedEventArgs e)
        {
            if (actionSwitchTab != null)
            {
                actionSwitchTab();
            }
        }
    }
}
