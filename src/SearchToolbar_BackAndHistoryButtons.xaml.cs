/*
 * Code-behind for the back and history buttons, which drive navigation through an externally
 * supplied search control. The history menu is placed at the back button and rebuilt from the data
 * model's search history every time it opens. Both buttons do nothing until
 * setExternalSearchUserControl is called.
 */
using TormeraComponents;
using SearchMusic;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for SearchToolbar_BackAndHistoryButtons.xaml
    /// </summary>
    public partial class SearchToolbar_BackAndHistoryButtons : UserControl
    {
        private ContextMenu historyContextMenu = new ContextMenu();
        private SearchUserControl searchUserControl = null;

        public SearchToolbar_BackAndHistoryButtons()
        {
            InitializeComponent();
            buttonHistory.setMenuPlacementTarget(buttonBack);
            buttonHistory.attachContextMenu(historyContextMenu, null);
            historyContextMenu.Opened += historyContextMenu_Opened;
        }

        public void setExternalSearchUserControl(SearchUserControl searchUserControl)
        {
            this.searchUserControl = searchUserControl;
        }

        private void buttonBack_Click(object sender, RoutedEventArgs e)
        {
            if (searchUserControl != null)
            {
                // A null history item is passed to request a plain back step.
                searchUserControl.searchByItemFromHistory(null);
            }
        }

        private void historyContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            bool menuOpen = false;

            // The menu is rebuilt on every open, so it always reflects the current history list.
            historyContextMenu.Items.Clear();
            if (DataContext is SearchMusicDataModel && searchUserControl != null)
            {
                foreach (var searchItem in (DataContext as SearchMusicDataModel).SearchHistoryItems)
                {
                    MenuItem item = new MenuItem();
                    item.Header = searchItem.HistoryItemText;

                    // Each click handler captures its own history item.
                    var temp = searchItem;
                    item.Click += (a, b) =>
                    {
                        searchUserControl.searchByItemFromHistory(temp);
                    };

                    historyContextMenu.Items.Add(item);
                    menuOpen = true;
                }
            }
            // If no entry was added (wrong DataContext, no search control, or empty history), the
            // menu closes right away instead of showing empty.
            if (!menuOpen)
            {
                historyContextMenu.IsOpen = false;
            }
        }
    }
}
