/*
 * Shows a channel list for the music television tab, with an outer tab class that builds the view
 * and passes the business logic into it. The list is empty until SetBusinessLogic runs: that call
 * creates the playlist wrapper, sets the data context, adds a descending rating sort to the
 * all-channels view and opens in favorites mode. The list switches between favorite channels,
 * which can be reordered by dragging, and all channels, which cannot. Adding a channel goes
 * through a modal dialog, and on success the new channel is selected and scrolled into view.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.ComponentModel;
using System.Collections.ObjectModel;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using MusicTelevision;

namespace CytaRo
{
    //****************************************************
    // TabMusicTelevisionNormalView
    //****************************************************
	//
	public partial class TabMusicTelevisionNormalView : UserControlEx
	{
        /// <summary>
        /// Null until SetBusinessLogic runs; commandMenuMTV receives this wrapper only from that
        /// call.
        /// </summary>
        private PlayListForListBoxImpl     playList;
        private MusicTelevisionBusinessLogic businessLogic;

        //****************************************************
        // Constructor
        //****************************************************
        //
        public TabMusicTelevisionNormalView()
        {
            using (new ScopedTraceNET("TabMusicTelevisionNormalView ctor"))
            {
                using (new ScopedTraceNETSafe("TabMusicTelevisionNormalView.InitializeComponent", this))
                {
                   using (new ScopedTraceNETSafe("InitializeComponent", this))
                   {
                       InitializeComponent();
                   }
                }
                // The list only reports a drag result; this handler applies the move to the bound
                // collection.
                listChannels.ItemsReordered   += listFavChannels_ItemsReordered;
                // Set the attached context menu for the MoreCommands WPFToggleButtonWithContextMenu.
                buttonMenuMoreCommands.attachContextMenu(GUIUtils.GetResource("contextMenuMoreCommands", Resources) as ContextMenu, null);             
            }
        }

        private void listFavChannels_ItemsReordered(object sender, RoutedEventArgs e)
        {
            // The cast yields null when ItemsSource is not an ObservableCollection of
            // TelevisionGenericItem, and the drag result is then dropped without changing data.
            ObservableCollection<MusicTelevision.TelevisionGenericItem> list = listChannels.ItemsSource
                as ObservableCollection<MusicTelevision.TelevisionGenericItem>;

            if (list != null)
            {
                // Dragging the item at index 3 to index 0 calls Move(3, 0), which shifts the
                // former items 0 to 2 down by one place.
                list.Move(listChannels.OriginalItemIndex, listChannels.FinalItemIndex);
            }
        }
    

        //****************************************************
        // SetBusinessLogic
        //****************************************************
        //
        public void SetBusinessLogic(MusicTelevisionBusinessLogic businessLogic)
        {
            this.businessLogic = businessLogic;
            playList           = new PlayListForListBoxImpl("MUSIC TELEVISION", "MultiSelectionItemDisplayData_Summary_MusicTelevision", listChannels, businessLogic);
            playList.HandleTrackEndedNotification = false;

            DataContext = businessLogic.DataModel;

            // Turn on Sorting
            var view = CollectionViewSource.GetDefaultView(businessLogic.DataModel.AllChannels);
            view.SortDescriptions.Add(new SortDescription("Rating", ListSortDirection.Descending));

            // The tab starts in favorites mode.
            showOnlyFavoriteChannels(true);


            // Guarded because the command menu element may be absent.
            if (commandMenuMTV != null)
            {
                commandMenuMTV.BusinessLogic= businessLogic;
                commandMenuMTV.PlayList = playList;
            }
        }

        //****************************************************
        // showOnlyFavoriteChannels
        //****************************************************
        //
        private void showOnlyFavoriteChannels(bool value)
        {
            // Reads businessLogic, so calling this before SetBusinessLogic throws a
            // NullReferenceException.
            listChannels.ItemsSource = value ? businessLogic.DataModel.FavoriteChannels : businessLogic.DataModel.AllChannels;
            // Drag reordering is turned on only while favorites are shown.
            listChannels.setAllowDragNDrop(value);
        }

        //****************************************************
        // menuItemAddChannels_Click
        //****************************************************
        //
        private void menuItemAddChannels_Click(object sender, RoutedEventArgs e)
        {
            AddChannel addChannelDialog = new AddChannel(businessLogic);
            addChannelDialog.Owner      = Application.Current.MainWindow;

            bool? result = addChannelDialog.ShowDialog();
            // ShowDialog returns a nullable bool, and only an explicit true counts as success; a
            // false or null result skips the selection step.
            if (result.HasValue && result.Value)
            {
                TelevisionChannel addedChannel = addChannelDialog.m_itcAddedChannel;
                if (addedChannel != null)
                {
                    // Clearing first makes the new channel the only selected item.
                    listChannels.SelectedItems.Clear();
                    listChannels.SelectedItems.Add(addedChannel);
                    listChannels.ScrollIntoView(addedChannel);
                    addedChannel = null;
                }
            }
            addChannelDialog = null;

            // Focus goes back to the list whether or not a channel was added.
            listChannels.Focus();
        }

        //****************************************************
        // HeaderButton_Click
        //****************************************************
        //
        private void HeaderButton_Click(object sender, RoutedEventArgs e)
        {
            // The header button shows all channels and turns off drag reordering.
            showOnlyFavoriteChannels(false);
        }

        //****************************************************
        // btnHome_Click
        //****************************************************
        //
        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            // The home button goes back to favorites and turns reordering on again.
            showOnlyFavoriteChannels(true);
        }
    }


    //****************************************************
    // TabMusicTelevision
    //****************************************************
    //
    class TabMusicTelevision : WpfTormeraTab<TabMusicTelevisionNormalView, FrameworkElement> {
       public TabMusicTelevision(TormeraTabInitializationData initData) {
          using (new ScopedTraceNET("TabMusicTelevision")) {
             this.normalView = new TabMusicTelevisionNormalView();
             // The simple view is an empty element, and InitCommonViewsSettings runs only after
             // both views exist.
             this.simpleView = new FrameworkElement();
             this.InitCommonViewsSettings(initData, true, null);
          }
       }

       public void SetBusinessLogic(MusicTelevisionBusinessLogic businessLogic) {
           this.normalView.SetBusinessLogic(businessLogic);
       }
    }
}
