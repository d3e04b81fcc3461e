/*
 * Builds favorite add and remove entries into a command menu and supplies helpers for favorite
 * styles and item uids. FavorCommandMenuSpecialItem stays hidden among its parent's items;
 * whenever its related items change it deletes the entries it inserted last time and inserts new
 * ones right after itself. Which entries it inserts depends on how many favorite lists exist. Each
 * entry carries a filter that decides its visibility from whether the related items' uids are on a
 * list, and each click gathers uids and calls FavoritesBusinessLogic. GlobalMenuFavoritesHelper
 * adds style-editing items to a context menu, and GenericFavUidProvider maps known item types to
 * uid strings.
 */
using TormeraComponents;
using TormeraComponents.AutoRipContext;
using TormeraComponents.Favorites;
using NewArtistBrowser;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using SearchMusic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Wishlist;


namespace CytaRo.Favorites
{
    public class FavorCommandMenuSpecialItem : CommandMenuItem_OnlyShortcut
    {
        /// <summary>
        /// Records every first-level entry this item inserted into the parent, so the next rebuild
        /// can remove them. Submenu children are not recorded because they are held inside a
        /// recorded entry.
        /// </summary>
        private List<CommandMenuItem> addedItems = new List<CommandMenuItem>();

        public IFavUidProvider FavUidProvider { get; set; } = GenericFavUidProvider.Instance;
        public bool UseFavIcons { get; set; } = true;
        /// <summary>Add Favorite</summary>
        public string FavAddCaption { get; set; } = GUIUtils.GetStringResource("cmf_Fav_Add");
        /// <summary>Add To Favorite</summary>
        public string FavAddToCaption { get; set; } = GUIUtils.GetStringResource("cmf_Fav_AddTo");
        /// <summary>Add To {0}</summary>
        public string FavAddToStringFormat { get; set; } = GUIUtils.GetStringResource("cmf_Fav_AddTo_StringFormat");
        /// <summary>Remove Favorite</summary>
        public string FavRemoveCaption { get; set; } = GUIUtils.GetStringResource("cmf_Fav_Remove");
        /// <summary>Remove From Favorite</summary>
        public string FavRemoveFromCaption { get; set; } = GUIUtils.GetStringResource("cmf_Fav_RemoveFrom");
        /// <summary>Remove From {0}</summary>
        public string FavRemoveFromStringFormat { get; set; } = GUIUtils.GetStringResource("cmf_Fav_RemoveFrom_StringFormat");

        public FavorCommandMenuSpecialItem()
        {
            // The item itself never shows; it only marks the position where the generated entries
            // are inserted.
            Visibility = Visibility.Collapsed;
        }

        /// <summary>Provides an opportunity to set related item other than what resides in the item's data context while it is used within a <see cref="CommandMenuItemCollection"/>.</summary>
        /// <remarks>General precedence is: <see cref="RelatedItemsOverride"/> -> DataContext -> <see cref="CommandMenuItemCollection.RelatedItems"/>.</remarks>
		public List<object> RelatedItemsOverride
        {
            get => (List<object>)GetValue(RelatedItemsOverrideProperty);
            set => SetValue(RelatedItemsOverrideProperty, value);
        }

        public static readonly DependencyProperty RelatedItemsOverrideProperty = DependencyProperty.Register("RelatedItemsOverride", typeof(List<object>), typeof(FavorCommandMenuSpecialItem));
		public bool AddGestures { get; set; } = false;
		public CommandTypes? CommandTypeForExpandableItems { get; set; }
		/// <summary>
		/// When favoring is unavailable this yields an empty list, and CreateFavItems then returns
		/// before adding any entry. Otherwise the override wins over the base source.
		/// </summary>
		protected override List<object> InitialRelatedItems =>
			!TormeraInfo.Instance.CanFavor ? new List<object>() : RelatedItemsOverride ?? base.InitialRelatedItems;

		/// <summary>
		/// Order matters: old entries are removed first so they do not pile up, then new ones are
		/// created, and then they and all their descendants get their related items reset so their
		/// filters see the current set. Only after that is the parent view refreshed.
		/// </summary>
		protected override void OnRelatedItemsChanged()
        {
            base.OnRelatedItemsChanged();

            var parent = ParentItem;
            addedItems.ForEach(i => parent.Items.Remove(i));
            addedItems.Clear();

            CreateFavItems();

            // Concat plus Distinct resets every new item and every descendant exactly once.
            addedItems.Concat(addedItems.SelectMany(i => i.AllChildren)).Distinct().ToList().ForEach(i => i.ResetRelatedItems());

            parent.RefreshViews();
        }

        private void CreateFavItems()
        {
            // With no related items nothing is built. A single item without a uid also builds
            // nothing, but several items proceed even if none has a uid, and the filters then hide
            // the entries.
            if (RelatedItems.Count == 0) return;
            IFavUidProvider favUidProvider = FavUidProvider;
            if (RelatedItems.Count == 1 && GetUid(favUidProvider, RelatedItems[0]) == null) return;

            var parent = ParentItem;

            // Entries go directly below this hidden item, in the order they are created, because
            // insertIdx is advanced after each insert.
            int insertIdx = parent.Items.IndexOf(this) + 1;
            var favDataModel = FavoritesDataModel.Instance;
            var lastFavList = favDataModel.LastList;
            bool useFavIcons = UseFavIcons;
            bool addGestures = AddGestures;

            // With exactly one list, plain "add" and "remove" captions target that list. With zero
            // lists no entry is added at all.
            if (favDataModel.AllFavLists.Count == 1)
            {
                var cmi = CreateNewItem(lastFavList, true, useFavIcons ? "ic_pathGeometry_favoriteAdd" : null);
                cmi.Header = FavAddCaption;
                // isReversed true puts the filter in add mode, so the entry is kept only for items
                // not yet on the list.
                cmi.ItemFilter = new OnSpecifiedFavlistItemFilter(favUidProvider, lastFavList, true);
                if (addGestures) cmi.InputGestureText = GUIUtils.GetStringResource("cmf_gesture_fav_add");
                cmi.Click += AddFav_Click;
                parent.Items.Insert(insertIdx++, cmi);

                cmi = CreateNewItem(lastFavList, true, useFavIcons ? "ic_pathGeometry_favoriteRemove" : null);
				cmi.Header = FavRemoveCaption;
                if (addGestures) cmi.InputGestureText = GUIUtils.GetStringResource("cmf_gesture_fav_remove");
                cmi.ItemFilter = new OnSpecifiedFavlistItemFilter(favUidProvider, lastFavList, false);
                cmi.Click += RemoveFav_Click;
                parent.Items.Insert(insertIdx++, cmi);
            }
            else if (favDataModel.AllFavLists.Count > 1)
            {
				// The header starts as the last list's name from CreateNewItem, and the string
				// format wraps it, e.g. "Add To {0}" around that name.
				var cmi = CreateNewItem(lastFavList, true, useFavIcons ? "ic_pathGeometry_favoriteAdd" : null);
                cmi.HeaderStringFormat = FavAddToStringFormat;
                cmi.ItemFilter = new OnSpecifiedFavlistItemFilter(favUidProvider, lastFavList, true);
                if (addGestures) cmi.InputGestureText = GUIUtils.GetStringResource("cmf_gesture_fav_add");
                cmi.Click += AddFav_Click;
                parent.Items.Insert(insertIdx++, cmi);

                // The submenu parent has no list and no click handler. Its children are created as
                // non-first-level, so they keep their own CommandType and are not recorded in
                // addedItems.
                cmi = CreateNewItem(null, true, null);
				cmi.Header = FavAddToCaption;
				if (CommandTypeForExpandableItems != null)
                    cmi.CommandType = CommandTypeForExpandableItems.Value;
                parent.Items.Insert(insertIdx++, cmi);

                foreach (var favList in favDataModel.AllFavLists)
                {
                    var cmiChild = CreateNewItem(favList, false, useFavIcons ? "ic_pathGeometry_favoriteAdd" : null);
                    cmiChild.ItemFilter = new OnSpecifiedFavlistItemFilter(favUidProvider, favList, true);
                    cmiChild.Click += AddFav_Click;
                    cmi.Items.Add(cmiChild);
                }

				// The quick-remove entry targets the first list that holds the first related
				// item's uid. If no list holds it, favListForRemoval is null, the entry gets no
				// DataContext, and RemoveFav_Click returns without acting.
				string firstUid = GetUid(favUidProvider, RelatedItems.FirstOrDefault());
                var favListForRemoval = favDataModel.AllFavLists.FirstOrDefault(f => f.Favorites.IsFavorite(firstUid));

                cmi = CreateNewItem(favListForRemoval, true, useFavIcons ? "ic_pathGeometry_favoriteRemove" : null);
				cmi.HeaderStringFormat = FavRemoveFromStringFormat;
                // Shown only when the related uids lie on exactly one list, which is the case
                // where a single quick-remove target makes sense.
                cmi.ItemFilter = new ExactlyOnOneFavlistItemFilter(favUidProvider, false);
                if (addGestures) cmi.InputGestureText = GUIUtils.GetStringResource("cmf_gesture_fav_remove");
                cmi.Click += RemoveFav_Click;
                parent.Items.Insert(insertIdx++, cmi);

                cmi = CreateNewItem(null, true, null);
                cmi.Header = FavRemoveFromCaption;
                // The reversed filter shows the submenu only when the uids are spread over two or
                // more lists.
                cmi.ItemFilter = new ExactlyOnOneFavlistItemFilter(favUidProvider, true);
				if (CommandTypeForExpandableItems != null)
					cmi.CommandType = CommandTypeForExpandableItems.Value;
				parent.Items.Insert(insertIdx++, cmi);

                foreach (var favList in favDataModel.AllFavLists)
                {
                    var cmiChild = CreateNewItem(favList, false, useFavIcons ? "ic_pathGeometry_favoriteRemove" : null);
                    cmiChild.ItemFilter = new OnSpecifiedFavlistItemFilter(favUidProvider, favList, false);
                    cmiChild.Click += RemoveFav_Click;
                    cmi.Items.Add(cmiChild);
                }
                // The submenu is reset and refreshed here, before the check below, so that
                // VisibleItemsCount already reflects the children's filters.
                cmi.ResetRelatedItems();
                cmi.Children.ToList().ForEach(c => c.ResetRelatedItems());
                cmi.RefreshViews();

				// it might be that there is no common favItem: don't add child item in this case at all
				if (cmi.VisibleItemsCount > 1)
				{
					// A plain CommandMenuItem with no ItemFilter, so GetRelatedItems does not
					// narrow its items. Its DataContext is set to the last list so that the
					// favList check in the handler passes.
					var cmiChild = new CommandMenuItem();
					cmiChild.Header = GUIUtils.GetStringResource("cmf_Fav_RemoveFrom_All");
					cmiChild.DataContext = lastFavList;
					cmiChild.FontStyle = FontStyles.Italic;
					cmiChild.Click += RemoveFavFromAll_Click;
					cmi.Items.Add(cmiChild);
				}
			}
        }

        /// <summary>
        /// With a list, the item takes the list as DataContext, its name as header, and, when an
        /// icon key is given, an icon tinted with the list's color. First-level items copy this
        /// item's CommandType and are recorded for the next removal.
        /// </summary>
        private CommandMenuItem CreateNewItem(FavoriteListItem favList, bool isFirstLevel, string icon)
        {
            var newItem = new FavorCommandMenuItem(this);
            if (favList != null)
            {
                newItem.DataContext = favList;
                newItem.Header = favList.Name;
                if (icon != null)
                {
                    newItem.Icon = GUIUtils.GetResource(icon);
                    newItem.IconBrush = ColorsCollection.Instance[favList.ColorIndex].FavStyleBrush;
                }
            }

            if (isFirstLevel)
            {
                newItem.CommandType = CommandType;
                addedItems.Add(newItem);
            }

            return newItem;
        }

        /// <summary>
        /// Items are first narrowed by the entry's filter, so only items not yet on the list are
        /// added. Null or empty uids are dropped before the call.
        /// </summary>
        private async void AddFav_Click(object sender, RoutedEventArgs e)
        {
            var relatedItems = GetRelatedItems(sender, out var favList);
            string[] uids = relatedItems.Select(r => FavUidProvider?.GetFavUid(r)).NotNullOrEmpty().ToArray();
            await FavoritesBusinessLogic.Instance.AddAsync(favList, uids);
        }

        private async void RemoveFav_Click(object sender, RoutedEventArgs e)
        {
            var relatedItems = GetRelatedItems(sender, out var favList);
            // Without a target list there is nothing to remove from, as happens with the
            // quick-remove entry when no list holds the first item.
            if (favList == null) return;

            // Each uid is expanded through the target list's GetValidUids, and the flattened
            // result is what gets removed.
            string[] uids = relatedItems.Select(r => GetUid(FavUidProvider, r)).NotNullOrEmpty().SelectMany(favList.Favorites.GetValidUids).ToArray();
            await FavoritesBusinessLogic.Instance.RemoveAsync(favList, uids);
        }

        private async void RemoveFavFromAll_Click(object sender, RoutedEventArgs e)
        {
            var relatedItems = GetRelatedItems(sender, out var favList);
            if (favList == null) return;

            // For every list, each related uid is expanded through that list's GetValidUids, and
            // the results from all lists are concatenated into one array.
            string[] uids = FavoritesBusinessLogic.Instance.DataModel.AllFavLists.SelectMany(f => relatedItems.Select(r => GetUid(FavUidProvider, r)).SelectMany(f.Favorites.GetValidUids)).ToArray();
            await FavoritesBusinessLogic.Instance.RemoveFromAllAsync(favList, uids);
        }

        /// <summary>
        /// The list comes from the clicked item's DataContext. If the item uses
        /// OnSpecifiedFavlistItemFilter, the related items are cut down by its public PassItem. For
        /// example, with three items of which two are already on the list, an add entry keeps one
        /// and a remove entry keeps two.
        /// </summary>
        private static object[] GetRelatedItems(object sender, out FavoriteListItem favList)
        {
            var menuItem = sender as CommandMenuItem;
            favList = menuItem.DataContext as FavoriteListItem;
            var relatedItems = menuItem.RelatedItems.ToArray();
			if (menuItem.ItemFilter is OnSpecifiedFavlistItemFilter filter)
				relatedItems = relatedItems.Where(filter.PassItem).ToArray();
			return relatedItems;
        }

        /// <summary>
        /// A null provider gives a null uid, which the filters treat as an item that cannot be
        /// favored.
        /// </summary>
        public static string GetUid(IFavUidProvider favUidProvider, object item) => favUidProvider?.GetFavUid(item);

        /// <summary>
        /// Always filters against the special item's related items, whatever set the framework
        /// passes, so submenu children see the same items as the first-level entries.
        /// </summary>
        private class FavorCommandMenuItem : CommandMenuItem
        {
            private readonly FavorCommandMenuSpecialItem specialItem;

            static FavorCommandMenuItem()
            {
                // Reuses the base type's default style key and, when the application resources
                // hold a style keyed by CommandMenuItem, also that style, so these items look like
                // ordinary ones. This requires Application.Current to exist when the type is first
                // used.
                FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(FavorCommandMenuItem), new FrameworkPropertyMetadata(typeof(CommandMenuItem)));
                if (Application.Current.FindResource(typeof(CommandMenuItem)) is Style itemStyle) FrameworkElement.StyleProperty.OverrideMetadata(typeof(FavorCommandMenuItem), new FrameworkPropertyMetadata(itemStyle));
            }

            public FavorCommandMenuItem(FavorCommandMenuSpecialItem specialItem)
            {
                this.specialItem = specialItem;
            }

            protected override List<object> OnFilterRelatedItems(List<object> items)
                => base.OnFilterRelatedItems(specialItem.RelatedItems);
        }

        /// <summary>
        /// isReversed selects the mode: true means add, so an item passes when its uid is not on
        /// the list; false means remove, so it passes when its uid is on it.
        /// </summary>
        private class OnSpecifiedFavlistItemFilter : IItemFilter
        {
            private readonly IFavUidProvider favUidProvider;
            private readonly FavoriteListItem favList;
            private readonly bool isReversed;

            public OnSpecifiedFavlistItemFilter(IFavUidProvider favUidProvider, FavoriteListItem favList, bool isReversed)
            {
                this.favUidProvider = favUidProvider;
                this.favList = favList;
                this.isReversed = isReversed;
            }

            /// <summary>
            /// The framework's per-item filtering keeps every item. The real test is the public
            /// PassItem below, which PassRelatedItems and GetRelatedItems call.
            /// </summary>
            bool IItemFilter.PassItem(object item)
            {
                return true;
            }

            bool IItemFilter.PassRelatedItems(List<object> items)
            {
                // Add mode shows the entry only for fewer than 1000 related items, at least one of
                // which passes and at most 100 of which pass. For example, 150 items with 120 not
                // yet favored hides it, since Skip(100) still finds items. Remove mode needs just
                // one item on the list.
                if (isReversed)
                    return items.Count < 1000 && items.Any(PassItem) && !items.Where(PassItem).Skip(100).Any();
                else
					return items.Any(PassItem);
            }

            public bool PassItem(object item)
            {
                var uid = GetUid(favUidProvider, item);
                // The XOR flips the membership test. For example, with isReversed true and
                // IsFavorite false the result is true, so the item is addable. A null uid fails in
                // both modes.
                return uid != null && (isReversed ^ favList.Favorites.IsFavorite(uid));
            }
        }

        /// <summary>
        /// Counts the distinct lists that hold any related uid, stopping at two. Uids on lists A
        /// and B give 2, so the plain filter fails and the reversed one passes. No list at all
        /// gives 0, which fails in both modes.
        /// </summary>
        private class ExactlyOnOneFavlistItemFilter : IItemFilter
        {
            private readonly IFavUidProvider favUidProvider;
            private readonly bool isReversed;

            public ExactlyOnOneFavlistItemFilter(IFavUidProvider favUidProvider, bool isReversed)
            {
                this.favUidProvider = favUidProvider;
                this.isReversed = isReversed;
            }

            public bool PassItem(object item) => true;

            public bool PassRelatedItems(List<object> items)
            {
                var exactlyOnOneIs = items.Select(i => GetUid(favUidProvider, i))
                                .SelectMany(i => FavoritesDataModel.Instance.AllFavLists.Where(l => l.Favorites.IsFavorite(i))).Distinct().Take(2).ToList().Count;

                return exactlyOnOneIs != 0 && (isReversed ^ exactlyOnOneIs == 1);
            }
        }
    }

    internal static class GlobalMenuFavoritesHelper
    {
        /// <summary>
        /// The command parameter is passed on as the name of the list to preselect.
        /// </summary>
        public static System.Windows.Input.ICommand EditStylesCommand { get; } = new GalaSoft.MvvmLight.Command.RelayCommand<string>(EditStyles);

        /// <summary>
        /// Appends an optional separator, then an edit item and a new-style item. Each click closes
        /// the menu before opening its dialog.
        /// </summary>
        public static void Initialize(ContextMenu contextMenu, bool useSeparator = true)
        {
            if (useSeparator) contextMenu.Items.Add(new Separator());

            var editstylesMenuItem = new MenuItem { Header = GUIUtils.GetStringResource("EditStyles") };
            contextMenu.Items.Add(editstylesMenuItem);
            editstylesMenuItem.Click += (s, e) =>
            {
                contextMenu.IsOpen = false;
                EditStyles();
            };

            var newStyleMenuItem = new MenuItem { Header = GUIUtils.GetStringResource("NewStyle") };
            contextMenu.Items.Add(newStyleMenuItem);
            newStyleMenuItem.Click += async (s, e) =>
            {
                contextMenu.IsOpen = false;
                await AddNewStyleAsync();
            };
        }

        /// <summary>
        /// Opens the modal editor owned by the main window and returns only after it is closed.
        /// </summary>
        public static void EditStyles(string favlistNameToSelect = null)
        {
            var wnd = new EditStylesWindow(favlistNameToSelect);
            GUIUtils.SetWindowOwner_MainWnd(wnd);
            wnd.ShowDialog();
        }

        /// <summary>
        /// A list is created only when the dialog returns true; cancel or close does nothing. The
        /// new list gets the entered name and a fresh color index.
        /// </summary>
        public static async Task AddNewStyleAsync()
        {
            var dialog = new FavoriteListNameDialog();
            GUIUtils.SetWindowOwner_MainWnd(dialog);
            if (dialog.ShowDialog() == true)
                await FavoritesBusinessLogic.Instance.NewAsync(dialog.FavoritesListName, EditStylesWindow.GetNewColorIndex());
        }
    }

    /// <summary>
    /// Unknown types yield null, which the menu treats as items that cannot be favored.
    /// </summary>
    public class GenericFavUidProvider : IFavUidProvider
    {
        public static GenericFavUidProvider Instance { get; } = new GenericFavUidProvider();

        public string GetFavUid(object item)
        {
            switch (item)
            {
                case MusicUniverseArtistItemData ar: return ar.UId;
                case SimilarArtist sa: return sa.Data.ArtistUID;
                case SearchArtistGUIData sar: return sar.getArtistData().ArtistUID;
                // The top hit's uid comes from its wish item; a missing wish item gives null.
                case ListView_TopHitsItem th: return (th as IWishableItem).getWishItem()?.WishUid;
                case SearchAlbumData al: return al.ArtistUID;
                // Only server items supply a stream uid; any other RTListItem gives null.
                case RTListItem ri: return ri is RTListServerItem si ? si.StreamItem.StreamUID : null;
                default: return null;
            }
        }
    }
}
