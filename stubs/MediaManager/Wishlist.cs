// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Wishlist
{
    public partial class ArtistWish
    {

        public ArtistWish(string arg1, string artist)
        {
            Uid = arg1;
            Artist = artist;
        }
        public ArtistWish()
        {
        }
    }

    public partial class BaseWish
    {
        public static System.Action<object, object> wishOperationHandler { get; set; } = (wishItems, operation) => { };

        public object Uid { get; set; }

        public string Artist { get; set; }

        public string Title { get; set; }
    }

    public partial interface IArtistBrowserOpener
    {
        void openArtistBrowser(string searchForSimilarArtists);
    }

    public partial interface IWishableItem
    {

        Wishlist.GetWishItem getWishItem();
        bool isWished();
    }

    public partial interface IWishesTabBusinessLogic
    {
        void retrieveWishedTagsForTrack(string text, string text2, out string artist, out string album, out string title);
    }

    public partial class TrackWish
    {

        public TrackWish(object trackUID, string artist, string title)
        {
            Uid = trackUID;
            Artist = artist;
            Title = title;
        }
        public TrackWish()
        {
        }
    }

    public partial class WishesAndSearchBusinessLogicBase
    {

        public void selectFavlistItemInCurrentTab()
        {
        }

        public void stopProgressTimer()
        {
        }

        public void startProgressTimer()
        {
        }

        public void refreshCurrentSearch(bool arg1)
        {
        }

        public void searchNewProposal(BelsaTra.ArtistBrowser.SearchProposalItem searchProposal, SearchMusic.SearchTabType? tab)
        {
        }

        /// <summary>Makes the method the wishes' current sort method; true when it changed.</summary>
        public bool changeSortOrder(TormeraComponents.WishesSortMethod arg1)
        {
            if (arg1 == BelsaTra.Utils.WishesViewData.Instance.CurrentSortMethod)
                return false;
            BelsaTra.Utils.WishesViewData.Instance.CurrentSortMethod = arg1;
            return true;
        }

        public void deleteWishlistItem(WishlistItem wishlistItem)
        {
        }

        public void getNewNameAndRenameWishlist(WishlistItem hitWish)
        {
        }

        public void switchToWishlist(WishlistItem newSel, bool arg2, bool arg3, object arg4)
        {
        }

        public void openCommunityUrl()
        {
        }

        public void importWishlistFromFile(string fileName, object arg2, bool shouldAskIfDedicated)
        {
        }

        public string openOpenWishlistDialog()
        {
            return default;
        }

        public void createAndSelectNewWishlist()
        {
        }

        /// <summary>The interfaces of the kernel that the start built (there is one kernel).</summary>
        public TormeraComponents.ITormeraInterfaces getTormeraInterfaces()
        {
            return (TormeraComponents.ITormeraInterfaces)TormeraComponents.TormeraKernelBase.Instance.GetTormeraInterfaces();
        }

        private System.Action<string> artistBrowserOpenerAction;

        public void setArtistBrowserOpenerAction(System.Action<string> showArtistBrowser)
        {
            artistBrowserOpenerAction = showArtistBrowser;
        }

        /// <summary>Adds one wish item per wish to the current wishlist's list.</summary>
        public void addWishesToTheCurrentWishlist(System.Collections.Generic.List<Wishlist.BaseWish> arg1)
        {
            var items = ((BelsaTra.Utils.WishesTabDataModel)DataModel).WishesTree.VisibleItems;
            foreach (var wish in arg1)
                items.Add(new TormeraComponents.WishItem
                {
                    Artist = wish.Artist,
                    Title = wish.Title,
                    WishUID = wish.Uid,
                    IsTrack = wish is TrackWish,
                    ItemType = wish is TrackWish ? TormeraComponents.WishItemType.Wish_Track : TormeraComponents.WishItemType.Artist,
                });
        }

        public void applyHistoryItemInTopArtists(BelsaTra.ArtistBrowser.SearchHistoryItem_TopArtists arg1)
        {
        }

        /// <summary>The search and wishes data model: the wishes tab's, which is also the search's.</summary>
        public SearchMusic.SearchMusicDataModel DataModel { get; set; } = new BelsaTra.Utils.WishesTabDataModel();
        /// <summary>Makes the proposal the main item of the current tab; true when the selection changed.</summary>
        public bool selectMainItemInCurrentTab(BelsaTra.ArtistBrowser.SearchProposalItem proposal, bool arg2)
        {
            // No proposal (the server found none) selects nothing; the music zoom takes only
            // albums, artists and compilations.
            if (proposal == null || proposal == DataModel.MainItemSelection)
                return false;
            if (DataModel.IsMusicZoomTabSelected
                && proposal.SearchProposalType != BelsaTra.ArtistBrowser.SearchProposals.ALBUM
                && proposal.SearchProposalType != BelsaTra.ArtistBrowser.SearchProposals.ARTIST
                && proposal.SearchProposalType != BelsaTra.ArtistBrowser.SearchProposals.COMPILATION)
                return false;
            DataModel.MainItemSelection = proposal;
            DataModel.actionOnMainItemChanged?.Invoke();
            return true;
        }

        public void pasteWishesToWishlist(WishlistItem hitWish, object clipboard)
        {
        }

        public object MyClientUID { get; set; }

        public void uploadWishlistToCommunity(object wishlistUID)
        {
        }

        public static void saveWishlistToFile(object wishlistUID, string fileName)
        {
        }

        public string openSaveWishlistAsDialog(object wishlistName)
        {
            return default;
        }

        public void importWishlistFromSpotify(object spotifyLink)
        {
        }

        private System.Action pluginsInitializedGUIAction;

        public void setGUIActions(object checkNewSearchPlugins, System.Windows.Media.Animation.Storyboard resource, object updateScrollPosition, object selectExpandedItem, System.Action pluginsInitializedAction)
        {
            pluginsInitializedGUIAction = pluginsInitializedAction;
        }

        /// <summary>The proposals that this tab adds for the typed text (at most maxCount).</summary>
        public global::jData.media.SearchProposalResults getCustomSearchProposalResults(string txt, int maxCount)
        {
            return null;
        }

        public global::RSControls.ContextMenu_StaysOpen createProposalsBrowsingUserControl()
        {
            return new global::RSControls.ContextMenu_StaysOpen();
        }
    }

    public partial class WishesTabBusinessLogic
    {

        public void switchToWishlist(WishlistItem wishlistItem, bool arg2, bool arg3)
        {
        }

        public string MyClientUID { get; set; }

        public void deleteWishlistItem(WishlistItem wishlistItem)
        {
        }

        public void getNewNameAndRenameWishlist(WishlistItem wishlistItem)
        {
        }
        public BelsaTra.Utils.WishesTabDataModel WishesTabDM { get; set; }

        public static void saveWishlistToFile(object wishlistUID, string filePath)
        {
        }

        public string openSaveWishlistAsDialog(object wishlistName)
        {
            return default;
        }

        public void pasteWishesToWishlist(WishlistItem wishlistItem, object clipboard)
        {
        }

        public void cloneAndSelectWishlist(object wishlistUID)
        {
        }
    }

    public partial class WishlistChangesNotifier
    {
        public void AddWishlistChangesListener(BelsaTra.RSControls.TormeraIconWindow arg1)
        {
        }
    }

    public partial class WishlistMenuCommand
    {
    }

    public partial class WishlistsMenu
    {

        public WishlistsMenu(Wishlist.WishesAndSearchBusinessLogicBase bl, object buttonWishlists, object buttonWishlists2)
        {
        }
        public WishlistsMenu()
        {
        }
    }

}

namespace Wishlist
{
    public partial class GetWishItem
    {
        public string WishUid { get; set; }
    }
}
