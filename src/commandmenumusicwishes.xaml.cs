/*
 * Context-menu click handlers for wish list entries. Each handler first recovers the menu's target
 * WishItems through GetItem or GetItems, then hands them to the wish list data model, the music
 * organizer held by MoTabHolder, or the inherited BusinessLogic. The WishesListDataModel property
 * must be set before most handlers run, while MiniPlayerBusinessLogic may stay null. Before the
 * base class receives the related items, ReplaceRelatedItems refreshes each wish's best local
 * track information.
 */
using System.Linq;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;

using MOP;
using BelsaTra;
using BelsaTra.Utils;
using ManagedInterfaces;
using SolneTor;
using TormeraComponents;
using BelsaTra.ArtistBrowser;
using BelsaTra.RSControls.CommandMenuFramework;
using SearchMusic;

namespace CytaRo
{
    public partial class CommandMenuMusicWishes : CommandMenuMusicBase
    {
        public CommandMenuMusicWishes()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Optional; only FilterInPlaylist_Click reads it, through a null-conditional call, so
        /// leaving it unset just disables playlist filtering.
        /// </summary>
        public IMiniPlayerBusinessLogic MiniPlayerBusinessLogic { get; set; }

        #endregion Properties

        #region DependencyProperties

        /// <summary>
        ///   Identifies the WishesListDataModel dependency property.
        /// </summary>
        /// <remarks>
        /// Standard Dependency Property
        /// </remarks>
        public static readonly DependencyProperty WishesListDataModelProperty =
            DependencyProperty.Register("WishesListDataModel",
                                        typeof(WishesVisualTreeDataModel),
                                        typeof(CommandMenuMusicWishes),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Gets or sets the WishesListDataModel property. 
        /// </summary>
        public WishesVisualTreeDataModel WishesListDataModel
        {
            get { return (WishesVisualTreeDataModel)GetValue(WishesListDataModelProperty); }
            set { SetValue(WishesListDataModelProperty, value); }
        }
        #endregion DependencyProperties

        /// <summary>
        /// Only WishItem entries get updateBestLocalTrackInfo called; the same list, with any other
        /// objects untouched, goes on to the base implementation.
        /// </summary>
        protected override List<object> ReplaceRelatedItems(List<object> originalRelatedItems)
        {
            foreach (var wi in originalRelatedItems.OfType<WishItem>())
                wi.updateBestLocalTrackInfo(); 
            return base.ReplaceRelatedItems(originalRelatedItems);
        }

        #region Event handling

        private void RemoveFromWishListMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The whole selection is passed in one call rather than removed item by item.
            WishesListDataModel.removeWishItemsFromCurrentWishlist(GetItems(sender));
        }

        private void SetReviewedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            foreach (var di in GetItems(sender))
            {
                // IsReviewed changes only when setReviewedFlag returns true, so an item whose flag
                // could not be stored keeps its old state.
                if (MoTabHolder.MusicOrganizerManaged.setReviewedFlag(di.BestLocalTrackPath, true))
                {
                    di.IsReviewed = true;
                }
            }
        }

        private void UnsetReviewedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            foreach (var di in GetItems(sender))
            {
                if (MoTabHolder.MusicOrganizerManaged.setReviewedFlag(di.BestLocalTrackPath, false))
                {
                    di.IsReviewed = false;
                }
            }
        }

        private void VersionsAndDuplicatesMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var di = GetItem(sender);
            // A null item or one that is not a track falls through to false, so no dialog opens.
            if (di?.IsTrack ?? false)
                MoDuplicatesDialog.manageDuplicates(di.Artist, di.Title,
                                                    WishesListDataModel.isCurrentMediaTypeVideo());
        }

        private void EditBeginningAndEndMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // Uses only the first related item, even when several are selected.
            MoTabHolder.MusicOrganizerManaged.cutTrack(GetItem(sender).BestLocalTrackPath);
        }

        private void Copy_Click(object sender, RoutedEventArgs e)
        {
            WishesListDataModel.copyToClipboard(GetItems(sender));
        }

        private void Cut_Click(object sender, RoutedEventArgs e)
        {
            WishesListDataModel.cutToClipboard(GetItems(sender));
        }

        private void Paste_Click(object sender, RoutedEventArgs e)
        {
            // Paste takes no items from the menu; the data model decides where the clipboard
            // content goes.
            WishesListDataModel.pasteFromClipboard();
        }

        private void ShowTracksMenuItem_Click(object sender, RoutedEventArgs e)
        {
            foreach (var wi in GetItems(sender)) wi.IsExpanded = true;
            // Called once after all IsExpanded changes so the visible list is rebuilt a single
            // time for the whole selection.
            WishesListDataModel.UpdateVisibleItems();
        }

        private void CollapseTracksMenuItem_Click(object sender, RoutedEventArgs e)
        {
            foreach (var wi in GetItems(sender)) wi.IsExpanded = false;
            WishesListDataModel.UpdateVisibleItems();
        }

        private void BrowseToArtist_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var wi = GetItem(sender);
            BusinessLogic.selectMainItemInCurrentTab(
                SearchProposalItem.getArtistProposalFromCacheOrServer(wi.Artist), false);
        }

        private void BrowseToTrack_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var wi = GetItem(sender);
            ArtistTrackProposal artTrackProposal = SearchProposalItem.getArtistTrackProposalFromServer(wi.Artist,
                                                                                                        wi.Title, false);
            // getArtistTrackProposalFromServer can yield null, for example when no matching track
            // is found; the selection is then left unchanged.
            if (artTrackProposal != null)
                BusinessLogic.selectMainItemInCurrentTab((SearchProposalItem)artTrackProposal, false);
        }

        private void ShowInMyMusic_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var wi = GetItem(sender);

            // Track wishes open the artist inside the My Music view of the TopArtists tab; other
            // wishes select the artist directly and switch to the artist information view.
            if (wi is Track_WishItemDataModel)
            {
                // The flag and the selected tab are set before applyHistoryItemInTopArtists runs,
                // so the history item is applied with TopArtists already selected.
                MainWndStatus.Instance.ShowUserControlInWishesTab = true;
                BusinessLogic.DataModel.SelectedTab = SearchTabType.TopArtists;
                ArtistProposal ap = SearchProposalItem.getArtistProposalFromCacheOrServer(wi.Artist);
                BusinessLogic.applyHistoryItemInTopArtists(
                    new SearchHistoryItem_TopArtists(new SpecialProposal_MyMusic(), ap));
            }
            else
            {
                BusinessLogic.selectMainItemInCurrentTab(
                    new ArtistProposal(wi.Artist, wi.WishUID), false);
                // Stores the wish UID as the last selected top artist alongside the artist
                // proposal built from the same UID.
                BusinessLogic.DataModel.LastSelectedTopArtistUid = wi.WishUID;
                // Devices are shown only when the first device is not already visible.
                if (!MoTabHolder.MoTabBusinessLogic.getViewModel().UIState.IsVisibleFirstDevice)
                    MoTabHolder.MoTabBusinessLogic.showDevices(ShowDevices.ShowWithoutUpdates);
                // If this menu is not inside a TabMusicNormalView the ancestor is null and the
                // view switch is skipped.
                var ancestor = GUIUtils.FindAncestor<TabMusicNormalView>(this);
                ancestor?.onTabViewButtonClicked(TormeraTabViews.ArtistInformation);
            }
        }

        private void FilterInPlaylist_Click(object sender, RoutedEventArgs e)
        {
            var wi = GetItem(sender);
            string plf = wi?.PlaylistFilteringValue;
            // The filter is applied only for a non-empty value; a null item yields a null value
            // and is skipped the same way.
            if (!string.IsNullOrEmpty(plf))
                MiniPlayerBusinessLogic?.setMPFilter(plf);
        }

        #endregion Event handling

        #region Internal stuff

        private WishItem GetItem(object sender)
        {
            // Expects the sender to be a CommandMenuItem and returns its first related item, or
            // null when that item is not a WishItem.
            return (sender as CommandMenuItem).FirstRelatedItem as WishItem;
        }

        private IEnumerable<WishItem> GetItems(object sender)
        {
            // Filters the related items to WishItems and copies them with ToList, so handlers
            // iterate a snapshot rather than the menu's own list.
            return ((List<object>)(sender as CommandMenuItem).RelatedItems).OfType<WishItem>().ToList();
        }

        #endregion Internal stuff

    }
}
