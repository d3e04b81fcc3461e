/*
 * A command menu for TV programme items. The constructor loads the XAML and sets ItemType to
 * TVProgramItem, and the Show command's click passes the menu item's first related item to
 * OnShowTV, which navigates the main window to the TV tab. BusinessLogic raises a change
 * notification when set, so XAML bindings follow it. PlayList has no notification.
 */
using System.Windows;
using BelsaTra.RSControls.CommandMenuFramework;
using ManagedInterfaces;
using TVPrograms;

namespace CytaRo
{
    /// <summary>
    /// Command menu of the TV programmes (TV tab list, dashboard, item display).
    /// </summary>
    public partial class CommandMenuTV : CommandMenu
    {
        private TVProgramsBusinessLogic businessLogic;

        public CommandMenuTV()
        {
            InitializeComponent();
            ItemType = typeof(TVProgramItem);
        }

        public TVProgramsBusinessLogic BusinessLogic
        {
            get { return businessLogic; }
            set
            {
                businessLogic = value;
                OnPropertyChanged("BusinessLogic");
            }
        }

        public PlayListForListBoxImpl PlayList { get; set; }

        public bool IsShowCommandVisible
        {
            get { return ShowCommand.Visibility == Visibility.Visible; }
            // The setter uses Collapsed rather than Hidden, so a hidden Show command takes no
            // layout space. The getter reports false for both Collapsed and Hidden.
            set { ShowCommand.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        void ShowCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // A first related item that is not a TVProgramItem reaches OnShowTV as null because of
            // the as cast.
            OnShowTV((sender as CommandMenuItem).FirstRelatedItem as TVProgramItem);
        }

        /// <summary>
        /// Shows the programme in the TV tab.
        /// </summary>
        protected virtual void OnShowTV(TVProgramItem tvItem)
        {
            TormeraComponents.MainWndBase.NavigateToItemFromOtherTab(TormeraTabViews.TabTV, tvItem);
        }
    }
}
