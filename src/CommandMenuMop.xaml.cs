/*
 * A WPF context menu for music items. It asks a business-logic object for the menu entries that
 * fit the items it was opened on, and it handles actions such as favoriting stations or artists,
 * removing an entry from a playlist and showing a station. Setting RelatedItems sends the items
 * through OnGetRelatedItems, which uses the view handle from ViewPtr, and then through
 * OnRelatedItemsChanged, which fills MenuItems with getContextMenuItems and tells each
 * CommandMenuItemMop child to refresh. Location picks which playlist data model becomes
 * ActivePlayListVm, and both values decide PreferRemoveOverDeleteInOverlay. BusinessLogic must be
 * set before related items can yield anything, because ViewPtr returns zero without it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents.Favorites;
using TormeraComponents.Utils;
using GalaSoft.MvvmLight.Threading;
using ManagedConfig;
using ManagedInterfaces;
using MOP;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using Utils;

namespace CytaRo
{
    public partial class CommandMenuMop : CommandMenu
    {
        #region DPs

        /// <summary>
        /// Only ResetActivePlayListVm sets this property, and a change recomputes the
        /// remove-over-delete flag.
        /// </summary>
        public static readonly DependencyProperty ActivePlayListVmProperty = DependencyProperty.Register("ActivePlayListVm",
            typeof(CurrentPlaylistDataModel), typeof(CommandMenuMop), new PropertyMetadata(null, ActivePlayListVmChanged));

        public static readonly DependencyProperty ViewTypeProperty = DependencyProperty.Register("ViewType", typeof(MoView),
            typeof(CommandMenuMop));

        public MoView ViewType
        {
            get { return (MoView)GetValue(ViewTypeProperty); }
            set { SetValue(ViewTypeProperty, value); }
        }

        public static readonly DependencyProperty LocationProperty = DependencyProperty.Register("Location", typeof(MoFunctionsLocation),
            typeof(CommandMenuMop), new PropertyMetadata(MoFunctionsLocation.Undefined, LocationChanged));

        public MoFunctionsLocation Location
        {
            get { return (MoFunctionsLocation)GetValue(LocationProperty); }
            set { SetValue(LocationProperty, value); }
        }

        /// <summary>
        /// The active playlist is chosen again first, so the flag is computed against the playlist
        /// for the new location. The explicit update is still needed when the location changes but
        /// the playlist instance stays the same, because then no change callback fires.
        /// </summary>
        private static void LocationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CommandMenuMop cmd = d as CommandMenuMop;
            cmd.ResetActivePlayListVm();
            cmd.UpdatePreferRemoveOverDeleteInOverlay();
        }

        /// <summary>
        /// This is read-only from outside. UpdatePreferRemoveOverDeleteInOverlay is its only
        /// writer.
        /// </summary>
        public static readonly DependencyProperty PreferRemoveOverDeleteInOverlayProperty = DependencyProperty.Register(
            "PreferRemoveOverDeleteInOverlay", typeof(bool), typeof(CommandMenuMop));

        public bool PreferRemoveOverDeleteInOverlay
        {
            get => (bool)GetValue(PreferRemoveOverDeleteInOverlayProperty);
            private set => SetValue(PreferRemoveOverDeleteInOverlayProperty, value);
        }

        #endregion

        private IMopBusinessLogic businessLogic;
        private TormeraComponents.TormeraSync.PlaylistsSynchronizer playlistsSynchronizer = new TormeraComponents.TormeraSync.PlaylistsSynchronizer();

        public MenuItemListViewModel MenuItems { get; } = new MenuItemListViewModel();

        /// <summary>
        /// Each menu rebuild replaces this with the result of getContextMenuItems.
        /// </summary>
        protected ContextMenuInfo menuInfo = new ContextMenuInfo();

        /// <summary>
        /// InitializeComponent must run before LoadLastUsedExportItem, because that method writes
        /// to the LastUsedExportItem element declared in XAML. The filter hides items whose
        /// mini-player entry is in tag-editing mode.
        /// </summary>
        public CommandMenuMop()
        {
            InitializeComponent();
            LoadLastUsedExportItem();
            ItemFilter = new NoEditingTagsFilter();
        }

        public virtual IMopBusinessLogic BusinessLogic
        {
            get { return businessLogic; }
            // The active playlist is only picked here if none was chosen yet, so a playlist
            // already picked through Location is kept.
            set
            {
                businessLogic = value;
                if (ActivePlayListVm == null)
                    ResetActivePlayListVm();
                OnPropertyChanged("MoTabViewModel");
            }
        }

        /// <summary>
        /// This is read from the global MoTabHolder, not from BusinessLogic.
        /// </summary>
        public MoTabViewModel MoTabViewModel => MoTabHolder.MoTabBusinessLogic.getViewModel();

        public ContextMenuInfo MenuInfo => menuInfo;

        public CommonPlayListImpl PlayList { get; internal set; }

        public CurrentPlaylistDataModel ActivePlayListVm
        {
            get { return (CurrentPlaylistDataModel)GetValue(ActivePlayListVmProperty); }
            private set { SetValue(ActivePlayListVmProperty, value); }
        }

        private static void ActivePlayListVmChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as CommandMenuMop).UpdatePreferRemoveOverDeleteInOverlay();
        }

        /// <summary>
        /// Undefined gives null. MOP uses the tab playlist. VideoOverlay and every other location,
        /// including MiniPlayer, use the mini-player playlist. A null data model also gives null.
        /// </summary>
        private void ResetActivePlayListVm()
        {
            CurrentPlaylistDataModel activePlayListVm;
            switch (Location)
            {
                case MoFunctionsLocation.Undefined:
                    activePlayListVm = null;
                    break;
                case MoFunctionsLocation.MOP:
                    activePlayListVm = MoTabHolder.MiniPlayerBusinessLogic.getDataModel()?.TabPlaylist;
                    break;
                case MoFunctionsLocation.VideoOverlay:
                default:
                    activePlayListVm = MoTabHolder.MiniPlayerBusinessLogic.getDataModel()?.MiniplayerPlaylist;
                    break;
            }
            ActivePlayListVm = activePlayListVm;
        }

        private void UpdatePreferRemoveOverDeleteInOverlay()
        {
            // This is true only when the active playlist allows removal and the location is
            // MiniPlayer or MOP. For example, VideoOverlay always yields false.
            PreferRemoveOverDeleteInOverlay = (ActivePlayListVm?.IsRemoveFromPlaylistEnabled ?? false) &&
                                              (Location == MoFunctionsLocation.MiniPlayer || Location == MoFunctionsLocation.MOP);
        }

        public IntPtr ViewPtr
        {
            get
            {
                // The mini-player check comes first, so logic that implements both interfaces
                // takes this branch. Here only MiniPlayer maps to the mini-player playlist and
                // every other location maps to the tab playlist, which is not the mapping
                // ResetActivePlayListVm uses.
                if (businessLogic is IMiniPlayerBusinessLogic)
                {
                    IMiniPlayerBusinessLogic logic = businessLogic as IMiniPlayerBusinessLogic;
                    var dataModel = logic.getDataModel();
                    if (dataModel == null)
                        return IntPtr.Zero;
                    if (Location == MoFunctionsLocation.MiniPlayer)
                        return logic.getViewPtr(dataModel.MiniplayerPlaylist);
                    else
                        return logic.getViewPtr(dataModel.TabPlaylist);
                }
                if (businessLogic is IMoTabBusinessLogic)
                {
                    IMoTabBusinessLogic logic = businessLogic as IMoTabBusinessLogic;
                    return logic.getViewPtr(ViewType);
                }
                return IntPtr.Zero;
            }
        }

        public sealed override List<object> RelatedItems
        {
            get { return base.RelatedItems; }
            // While LockRelatedItems is set, assignments are ignored. Otherwise the items are
            // filtered through OnGetRelatedItems and the menu is rebuilt from the result.
            set
            {
                if (LockRelatedItems)
                    return;
                base.RelatedItems = OnGetRelatedItems(value);
                OnRelatedItemsChanged();
            }
        }

        internal bool LockRelatedItems { get; set; }

        /// <summary>
        /// This value is inherited down the visual tree. Containers marked true pass
        /// PassItemContainer only while they are selected.
        /// </summary>
        public static readonly DependencyProperty IsVisibleOnlyOnSelectionProperty =
            DependencyProperty.RegisterAttached("IsVisibleOnlyOnSelection", typeof(bool), typeof(CommandMenuMop),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));
        public static bool GetIsVisibleOnlyOnSelection(DependencyObject obj)
        {
            // A null object or an unset value yields false.
            return (bool?)obj?.GetValue(IsVisibleOnlyOnSelectionProperty) == true;
        }

        public static void SetIsVisibleOnlyOnSelection(DependencyObject obj, bool value)
        {
            obj.SetValue(IsVisibleOnlyOnSelectionProperty, value);
        }


        private class NoEditingTagsFilter : ItemFilter<UVItemViewModel>
        {
            /// <summary>
            /// Only a MiniPlayerBaseItem in edit mode is rejected. Every other item type passes.
            /// </summary>
            protected override bool PassItem(UVItemViewModel item) => (item as MiniPlayerBaseItem)?.IsEditItemMode != true;
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Location or the playlist may have been set before loading, so the flag is recomputed
            // once the control is in the tree.
            UpdatePreferRemoveOverDeleteInOverlay();
        }

        protected override void OnSubmenuOpened(RoutedEventArgs e)
        {
            base.OnSubmenuOpened(e);
            // If any item still lacks an ArtistUID, a watcher pushes the items to the "more of
            // this music" submenu again when that property changes, so the submenu fills once the
            // uid arrives.
            MoreOfThisMusic.PropagateRelatedItems();

            var items = GetItems(this).ToList();
            if (items.Any(i => string.IsNullOrEmpty(i.ArtistUID)))
                new PropertyWatcher<UVItemViewModel>(this, items, MoreOfThisMusic.PropagateRelatedItems).Start(nameof(UVItemViewModel.ArtistUID));
        }

        protected void UpdateMenuItems()
        {
            foreach (var item in AllChildren.OfType<CommandMenuItemMop>())
                item.UpdateMenuItem();
            Refresh();
        }

        /// <summary>
        /// Returns an empty list when the target's DataContext is not a UVItemViewModel, when no
        /// items were passed, or when there is no view handle. Otherwise the business logic maps
        /// the items, and entries that are not UVItemViewModel are dropped before the call.
        /// </summary>
        protected virtual List<object> OnGetRelatedItems(List<object> value)
        {
            if ((Target?.DataContext as UVItemViewModel) == null || value.Count == 0)
                return new List<object>();

            var ptr = ViewPtr;
            if (ptr == IntPtr.Zero)
                return new List<object>();


            List<UVItemViewModel> items = value.OfType<UVItemViewModel>().ToList();
            var result = businessLogic.getRelatedItems(ptr, items);
            return result.OfType<object>().ToList();
        }

        protected virtual void OnRelatedItemsChanged()
        {
            var relatedItems = ((List<object>)RelatedItems).OfType<UVItemViewModel>().ToList();
            // With no related items, the previous menu entries and menuInfo are kept.
            if (relatedItems.Count == 0)
                return;

            MenuItems.Clear();
            menuInfo = businessLogic.getContextMenuItems(ViewPtr, MenuItems, Location, EContextMenuInfoSource.CONTEXT_MENU_INFO,
                relatedItems);

            UpdateMenuItems();
        }

        protected override bool PassItemContainer(FrameworkElement container)
        {
            // Containers marked IsVisibleOnlyOnSelection pass only when they are a selected
            // ListBoxItem or TreeViewItem.
            return base.PassItemContainer(container) &&
                   (!GetIsVisibleOnlyOnSelection(container) ||
                    (container as ListBoxItem)?.IsSelected == true || (container as TreeViewItem)?.IsSelected == true);
        }

        protected override int? GetShowHideDelay(FrameworkElement targetContainer)
        {
            // Category, genre, package and artist items use a 50 delay. Any other type, including
            // a missing or non-item DataContext, falls back to the base delay.
            switch ((targetContainer?.DataContext as UVItemViewModel)?.UVType ?? UVItemType.NONE)
            {
                case UVItemType.CATEGORY:
                case UVItemType.GENRE:
                case UVItemType.PACKAGE_UID:
                case UVItemType.ARTIST_UID:
                    return 50;
            }

            return base.GetShowHideDelay(targetContainer);
        }

        /// <summary>
        /// This only acts with mini-player logic. It sends the DELETE button for the active
        /// playlist.
        /// </summary>
        private void RemoveFromPlaylist_Click(object sender, RoutedEventArgs e)
        {
            (businessLogic as IMiniPlayerBusinessLogic)?.onButtonClicked(ActivePlayListVm, MiniPlayerButtons.DELETE);
        }

        private void AppendToPlaylist_Loaded(object sender, RoutedEventArgs e) => BuildSubmenuDinamically(sender, EContextMenuItem.APPEND_TO_PLAYLIST);

        private void UnifyGenre_Loaded(object sender, RoutedEventArgs e) => BuildSubmenuDinamically(sender, EContextMenuItem.UNIFY_GENRE);

        private void CommandMenuItem_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            ContextMenuSeparatorHelper.TrimSeparators((sender as ItemsControl));
        }

        /// <summary>
        /// Uses the first top-level entry with this action. Separators are copied, and only
        /// visible, enabled children become items that carry the sender's related items, the action
        /// and the integer parameter. The sender is hidden when nothing was added. Separators
        /// count, so a submenu that holds only separators stays visible.
        /// </summary>
        protected void BuildSubmenuDinamically(object sender, EContextMenuItem menuItemAction)
        {
            CommandMenuItem senderItem = sender as CommandMenuItem;
            senderItem.Items.Clear();
            MoContextMenuItemViewModel mappedItem = MenuItems.OfType<MoContextMenuItemViewModel>().FirstOrDefault(m => m.MenuItemAction == menuItemAction);
            if (mappedItem != null)
            {
                foreach (var child in mappedItem.MenuItems.OfType<MoContextMenuItemViewModel>())
                {
                    if (child.IsSeparator)
                        senderItem.Items.Add(new Separator());
                    else if (child.IsVisible && child.IsEnabled)
                    {
                        senderItem.Items.Add(new CommandMenuItemMop() { Header = child.Text, RelatedItems = senderItem.RelatedItems, MenuItemAction = menuItemAction, IntParam = child.MenuItemIntParam, MenuItem = child});
                    }
                }
            }

            senderItem.IsItemVisible = senderItem.Items.Count > 0;
        }

        private void ShowStation_Click(object sender, RoutedEventArgs e)
        {
            MoTabHolder.MoTabBusinessLogic.showStationInItemDisplay(GetItem(sender)?.StreamUID);
        }

        private void ShowStationWebSite_Click(object sender, RoutedEventArgs e)
        {
            BrowsingHelper.OpenWebSite(GetItem(sender)?.StationWebSite);
        }

        /// <summary>
        /// A null list does nothing. UIDs are taken from every related item, with empty values and
        /// duplicates dropped. For example, StreamUIDs "a", "" and "a" give the single uid "a". No
        /// call is made when no uid remains.
        /// </summary>
        private async void FavorTo(object sender, FavoriteListItem favList, Func<UVItemViewModel, string> uidFunc, bool favState)
        {
            if (favList == null)
                return;

            // remove empty entries
            var uids = GetItems(sender).Select(i => uidFunc(i)).Where(s => !string.IsNullOrEmpty(s)).Distinct().ToArray();
            if (uids.Any())
            {
                if (favState)
                    await FavoritesBusinessLogic.Instance.AddAsync(favList, uids);
                else
                    await FavoritesBusinessLogic.Instance.RemoveAsync(favList, uids);
            }
        }

        private void FavorStation_Click(object sender, RoutedEventArgs e)
        {
            FavorTo(sender, FavoritesDataModel.Instance.ActiveList, i => i.StreamUID, true);
        }

        private void FavorStationTo_Click(object sender, RoutedEventArgs e)
        {
            // The target list comes from the DataContext of the clicked submenu entry, while
            // sender is the parent item that supplies the related items.
            var activeList = ((e.OriginalSource as CommandMenuItem)?.DataContext as FavoriteListItem);
            FavorTo(sender, activeList, i => i.StreamUID, true);
        }

        private void UnfavorStation_Click(object sender, RoutedEventArgs e)
        {
            FavorTo(sender, FavoritesDataModel.Instance.ActiveList, i => i.StreamUID, false);
        }

        private void FavorArtist_Click(object sender, RoutedEventArgs e)
        {
            FavorTo(sender, FavoritesDataModel.Instance.ActiveList, i => i.ArtistUID, true);
        }

        private void FavorArtistTo_Click(object sender, RoutedEventArgs e)
        {
            var activeList = ((e.OriginalSource as CommandMenuItem)?.DataContext as FavoriteListItem);
            FavorTo(sender, activeList, i => i.ArtistUID, true);
        }

        private void UnfavorArtist_Click(object sender, RoutedEventArgs e)
        {
            FavorTo(sender, FavoritesDataModel.Instance.ActiveList, i => i.ArtistUID, false);
        }

        private void EditTags_Click(object sender, RoutedEventArgs e)
        {
            MoTabHolder.MusicOrganizerManaged.onTagsMenuAction(TagsMenuActions.EDIT_TAGS, null);
        }

        /// <summary>
        /// Only the first related item counts, even when several items are selected.
        /// </summary>
        private static UVItemViewModel GetItem(object sender) => (sender as CommandMenuItem).FirstRelatedItem as UVItemViewModel;

        private static IEnumerable<UVItemViewModel> GetItems(object sender) => (sender as CommandMenuItem).RelatedItems.OfType<UVItemViewModel>();

        /// <summary>
        /// A config value of -1 keeps the entry hidden. A value of 0 shows it with its XAML header
        /// and action. Values 1 to 7 set both the header and the action. Any other value shows the
        /// entry unchanged.
        /// </summary>
        public void LoadLastUsedExportItem()
        {
            int lastUsedExportItem = CommonConfig.Instance.LastUsedExportItem;
            if (lastUsedExportItem != -1)
                LastUsedExportItem.Visibility = Visibility.Visible;

            switch (lastUsedExportItem)
            {
                case 0:
                    break;
                case 1:
                    SetLastUsedExportItem("cmf_File_SendTo_RingHero", EContextMenuItem.ExportToRingHero);
                    break;
                case 2:
                    SetLastUsedExportItem("cmf_File_SendTo_ExportToFolder", EContextMenuItem.ExportToFolder);
                    break;
                case 3:
                    SetLastUsedExportItem("cmf_File_SendTo_ExportToWMP", EContextMenuItem.ExportToWMP);
                    break;
                case 4:
                    SetLastUsedExportItem("cmf_File_SendTo_ExportToVLC", EContextMenuItem.ExportToVLC);
                    break;
                case 5:
                    SetLastUsedExportItem("cmf_File_SendTo_ExportToITunes", EContextMenuItem.ExportToITunes);
                    break;
                case 6:
                    SetLastUsedExportItem("cmf_File_SendTo_MAE", EContextMenuItem.ExportToMAE);
                    break;
                case 7:
                    SetLastUsedExportItem("cmf_File_SendTo_Music", EContextMenuItem.ExportToMusic);
                    break;
            }
        }

        private void SetLastUsedExportItem(string headerResource, EContextMenuItem action)
        {
            LastUsedExportItem.Header = GUIUtils.GetStringResource(headerResource);
            LastUsedExportItem.MenuItemAction = action;
        }
    }
}
