/*
 * Handles the clicks and submenu loads of an advanced context menu for radio list items, passing
 * each action on to the business logic, the favorites singletons or helper dialogs. Every handler
 * reads its targets from the sender menu item: single-item actions take FirstRelatedItem,
 * multi-item actions take RelatedItems filtered by type. Most handlers use the businessLogic field
 * directly, so BusinessLogic has to be assigned before the menu is used. Favorites actions first
 * turn the selected items into stream UIDs through GetUids and then await the async favorites
 * calls.
 */
using TormeraComponents;
using TormeraComponents.AutoRipContext;
using TormeraComponents.Favorites;
using TormeraComponents.Radio_Database;
using TormeraComponents.Utils;
using AutoRip;
using GlobalPlayer;
using BelsaTra.RSControls.CommandMenuFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CytaRo.TabAutorip
{
    /// <summary>
    /// Interaction logic for CommandMenuAdvancedOperations.xaml
    /// </summary>
    public partial class CommandMenuAdvancedOperations : CommandMenu
    {
        public CommandMenuAdvancedOperations()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backing field that most handlers read directly; it stays null until BusinessLogic is
        /// assigned.
        /// </summary>
        private RTBusinessLogic businessLogic;

        public RTBusinessLogic BusinessLogic
        {
            get { return businessLogic; }
            set
            {
                businessLogic = value;
                // Raises change notification so bindings on BusinessLogic pick up the new
                // instance.
                OnPropertyChanged("BusinessLogic");
            }
        }

        private PlayListForListBoxImpl playList;

        public PlayListForListBoxImpl PlayList
        {
            get { return playList; }
            set
            {
                playList = value;
                // Keeps the play/stop item's playlist in step with the one this menu uses when
                // showing a station.
                this.PlayStopMenuItem.PlayList = value;
            }
        }

        public bool IsShowStationVisible
        {
            get
            {
                // Visibility is the only state kept, so both Collapsed and Hidden read back as
                // false.
                return (this.ShowStationCommandMenuItem.Visibility == System.Windows.Visibility.Visible);
            }
            set
            {
                this.ShowStationCommandMenuItem.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }

        private void RecordCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Same call as the continuous-recording handler, but with the flag set to false.
            businessLogic.StartRTListItemRipping(GetItems<RTListServerItem>(sender).ToList(), false);
        }

        private void StopRecordingCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Uses the untyped GetItems, so every RTListItem in the selection is passed, not only
            // server items.
            businessLogic.UserStopRTItemRipping(this.GetItems(sender).ToList());
        }

        private void ShowStationCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Only the first related item is used even when several are selected; if it is not a
            // server item, the click does nothing.
            RTListServerItem firstItem = this.GetItem<RTListServerItem>(sender);
            if (firstItem != null)
                OnShowStation(firstItem);
        }

        /// <summary>
        /// Virtual so that a derived menu can change how a station is shown.
        /// </summary>
        protected virtual void OnShowStation(RTListServerItem item)
        {
            RadioStationsListBox.NavigateToSingleStation_and_StartPlaying(businessLogic, playList, item);
        }

        private async void AddToFavoriteCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var uids = GetUids(sender);
            // Targets whichever list the shared favorites model currently has active.
            await FavoritesBusinessLogic.Instance.AddAsync(FavoritesDataModel.Instance.ActiveList, uids);
        }

        private async void AddToOtherFavoriteCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            FavoriteListItem favlist;

            // The target list comes from the data context of the submenu entry that raised the
            // event (OriginalSource), not from sender; if that entry's context is not a
            // FavoriteListItem, nothing is added.
            if ((favlist = (e.OriginalSource as CommandMenuItem)?.DataContext as FavoriteListItem) != null)
            {
                var uids = GetUids(sender);
                await FavoritesBusinessLogic.Instance.AddAsync(favlist, uids);
            }
        }

        private async void RemoveFromFavoriteCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var uids = GetUids(sender);
            await FavoritesBusinessLogic.Instance.RemoveAsync(FavoritesDataModel.Instance.ActiveList, uids);
        }

        private async void RemoveFromOtherCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var uids = GetUids(sender);
            await FavoritesBusinessLogic.Instance.RemoveFromOtherAsync(FavoritesDataModel.Instance.ActiveList, uids);
        }

        private async void RemoveFromAllCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var uids = GetUids(sender);
            await FavoritesBusinessLogic.Instance.RemoveFromAllAsync(FavoritesDataModel.Instance.ActiveList, uids);
        }

        /// <summary>
        /// Rebuilds the history submenu on every load, so it shows the current song history of the
        /// first selected station.
        /// </summary>
        private void SaveFromHistoryCommandMenuItem_Loaded(object sender, RoutedEventArgs e)
        {
            CommandMenuItem cmiSaveOwnSong = sender as CommandMenuItem;
            // Clearing first stops repeated loads from stacking duplicate entries.
            cmiSaveOwnSong.Items.Clear();

            RTListServerItem rTListServerItem = this.GetItem<RTListServerItem>(sender);

            // If there is no server item, the submenu stays empty.
            if (rTListServerItem == null) return;

            List<HistoryTrack> mlht = businessLogic.GetSongHistoryForStreamIdForContextMenu(rTListServerItem.StreamItem.StreamUID);

            foreach (HistoryTrack ht in mlht)
            {
                CommandMenuItem moreParent = new CommandMenuItem();

                RadioStationsListBox.UpdateHistoryMenuItem(ht, businessLogic, moreParent);

                // Child entries share the parent's related items, so their own handlers see the
                // same selection.
                moreParent.RelatedItems = cmiSaveOwnSong.RelatedItems;
                cmiSaveOwnSong.Items.Add(moreParent);
            }
        }

        private void BanStationCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            businessLogic.RadioFavBsLogic.AddStationsBlackList(GetItems(sender).ToList());
        }

        private void UnbanStationCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            businessLogic.RadioFavBsLogic.RemoveStationsFromBlackList(GetItems(sender).ToList());
        }

        private void OpenWebsiteCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            BrowsingHelper.OpenWebSite(this.GetItem<RTListServerItem>(sender)?.StreamItem.WebSite);
        }

        private void ShareStationCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            ShareOnFacebookDialog.ShareRadioStationOrPodcast(this.GetItem<RTListServerItem>(sender));
        }

        private void RecordContinuouslyCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            businessLogic.StartRTListItemRipping(GetItems<RTListServerItem>(sender).ToList(), true);
        }

        private void CreateScheduledRecordingCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var ripDataContext = (businessLogic.DataModel as RTDataModel).RipDataContext;

            RTListServerItem serverItem = GetItem<RTListServerItem>(sender);

            // serverItem is null when the first related item is not a server item.
            DlgRecTimerList.ShowModelessWithPopup(businessLogic.RecordingTimerBusinessLogic, ripDataContext, serverItem);
        }

        private void AddToWishlistCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            businessLogic.AddArtistsToWishList(GetItems<RTListServerItem>(sender).ToList());
        }

        private void ShowArtistInMusicCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            businessLogic.SearchMoreMusicForArtist(this.GetItem<RTListServerItem>(sender));
        }

        /// <summary>
        /// Returns null when the first related item is not an RTListItem; a sender that is not a
        /// CommandMenuItem throws on the member access.
        /// </summary>
        protected RTListItem GetItem(Object sender)
        {
            return (sender as CommandMenuItem).FirstRelatedItem as RTListItem;
        }

        protected T GetItem<T>(Object sender) where T : RTListItem
        {
            return (sender as CommandMenuItem).FirstRelatedItem as T;
        }

        protected IEnumerable<RTListItem> GetItems(Object sender)
        {
            return (sender as CommandMenuItem).RelatedItems.OfType<RTListItem>();
        }

        /// <summary>
        /// Lazy filter over the related items; callers materialize it with ToList before handing it
        /// on.
        /// </summary>
        protected IEnumerable<T> GetItems<T>(Object sender) where T : RTListItem
        {
            return (sender as CommandMenuItem).RelatedItems.OfType<T>();
        }

        /// <summary>
        /// Maps each selected item to its stream UID and drops any item without radio display data
        /// or a stream, so three items of which one has no stream give two UIDs.
        /// </summary>
        private string[] GetUids(object sender)
        {
            return GetItems(sender).Select(delegate (RTListItem i)
            {
                Radio_LivingItemDisplayData displayData = i.getDisplayItem() as Radio_LivingItemDisplayData;
                if (displayData != null)
                {
                    RadioStreamItem radioStreamItem = displayData.RadioStreamItem;
                    if (radioStreamItem != null)
                    {
                        return radioStreamItem.StreamUID;
                    }
                }
                // Null marks an item to skip; the Where filter that follows removes it.
                return null;
            }).Where(i => (i != null)).ToArray();
        }
    }
}
