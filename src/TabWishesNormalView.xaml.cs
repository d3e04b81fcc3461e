/*
 * Code-behind for a WPF view that shows wishlists and their wishes next to an embedded search
 * control, and turns menu, keyboard, drag-and-drop and quick-add input into calls on the business
 * logic, the wishes tree model or the server API. The constructor loads menus and layout
 * thresholds from resources and wires the child controls. SetBusinessLogic must run before most
 * handlers, because they use businessLogic, searchDataModel and wishesTabDataModel, which only it
 * assigns. Tab activation can defer work on the search control through
 * applyConceptInSearchUserControlWhenVisible until that control is shown. The scroll flags carry
 * state between the start and the end of a wishes tree update.
 */
using TormeraComponents;
using TormeraComponents.Favorites;
using CytaRo.Favorites;
using CytaRo.PluginDialogs.Model;
using ManagedInterfaces;
using BelsaTra.ArtistBrowser;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using TaskDialogInterop;
using Wishlist;

namespace CytaRo
{
	public partial class TabWishesNormalView : UserControlEx
	{
		/// <summary>
		/// Wishlist functions menu, taken from one of two resource keys in the constructor;
		/// SetBusinessLogic later sets its DataContext to the wishes data model.
		/// </summary>
		ContextMenu contextMenuWishlistFunctions;
		/// <summary>
		/// Each item's Tag holds a WishesSortMethod, which is compared with the current sort method
		/// to set the tooltip and the check marks.
		/// </summary>
		ContextMenu contextMenuWishesSorting;
		ContextMenu contextMenuDisplayOptionsWishes;

		/// <summary>
		/// Assigned only in SetBusinessLogic; handlers that call it rely on that having happened.
		/// </summary>
		WishesAndSearchBusinessLogicBase businessLogic = null;
		/// <summary>
		/// With wishes enabled this is the business logic's own data model; otherwise an empty
		/// instance, so the command menu still gets a tree.
		/// </summary>
		WishesTabDataModel wishesTabDataModel = null;
		/// <summary>
		/// Assigned from bl.DataModel and also used as this control's DataContext.
		/// </summary>
		public SearchMusic.SearchMusicDataModel searchDataModel = null;
		WishlistsMenu wishlistsMenu = null;
		MOP.IMiniPlayerBusinessLogic miniPlayerBL = null;

		/// <summary>
		/// Share of the combined width given to the search side while the wishlists panel shows;
		/// the width check uses one minus this value.
		/// </summary>
		double artistBrowserRatioWhenWishlistPanelIsVisible = 0;
		double minWidthOfRightPartThatAllowsWishlistsPanel = 0;
		/// <summary>
		/// The wishes list must be strictly wider than this before fulfillment state buttons show
		/// text.
		/// </summary>
		double minWidthOfWishesListBoxThatAllowsLargeFulFillmentStateButtons = 0;

		/// <summary>
		/// Builds the visual tree, attaches menus and reads tuning values; no data model wiring
		/// happens here, because the business logic arrives later.
		/// </summary>
		public TabWishesNormalView()
		{
			using (new ScopedTraceNET("TabWishesNormalView ctor"))
			{
				using (new ScopedTraceNETSafe("TabWishesNormalView.InitializeComponent", this))
				{
					InitializeComponent();
				}

				KeyDown += TabWishesNormalView_KeyDown;

				//wishlist functions dropdown
				string menuResourceKey = TormeraInfo.Instance.IsTormeraMusicRecorderView ? "contextMenuWishlistFunctions_Only1WishlistAllowed" : "contextMenuWishlistFunctions";
				// The music-recorder view uses the menu variant whose key ends in
				// "_Only1WishlistAllowed".
				contextMenuWishlistFunctions = GUIUtils.GetResource(menuResourceKey, Resources) as ContextMenu;
				buttonWishlistFunctions.attachContextMenu(contextMenuWishlistFunctions);

				// sorting
				contextMenuWishesSorting = GUIUtils.GetResource("contextMenuWishesSorting", Resources) as ContextMenu;
				// The extra callback sets each sort item's check mark from the current sort
				// method.
				buttonSortMethod.attachContextMenu(contextMenuWishesSorting, updateSortMethodsMenuItemsCheckedState);

				// display options menu
				contextMenuDisplayOptionsWishes = GUIUtils.GetResource("contextMenuDisplayOptionsWishes", Resources) as ContextMenu;
				buttonDisplayOptionsWishes.attachContextMenu(contextMenuDisplayOptionsWishes);

				// search options
				toggleButtonSearchOptions.attachContextMenu(GUIUtils.GetResource("contextMenuSearchOptions", Resources) as ContextMenu);

				// tune some values..
				artistBrowserRatioWhenWishlistPanelIsVisible = (double)GUIUtils.GetResource("artistBrowserRatioWhenWishlistPanelIsVisible", Resources);
				// These values are unboxed straight to double, so a resource that comes back null
				// or holds another type throws here.
				minWidthOfRightPartThatAllowsWishlistsPanel = (double)GUIUtils.GetResource("minWidthOfRightPartThatAllowsWishlistsPanel", Resources);
				minWidthOfWishesListBoxThatAllowsLargeFulFillmentStateButtons = (double)GUIUtils.GetResource("minWidthOfWishesListBoxThatAllowsLargeFulFillmentStateButtons", Resources);

				// The handler is raised for every GlobalInformation property, not only the cover
				// setting, and it uses data models that are set only in SetBusinessLogic.
				registerIsShowCoverPropertyChanged(IsShowCoverPicture_PropertyChanged);

				// Needs InitializeComponent to have run, since it works on named child controls.
				init_SearchUserControl();

				// Picking an artist moves focus to the title box, which is made focusable here so
				// that this focus move can land.
				quickAddTracks_ArtistProposal.initQuickAddTracksProposalControl(getArtistsForQuickAddTrack, onSelectionDoneInQuickAddTracks_Artist);
				quickAddTracks_TitleProposal.Focusable = true;
				quickAddTracks_TitleProposal.initQuickAddTracksProposalControl(getTitlesForQuickAddTrack, onSelectionDoneInQuickAddTracks_Title);

				// The music style control calls canShowFavlist before it shows a favlist.
				musicStyleControl.CanShowFavlist = canShowFavlist;
			}
		}

		/// <summary>
		/// Static, so the handler goes on the GlobalInformation singleton; nothing in this class
		/// removes it.
		/// </summary>
		public static void registerIsShowCoverPropertyChanged(PropertyChangedEventHandler handler)
		{
			GlobalInformation.Instance.PropertyChanged += handler;
		}

		/// <summary>
		/// Runs on any GlobalInformation property change and refreshes both the search tracks and
		/// the visible wishes without checking the property name.
		/// </summary>
		private void IsShowCoverPicture_PropertyChanged(object sender, EventArgs e)
		{
			// workaround to refresh with new template (no image)
			searchDataModel.forceTemplateChangeForAllTracks();
			wishesTabDataModel.WishesTree.UpdateVisibleItems();
		}

		/// <summary>
		/// Starts a copy drag while the left button is held over a wish row: a selected row drags
		/// the whole selection, and an unselected row drags only itself, if canDragItem allows it.
		/// </summary>
		private void wishesListBox_MouseMove(object sender, MouseEventArgs e)
		{
			if (TormeraInfo.Instance.HasWishes && e.LeftButton == MouseButtonState.Pressed)
			{
				// Hit-tests the pointer, then walks up the visual tree to the ListBoxItem that
				// owns the element hit.
				HitTestResult hit = VisualTreeHelper.HitTest(wishesListBox, e.GetPosition(wishesListBox));
				if (hit != null)
				{
					ListBoxItem item = GUIUtils.FindVisualAncestorByType<ListBoxItem>(hit.VisualHit);
					if (item != null)
					{
						WishItem wish = item.DataContext as WishItem;
						if (item.IsSelected)
						{
							// The payload is a concrete List<WishItem> because the wishlist drop
							// handlers look it up by that exact type.
							List<WishItem> list = getSelectedWishItems().ToList();
							// WPF's DoDragDrop does not return until the drag-and-drop operation
							// ends.
							DragDrop.DoDragDrop(wishesListBox, list, DragDropEffects.Copy);
						}
						else
						{
							if (wish.canDragItem())
							{
								DragDrop.DoDragDrop(wishesListBox, new List<WishItem>() { wish }, DragDropEffects.Copy);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Dropping wishes on a wishlist row sends one server request that places every dragged
		/// wish inside that wishlist.
		/// </summary>
		private void listBoxAllWishlists_Drop(object sender, DragEventArgs e)
		{
			var targetWS = getDataItemFromMousePosition<WishlistItem>(listBoxAllWishlists, e.GetPosition(listBoxAllWishlists));
			// Drops on empty space, outside any row, are ignored.
			if (targetWS == null)
				return;
			var wishlistItems = e.Data.GetData(typeof(List<TormeraComponents.WishItem>)) as List<TormeraComponents.WishItem>;
			// For a payload without wishes, wishlistItems?.Count is null, and null > 0 is false,
			// so nothing is sent.
			if (wishlistItems?.Count > 0)
			{
				// Each wish is named to the server by its ServerListItemId as a string.
				List<TormeraComponents.TormeraServerAPI.DragAndDropAPI.DragSourceItem> dragSourceItems = new List<TormeraComponents.TormeraServerAPI.DragAndDropAPI.DragSourceItem>();
				foreach (var wish in wishlistItems)
				{
					dragSourceItems.Add(new TormeraComponents.TormeraServerAPI.DragAndDropAPI.DragSourceItem(
						"wishlist",
						TormeraComponents.TormeraServerAPI.TormeraServerBaseAPI.ResourceType.Wish,
						"groups",
						wish.ServerListItemId.ToString()));
				}
				var dropTargetItem = new TormeraComponents.TormeraServerAPI.DragAndDropAPI.DropTargetItem(
					"wishlist",
					TormeraComponents.TormeraServerAPI.TormeraServerBaseAPI.ResourceType.Wishlist,
					"data",
					targetWS.ListItemId.ToString(),
					TormeraComponents.TormeraServerAPI.DragAndDropAPI.eDropPosition.INSIDE.ToString());
				var api = TormeraComponents.TormeraServerAPI.DragAndDropAPI.DropItems(dragSourceItems, dropTargetItem);
				// Only the server request is made here; the local lists are not changed in this
				// method.
				api.Request();
			}
		}
		/// <summary>
		/// A payload without a List&lt;WishItem&gt; gets the no-drop effect; otherwise the effect
		/// proposed by the drag source (Copy) is kept.
		/// </summary>
		private void listBoxAllWishlists_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetData(typeof(List<WishItem>)) == null)
			{
				e.Effects = DragDropEffects.None;
			}
		}
		private void listBoxAllWishlists_DragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetData(typeof(List<WishItem>)) == null)
			{
				e.Effects = DragDropEffects.None;
			}
		}
		/// <summary>
		/// Accepts only a List&lt;BaseWish&gt; payload, a different type from the
		/// List&lt;WishItem&gt; that wish rows drag, so dragging wishes within this list does not
		/// match it.
		/// </summary>
		private void listBoxWishes_Drop(object sender, DragEventArgs e)
		{
			businessLogic.addWishesToTheCurrentWishlist(e.Data.GetData(typeof(List<BaseWish>)) as List<BaseWish>);
		}
		private void listBoxWishes_DragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetData(typeof(List<BaseWish>)) == null)
			{
				e.Effects = DragDropEffects.None;
			}
		}
		private void listBoxWishes_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetData(typeof(List<BaseWish>)) == null)
			{
				e.Effects = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Toggles the expanded state of the selected wish; the argument is null when the selection
		/// is not a WishItem.
		/// </summary>
		private void wishesListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			wishesTabDataModel.WishesTree.switchExpandedState(wishesListBox.SelectedItem as TormeraComponents.WishItem);
		}

		/// <summary>
		/// Connects this view to its business logic: data context, search control, proposal
		/// controls, wishes tree events and the command menu. It must run once before the handlers
		/// that use businessLogic or the data models.
		/// </summary>
		public void SetBusinessLogic(WishesAndSearchBusinessLogicBase bl, UIElementCollection viewParent)
		{
			businessLogic = bl;
			// The search views take the search logic that this tab's logic is.
			var searchBusinessLogic = bl as SearchMusic.SearchMusicBusinessLogic;
			searchDataModel = bl.DataModel;
			// Lets the business logic open the artist browser through showArtistBrowser.
			businessLogic.setArtistBrowserOpenerAction(showArtistBrowser);

			DataContext = searchDataModel;

			searchUserControl.musicUniverseUserControl.setNormalView(this, viewParent, searchBusinessLogic);

			searchUserControl.setSearchBusinessLogic(searchBusinessLogic);

			// Each proposal control gets its own browsing control, but both share one proposal
			// source and the search control's selection and text callbacks.
			parentOfSearchProposalControl_Wishes.setUseExternalDropdownButton(businessLogic.createProposalsBrowsingUserControl());
			parentOfSearchProposalControl_Wishes.searchProposalsControl.initSearchTabProposalsControl(businessLogic.getCustomSearchProposalResults, searchUserControl.onSelectionDoneInSearchProposals, searchUserControl.updateProposalsControlsText);
			parentOfSearchProposal_TopSongsAndTopArtists.setUseExternalDropdownButton(businessLogic.createProposalsBrowsingUserControl());
			parentOfSearchProposal_TopSongsAndTopArtists.searchProposalsControl.initSearchTabProposalsControl(businessLogic.getCustomSearchProposalResults, searchUserControl.onSelectionDoneInSearchProposals, searchUserControl.updateProposalsControlsText);

			searchStatusAreaSearchButtons.setSearchBL(searchBusinessLogic);

			// Stays null without wishes and is passed on as null to
			// commandMenuMusicWishes.Initialize.
			PlayListForListBoxImpl playListFuncs = null;

			if (TormeraInfo.Instance.HasWishes)
			{
				// With wishes enabled, the business logic's data model is taken to be a
				// WishesTabDataModel.
				wishesTabDataModel = businessLogic.DataModel as WishesTabDataModel;
				wishesTabDataModel.WishesTree.SetCriticalOperationsMediator(
					businessLogic.getTormeraInterfaces().getTormeraKernel().GetMediatorManaged());
				contextMenuWishlistFunctions.DataContext = wishesTabDataModel;
				contextMenuWishesSorting.DataContext = wishesTabDataModel;

				// Reads the sort menu items, which the constructor has already loaded.
				updateSortMethodButtonTooltip();

				// display options menu
				buttonDisplayOptionsWishes.setMenuDataContext(wishesTabDataModel.WishesTree);

				// wishlists menu
				wishlistsMenu = new WishlistsMenu(bl, buttonWishlists, buttonWishlists);

				// for playlist command
				playListFuncs = new PlayListForListBoxImpl("WISHLIST", "MultiSelectionItemDisplayData_Summary_Wishlist", wishesListBox,
					businessLogic);

				// Both subscriptions feed the scroll handling in WishesTree_PropertyChanged and
				// exist only when wishes are enabled.
				wishesTabDataModel.PropertyChanged += WishesTabDataModel_PropertyChanged;
				wishesTabDataModel.WishesTree.PropertyChanged += WishesTree_PropertyChanged;
			}
			else
			{
				// Empty model, so the command menu below still receives a WishesTree.
				wishesTabDataModel = new WishesTabDataModel();
			}

			// The as-cast yields null if the resource is not a Storyboard; the value is passed to
			// setGUIActions together with the search control callbacks.
			var resource = GUIUtils.GetResource("PluginsAnimationLoop", Resources) as Storyboard;
			linkWantMoreSearchResults.DataContext = PluginDialogsManager.Instance.GetPluginsViewModel();
			bl.setGUIActions(
				searchUserControl.searchFilterToolbar.CheckNewSearchPlugins,
				resource,
				searchUserControl.UpdateScrollPosition,
				searchUserControl.SelectExpandedItem,
				PluginDialogsManager.Instance.GetPluginsViewModel().PluginsInitializedAction);

			commandMenuMusicWishes.WishesListDataModel = wishesTabDataModel.WishesTree;
			commandMenuMusicWishes.Initialize(businessLogic, playListFuncs);
		}

		/// <summary>
		/// Stores the mini player logic and passes it on to the wishes command menu.
		/// </summary>
		public void setMiniPlayerBusinessLogic(MOP.IMiniPlayerBusinessLogic bl)
		{
			miniPlayerBL = bl;
			commandMenuMusicWishes.MiniPlayerBusinessLogic = bl;
		}

		/// <summary>
		/// Toggles fulfillment of the current wishlist: stops it if it is running, otherwise shows
		/// a job settings dialog preset with the current job's media type and whether any artist
		/// wish exists, then starts with the media type chosen there.
		/// </summary>
		private void buttonActivate_Click(object sender, RoutedEventArgs e)
		{
			if (Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftAlt) && Keyboard.IsKeyDown(Key.LeftShift))
			{   // press Ctrl+Alt+Shift to freeze UI for 10 sec, simulating a 'heavy' operation

				Thread.Sleep(10 /* sec */ * 1000);

				return;
			}

			// Without a current wishlist the button does nothing.
			if (wishesTabDataModel.CurrentWishlistItem == null)
			{
				return;
			}

			if (wishesTabDataModel.CurrentWishlistItem.IsFulfilling)
			{
				wishesTabDataModel.WishesTree.stopCurrentWishlistFulfilling();
			}
			else
			{
				var dataModel = new WishlistJobSettingsDialogDataModel(false);
				dataModel.initJobSettingsDataModel(false);
				dataModel.WishJobMediaType = wishesTabDataModel.CurrentWishlistItem.CurrentFulfillmentJob.FulfillmentMediaType;
				dataModel.ShowArtistWishesDetails = wishesTabDataModel.WishesTree.isAtLeastOneArtistWish();

				WishlistJobSettingsDialog dialog = new WishlistJobSettingsDialog(dataModel, businessLogic.getTormeraInterfaces());

				// ShowDialog returns bool?; GetValueOrDefault treats null like cancel, so
				// fulfillment starts only on true.
				if (dialog.ShowDialog().GetValueOrDefault())
				{
					var mediator = businessLogic.getTormeraInterfaces().getTormeraKernel().GetMediatorManaged();
					wishesTabDataModel.WishesTree.startWishlistFulfilling(
						dataModel.WishJobMediaType, businessLogic.getTormeraInterfaces().getFeaturesValidator());
				}
			}
		}

		/// <summary>
		/// OfType skips selected items that are not WishItem; the query is lazy, so it reads the
		/// selection at the time it is enumerated.
		/// </summary>
		IEnumerable<WishItem> getSelectedWishItems()
		{
			return wishesListBox.SelectedItems.OfType<WishItem>();
		}

		/// <summary>
		/// Delete removes every selected wish from the current wishlist.
		/// </summary>
		private void wishesListBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == System.Windows.Input.Key.Delete)
			{
				wishesTabDataModel.WishesTree.removeWishItemsFromCurrentWishlist(
					getSelectedWishItems());
			}
		}

		/// <summary>
		/// Ctrl+C, Ctrl+V and Ctrl+X go to the wishes tree's clipboard functions; the handler is on
		/// the whole control, so bubbling key presses from child controls reach it unless handled
		/// first.
		/// </summary>
		private void TabWishesNormalView_KeyDown(object sender, KeyEventArgs e)
		{
			// Masks only the Control bit, so Ctrl combined with Shift or Alt also counts.
			bool ctrlPressed = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;

			if (ctrlPressed)
			{
				switch (e.Key)
				{
					case Key.C: wishesTabDataModel.WishesTree.copyToClipboard(getSelectedWishItems()); break;
					case Key.V: wishesTabDataModel.WishesTree.pasteFromClipboard(); break;
					case Key.X: wishesTabDataModel.WishesTree.cutToClipboard(getSelectedWishItems()); break;
				}
			}
		}

		private void MenuItemOrButtonClick_CreateNewWishlist(object sender, RoutedEventArgs e)
		{
			businessLogic.createAndSelectNewWishlist();
		}

		private void MenuItemClick_OpenWishlistFromFile(object sender, RoutedEventArgs e)
		{
			// A null or empty file name means the dialog was cancelled.
			string fileName = businessLogic.openOpenWishlistDialog();
			if (!string.IsNullOrEmpty(fileName))
			{
				businessLogic.importWishlistFromFile(fileName, null, shouldAskIfDedicated: true);
			}
		}

		/// <summary>
		/// After the import dialog is confirmed, a non-empty ErrorMessage is shown instead of
		/// importing; otherwise the link from the dialog is imported as a wishlist.
		/// </summary>
		public void importSpotifyPlaylist()
		{
			ImportSpotifyPlaylistDialog dialog = new ImportSpotifyPlaylistDialog();

			// ShowDialog returns bool?, so only an explicit true goes on.
			if (dialog.ShowDialog() == true)
			{
				string errMsg = dialog.ErrorMessage;
				if (!string.IsNullOrEmpty(errMsg))
				{
					TormeraServerAPI.WishlistAPI.ShowErrorMessage(errMsg);
				}
				else
					businessLogic.importWishlistFromSpotify(dialog.SpotifyLink);
			}
		}

		private void MenuItemClick_ImportPlaylistFromSpotify(object sender, RoutedEventArgs e)
		{
			importSpotifyPlaylist();
		}

		private void MenuItemClick_RenameCurrentWishlist(object sender, RoutedEventArgs e)
		{
			// Rename, export, delete, upload, reset status and delete fulfilled all do nothing
			// when no wishlist is current.
			if (wishesTabDataModel.CurrentWishlistItem != null)
			{
				businessLogic.getNewNameAndRenameWishlist(wishesTabDataModel.CurrentWishlistItem);
			}
		}

		private void MenuItemClick_DeleteAllWishes(object sender, RoutedEventArgs e)
		{
			// Unlike its neighbours, this handler does not check CurrentWishlistItem itself.
			wishesTabDataModel.WishesTree.removeAllWishItemsFromCurrentWishlist();
		}

		private void MenuItemClick_ExportCurrentWishlist(object sender, RoutedEventArgs e)
		{
			if (wishesTabDataModel.CurrentWishlistItem != null)
			{
				string fileName = businessLogic.openSaveWishlistAsDialog(wishesTabDataModel.CurrentWishlistItem.WishlistName);
				if (!string.IsNullOrEmpty(fileName))
				{
					// Saves by wishlist UID through the static helper, to the path chosen in the
					// dialog.
					WishesAndSearchBusinessLogicBase.saveWishlistToFile(wishesTabDataModel.CurrentWishlistItem.WishlistUID, fileName);
				}
			}
		}

		private void MenuItemClick_DeleteCurrentWishlist(object sender, RoutedEventArgs e)
		{
			if (wishesTabDataModel.CurrentWishlistItem != null)
			{
				askUserThenDeleteWishlist(wishesTabDataModel.CurrentWishlistItem);
			}
		}

		private void MenuItemClick_OpenCommunity(object sender, RoutedEventArgs e)
		{
			businessLogic.openCommunityUrl();
		}

		private void MenuItemClick_UploadToCommunity(object sender, RoutedEventArgs e)
		{
			if (wishesTabDataModel.CurrentWishlistItem != null)
			{
				businessLogic.uploadWishlistToCommunity(wishesTabDataModel.CurrentWishlistItem.WishlistUID);
			}
		}

		private void MenuItemClick_ResetStatus(object sender, RoutedEventArgs e)
		{
			if (wishesTabDataModel.CurrentWishlistItem != null)
			{
				// Status reset and deletion of fulfilled wishes go to the server API with the
				// wishlist UID and this client's UID.
				TormeraServerAPI.WishlistAPI.resetFulfillmentState(wishesTabDataModel.CurrentWishlistItem.WishlistUID, businessLogic.MyClientUID);
			}
		}

		private void MenuItemClick_DeleteFulfilledWishes(object sender, RoutedEventArgs e)
		{
			if (wishesTabDataModel.CurrentWishlistItem == null)
				return;

			// The warning shows only while the config flag is set; ticking the verification box
			// clears the flag even if the user then cancels.
			if (ManagedConfig.CMusicFinderConfig.Instance.ShowDeletedFulfilledWishesWarningMessage)
			{
				var options = TaskDialogOptions.Default;
				var combined = new TaskDialog.CombinedMainInstructionAndContent(GUIUtils.GetStringResource("DeleteFulfilledWishesWarningText"));
				options.MainInstruction = combined.MainInstruction;
				options.Content = combined.Content;
				options.VerificationText = GUIUtils.GetStringResource("IDS_DontShowAgain_Text");
				options.CommonButtons = TaskDialogCommonButtons.OKCancel;
				TaskDialogResult dlgResult = TaskDialog.Show(options);
				// VerificationChecked is bool?, so only an explicit true clears the flag.
				if (dlgResult.VerificationChecked == true)
				{
					ManagedConfig.CMusicFinderConfig.Instance.ShowDeletedFulfilledWishesWarningMessage = false;
				}
				// Any result other than OK, such as Cancel or closing the dialog, skips the
				// deletion.
				if (!TaskDialogSimpleResult.Ok.Equals(dlgResult.Result))
					return;
			}

			TormeraServerAPI.WishlistAPI.deleteFulfilledWishes(wishesTabDataModel.CurrentWishlistItem.WishlistUID, businessLogic.MyClientUID);
		}

		/// <summary>
		/// Selecting a row switches wishlists, except when the row is already current or acts as a
		/// button.
		/// </summary>
		private void selectionChangedInLeftViewList(object sender, SelectionChangedEventArgs e)
		{
			WishlistItem newSel = listBoxAllWishlists.SelectedItem as WishlistItem;
			if (newSel != null && newSel != wishesTabDataModel.CurrentWishlistItem && !newSel.isButton())
			{
				businessLogic.switchToWishlist(newSel, false, true, null);
			}
		}

		/// <summary>
		/// Because right-button-down is swallowed here, the row context menu is built on
		/// right-button-up instead.
		/// </summary>
		private void listBoxAllWishlists_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
		{
			// workaround to prevent invocation of scrollviewer context menu
			e.Handled = true;
		}

		/// <summary>
		/// Returns the DataContext of the ListBoxItem under point p as T; null when nothing is hit,
		/// the hit lies outside any row, or the DataContext is another type (the class constraint
		/// makes default(T) null).
		/// </summary>
		static T getDataItemFromMousePosition<T>(ListBox listBox, Point p) where T : class
		{
			HitTestResult hit = VisualTreeHelper.HitTest(listBox, p);
			if (hit != null)
			{
				ListBoxItem item = GUIUtils.FindVisualAncestorByType<ListBoxItem>(hit.VisualHit);
				if (item != null)
				{
					return item.DataContext as T;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Builds a new context menu on each right-click for the wishlist row under the pointer,
		/// with switch, delete, rename, save-as and paste; over empty space the menu is set to
		/// null, so none opens.
		/// </summary>
		private void listBoxAllWishlists_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
		{
			ContextMenu menu = null;
			WishlistItem hitWish = getDataItemFromMousePosition<WishlistItem>(sender as ListBox, e.GetPosition(listBoxAllWishlists));
			if (hitWish != null)
			{
				menu = new ContextMenu();

				MenuItem menuItem = new MenuItem();
				menuItem.Header = GUIUtils.GetStringResource("Wishes_WishlistsMenu_SwitchTo");
				// Switching is disabled for the wishlist that is already selected.
				menuItem.IsEnabled = !(hitWish.IsWishlistItemSelected);
				// Each lambda captures hitWish, so the action applies to the row clicked, whatever
				// the selection is when the item is chosen.
				menuItem.Click += (object s, RoutedEventArgs args) =>
				{
					businessLogic.switchToWishlist(hitWish, false, true, null);
				};
				menu.Items.Add(menuItem);

				menuItem = new MenuItem();
				menuItem.Header = GUIUtils.GetStringResource("Wishes_WishlistsMenu_Delete");
				// Deleting is disabled while only one wishlist exists; askUserThenDeleteWishlist
				// checks this again.
				menuItem.IsEnabled = wishesTabDataModel.ThereIsMoreThanOneWishlist;
				menuItem.Click += (object s, RoutedEventArgs args) =>
				{
					askUserThenDeleteWishlist(hitWish);
				};
				menu.Items.Add(menuItem);

				menuItem = new MenuItem();
				menuItem.Header = GUIUtils.GetStringResource("Wishes_WishlistsMenu_Rename");
				menuItem.Click += (object s, RoutedEventArgs args) =>
				{
					businessLogic.getNewNameAndRenameWishlist(hitWish);
				};
				menu.Items.Add(menuItem);

				menuItem = new MenuItem();
				menuItem.Header = GUIUtils.GetStringResource("Wishes_WishlistsMenu_SaveAs");
				menuItem.Click += (object s, RoutedEventArgs args) =>
				{
					string fileName = businessLogic.openSaveWishlistAsDialog(hitWish.WishlistName);
					if (!string.IsNullOrEmpty(fileName))
					{
						WishesAndSearchBusinessLogicBase.saveWishlistToFile(hitWish.WishlistUID, fileName);
					}
				};
				menu.Items.Add(menuItem);

				menuItem = new MenuItem();
				menuItem.Header = GUIUtils.GetStringResource("GenericCommand_Paste");
				menuItem.Click += (object s, RoutedEventArgs args) =>
				{
					// Pastes whatever the wishes tree's Clipboard holds from an earlier copy or
					// cut.
					businessLogic.pasteWishesToWishlist(hitWish, wishesTabDataModel.WishesTree.Clipboard);
				};
				menu.Items.Add(menuItem);
			}
			listBoxAllWishlists.ContextMenu = menu;
		}

		/// <summary>
		/// Deletes only after a Yes answer, and only when the item is not null and more than one
		/// wishlist exists; the wishlist name fills the message resource's format placeholder.
		/// </summary>
		void askUserThenDeleteWishlist(WishlistItem wishlistItem)
		{
			if (wishesTabDataModel.ThereIsMoreThanOneWishlist &&
				wishlistItem != null)
			{
				string message = string.Format(GUIUtils.GetStringResource("Wishes_DeleteWishlistQuestion"), wishlistItem.WishlistName);

				if (MessageBoxResult.Yes == MessageBox.Show(message, Application.Current.MainWindow.Title, MessageBoxButton.YesNo))
				{
					businessLogic.deleteWishlistItem(wishlistItem);
				}
			}
		}

		private void clickSortOrderMenuItem(object sender, RoutedEventArgs e)
		{
			MenuItem item = sender as MenuItem;
			if(item != null)
			{
				// The Tag holds the item's WishesSortMethod; the tooltip is refreshed only when
				// changeSortOrder returns true.
				if(businessLogic.changeSortOrder((WishesSortMethod)item.Tag))
				{
					updateSortMethodButtonTooltip();
				}
			}
		}

		void updateSortMethodButtonTooltip()
		{
			// Uses the header of the first menu item whose Tag matches the current sort method; if
			// none matches, the tooltip is left as it was.
			foreach (MenuItem item in contextMenuWishesSorting.Items)
			{
				if ((WishesSortMethod)item.Tag == WishesViewData.Instance.CurrentSortMethod)
				{
					buttonSortMethod.ToolTip = string.Format(
						GUIUtils.GetStringResource("listHeader_sortOrder_tt"),
						item.Header.ToString());
					break;
				}
			}
		}

		void updateSortMethodsMenuItemsCheckedState()
		{
			foreach (MenuItem item in contextMenuWishesSorting.Items)
			{
				item.IsChecked = (WishesSortMethod)item.Tag == WishesViewData.Instance.CurrentSortMethod;
			}
		}

		private void buttonHideWishlists_Click(object sender, RoutedEventArgs e)
		{
			wishesTabDataModel.IsShowWishlistsPanelChecked = false;
		}

		private void buttonShowWishlists_Click(object sender, RoutedEventArgs e)
		{
			wishesTabDataModel.IsShowWishlistsPanelChecked = true;
		}

		/// <summary>
		/// Always shows the search control in the wishes tab when wishes are enabled, but opens the
		/// artist browser only for a non-empty name that resolves to a proposal.
		/// </summary>
		void showArtistBrowser(string artistName)
		{
			if (TormeraInfo.Instance.HasWishes)
			{
				MainWndStatus.Instance.ShowUserControlInWishesTab = true;

				if (!string.IsNullOrEmpty(artistName))
				{
					// A null proposal from the cache-or-server lookup stops here, leaving the
					// browser hidden.
					var proposal = SearchProposalItem.getArtistProposalFromCacheOrServer(artistName);
					if (proposal != null)
					{
						wishesTabDataModel.IsVisualArtistBrowserVisible = true;
						openSearchUserControl(proposal, SearchMusic.SearchTabType.ArtistBrowser);
					}
				}
			}
		}

		/// <summary>
		/// Shows the search control in the wishes tab first, then lets the business logic search
		/// the proposal in the given tab.
		/// </summary>
		public void openSearchUserControl(SearchProposalItem searchProposal, SearchMusic.SearchTabType? tab)
		{
			MainWndStatus.Instance.ShowUserControlInWishesTab = true;
			businessLogic.searchNewProposal(searchProposal, tab);
		}

		public void browseTopArtists(bool isMusicUniverse)
		{
			MainWndStatus.Instance.ShowUserControlInWishesTab = true;
			searchUserControl.browseTopArtists(isMusicUniverse);
		}

		/// <summary>
		/// Runs from the constructor: links the back button to the search control, initialises it
		/// with its tab panel, gives it the two external proposal controls and sets no starting
		/// artists.
		/// </summary>
		void init_SearchUserControl()
		{
			backButton_Wishes.setExternalSearchUserControl(searchUserControl);

			searchUserControl.initSearchUserControl(searchUserControl.tabsAboveToolbarsPanel);
			searchUserControl.setExternalProposalControls(parentOfSearchProposalControl_Wishes.searchProposalsControl, parentOfSearchProposal_TopSongsAndTopArtists.searchProposalsControl);

			searchUserControl.artistBrowserUserControl.setStartingArtists(null);
		}

		/// <summary>
		/// Recomputes on every resize of the main grid whether the wishlists panel fits.
		/// </summary>
		private void mainGrid_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			if (TormeraInfo.Instance.HasWishes)
			{
				wishesTabDataModel.IsEnoughWidthForWishlistsPanel = isThereEnoughWidthForWishlistsPanel();
			}
		}

		/// <summary>
		/// With the search control hidden the panel always fits; otherwise the right part gets (1 -
		/// ratio) of the combined width. Example: ratio 0.6 and total 1000 give 400, which passes a
		/// 350 minimum and fails a 450 one. A total of 0, as before layout, gives false.
		/// </summary>
		bool isThereEnoughWidthForWishlistsPanel()
		{
			if (MainWndStatus.Instance.ShowUserControlInWishesTab)
			{
				double totalWidth = leftPart_SearchUserControl.ActualWidth +
									rightPart_parentOfWishlistListAndWishesList.ActualWidth;
				if (totalWidth != double.NaN && totalWidth > 0)
				{
					return (1 - artistBrowserRatioWhenWishlistPanelIsVisible) * totalWidth >= minWidthOfRightPartThatAllowsWishlistsPanel;
				}
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Strictly wider than the threshold shows text on the fulfillment buttons; an equal width
		/// hides it.
		/// </summary>
		private void wishesListBox_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			double width = wishesListBox.ActualWidth;
			if (width != double.NaN)
			{
				WishInformation.Instance.ShowTextOnFulFillmentStateBtn = width > minWidthOfWishesListBoxThatAllowsLargeFulFillmentStateButtons;
			}
		}

		/// <summary>
		/// NoAction means nothing is pending; UseGlobalConcept applies the current global concept;
		/// UseCommonSearchData refreshes the current search and keeps the selections shared with
		/// the search tab.
		/// </summary>
		enum ApplyConceptType { NoAction, UseGlobalConcept, UseCommonSearchData }

		/// <summary>
		/// Work left for the next time the search control is shown; starting at UseGlobalConcept
		/// makes the first showing apply the concept.
		/// </summary>
		ApplyConceptType applyConceptInSearchUserControlWhenVisible = ApplyConceptType.UseGlobalConcept;

		/// <summary>
		/// Acts only if the search control is shown at click time, then runs the pending action
		/// once and resets it to NoAction.
		/// </summary>
		private void toggleButtonShowHideSearchControl_Click(object sender, RoutedEventArgs e)
		{
			if (MainWndStatus.Instance.ShowUserControlInWishesTab)
			{
				if (applyConceptInSearchUserControlWhenVisible != ApplyConceptType.NoAction)
				{
					activateSearchUserControl(applyConceptInSearchUserControlWhenVisible ==
						ApplyConceptType.UseCommonSearchData);
					applyConceptInSearchUserControlWhenVisible = ApplyConceptType.NoAction;
				}
			}
		}

		private void MenuItemClick_UsePluginsInWishesTab(object sender, RoutedEventArgs e)
		{
			businessLogic.refreshCurrentSearch(false);
		}

		/// <summary>
		/// Activating the search tab applies the search state at once and switches the music style
		/// control to the search feature.
		/// </summary>
		public void onSearchTabActivated(bool active, bool fromWishesTab)
		{
			if (active)
			{
				activateSearchUserControl(fromWishesTab);
				musicStyleControl.TormeraTabView = TormeraTabViews.FEATURE_TAB_SEARCH;
			}
		}

		/// <summary>
		/// Starts the progress timer on activation and stops it on deactivation. A visible search
		/// control is updated now; a hidden one records what to do later, taking
		/// UseCommonSearchData when coming from the search tab.
		/// </summary>
		public void onWishesTabActivated(bool active, bool fromSearchTab)
		{
			if (active)
			{
				businessLogic.startProgressTimer();

				if (MainWndStatus.Instance.ShowUserControlInWishesTab)
				{
					activateSearchUserControl(fromSearchTab);
				}
				else
				{
					applyConceptInSearchUserControlWhenVisible = fromSearchTab ? ApplyConceptType.UseCommonSearchData : ApplyConceptType.UseGlobalConcept;
				}

				musicStyleControl.TormeraTabView = TormeraTabViews.FEATURE_TAB_WISHES;
			}
			else
			{
				businessLogic.stopProgressTimer();
			}
		}

		/// <summary>
		/// True refreshes the current search without plugins; false applies the current global
		/// concept to the search control.
		/// </summary>
		void activateSearchUserControl(bool keepCommonSearchWishesSelections)
		{
			if (keepCommonSearchWishesSelections)
			{
				if (!MainWndStatus.Instance.UsePluginsInWishesTab) // otherwise we'll have already refreshed
				{
					businessLogic.refreshCurrentSearch(false);
				}
			}
			else
			{
				searchUserControl.applyTormeraConcept(TormeraConcept.CurrentTormeraConcept);
			}
		}

		/// <summary>
		/// Artist text used for title proposals; set when an artist is picked and cleared after a
		/// title is picked.
		/// </summary>
		string selectedQuickAddTrack_Artist = null;

		void onSelectionDoneInQuickAddTracks_Artist(SearchProposalItem proposal, bool unused)
		{
			selectedQuickAddTrack_Artist = quickAddTracks_ArtistProposal.getFullText();

			// Background priority queues the focus change behind input and render work, so it runs
			// once the current selection handling has finished.
			UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => quickAddTracks_TitleProposal.setFocusInTextBox()));
		}

		/// <summary>
		/// Returns name proposals for the typed text, limited to maxCount, for the wishes tab with
		/// the algorithm flag off.
		/// </summary>
		public jData.media.SearchProposalResults getArtistsForQuickAddTrack(string titlePrefix, int maxCount)
		{
			return TormeraServerAPI.ArtistBrowserAPI.getProposalsByName(titlePrefix, maxCount, TormeraServerAPI.Proposals.WishesTab, useTormeraAlgorithm: false);
		}

		/// <summary>
		/// Offers up to 20 tracks of the chosen artist. The first title that starts with the
		/// prefix, ignoring case, sets the autocomplete: prefix "Yel" and title "Yellow" give
		/// suffix "low" and that track's itemID. With no match the item stays -1 and the suffix
		/// null; with no tracks the result is null.
		/// </summary>
		public jData.media.SearchProposalResults getTitlesForQuickAddTrack(string titlePrefix, int maxCount)
		{
			var trackProposals = TormeraServerAPI.ArtistBrowserAPI.getArtistTrackProposals(selectedQuickAddTrack_Artist, titlePrefix, 20, useTormeraAlgorithm: false);

			if (trackProposals != null && trackProposals.data != null && trackProposals.data.Count > 0)
			{
				jData.media.SearchProposalResults rc = new jData.media.SearchProposalResults();
				rc.autocompleteItem = -1;
				rc.autocompleteSuffix = null;
				rc.tracksForAnyArtist = trackProposals.data;

				foreach (var t in trackProposals.data)
				{
					if (t.title != null && t.title.StartsWith(titlePrefix, StringComparison.CurrentCultureIgnoreCase))
					{
						rc.autocompleteItem = t.itemID;
						rc.autocompleteSuffix = t.title.Remove(0, titlePrefix.Length);
						break;
					}
				}

				return rc;
			}
			return null;
		}

		/// <summary>
		/// After a title is picked, adds the wish, clears both boxes and the stored artist, and
		/// puts focus back in the artist box for the next entry.
		/// </summary>
		void onSelectionDoneInQuickAddTracks_Title(SearchProposalItem proposal, bool unused)
		{
			addQuickTrackWish();

			quickAddTracks_TitleProposal.clearAllText();
			quickAddTracks_ArtistProposal.clearAllText();
			quickAddTracks_ArtistProposal.setFocusInTextBox();
			selectedQuickAddTrack_Artist = null;
		}

		void buttonQuickAddTrack_Click(object sender, RoutedEventArgs e)
		{
			addQuickTrackWish();
		}

		/// <summary>
		/// Both texts are trimmed. An empty title adds an artist wish with a placeholder UID;
		/// otherwise a track wish is added only when an exact artist-and-title match exists, and
		/// nothing is added when none does.
		/// </summary>
		void addQuickTrackWish()
		{
			string artist = quickAddTracks_ArtistProposal.getFullText().Trim();
			string title = quickAddTracks_TitleProposal.getFullText().Trim();

			Wishlist.BaseWish wish = null;
			if (string.IsNullOrEmpty(title))
			{
				wish = new Wishlist.ArtistWish("UNDEFINED_WISH_UID", artist);
			}
			else
			{
				jData.media.Track trackObj = TormeraServerAPI.ArtistBrowserAPI.getArtistTrack_matchEXACT(artist, title);
				if (trackObj != null)
				{
					wish = new Wishlist.TrackWish(trackObj.trackUID, artist, title);
				}
			}
			if (wish != null)
			{
				businessLogic.addWishesToTheCurrentWishlist(new List<Wishlist.BaseWish>() { wish });
			}
		}

		private void comboBoxAudioVideo_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Only a one-for-one replacement refreshes the plugin buttons; the first selection,
			// which removes nothing, does not.
			if (e.RemovedItems.Count == 1 && e.AddedItems.Count == 1)
			{
				searchUserControl.searchFilterToolbar.RefreshPluginButtons();
			}
		}

		private void onMenuItemSources_Click(object sender, RoutedEventArgs e)
		{
			TormeraOptionsDialogHelper.openOptionsDialog(EOptionsPages.PAGE_CONTENT);
		}

		private void onMenuItemShowFiltersBar_Click(object sender, RoutedEventArgs e)
		{
			searchUserControl.searchFilterToolbar.toggleVisibility();
		}

		private void onMenuItemAutoPlay_Click(object sender, RoutedEventArgs e)
		{
			searchDataModel.IsRankedViewAutoplayEnabled = !searchDataModel.IsRankedViewAutoplayEnabled;
		}

		private void onMenuItemUpdateMyMusic_Click(object sender, RoutedEventArgs e)
		{
			businessLogic.refreshCurrentSearch(false);
		}

		private void menuItemToggleMusicZoomFullScreen_Click(object sender, RoutedEventArgs e)
		{
			searchUserControl.musicUniverseUserControl.OpenMusicZoomInFullScreen();
		}

		private void OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+Alt+D opens the debug window; the modifier checks also pass when Shift is held
			// as well.
			if (e.Key == Key.D && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && (Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt)
			{
				searchUserControl.musicUniverseUserControl.OpenDebugWindow();
			}
		}

		void MusicStyleControl_ShowButtonClick(object sender, RoutedEventArgs e)
		{
			businessLogic.selectFavlistItemInCurrentTab();
		}

		/// <summary>
		/// If the plugin footer is investigating a plugin, opens its connect dialog and saves its
		/// config; otherwise asks whether the results satisfy and may open the content options
		/// page. Either way, an initialised plugin model then re-analyses the local plugins.
		/// </summary>
		private void linkWantMoreSearchResults_Click(object sender, RoutedEventArgs e)
		{
			var pluginsViewModel = PluginDialogsManager.Instance.GetPluginsViewModel();
			if (pluginsViewModel != null && pluginsViewModel.IsInitialized && pluginsViewModel.FooterPluginsViewModel.FooterModel.FooterState == PluginFooterState.PLUGIN_UNDER_INVESTIGATION)
			{
				PluginDialogsManager.Instance.ShowPluginDialogsContainer(pluginsViewModel.FooterPluginsViewModel.FooterModel.PluginUnderInvestigation, isConnectDialog: true);
				pluginsViewModel.BusinessLogicBridge.SavePluginConfig(pluginsViewModel.FooterPluginsViewModel.FooterModel.PluginUnderInvestigation.GetPluginId());
			}
			else
			{
				var dialog = new AreYouSatisfiedWithSearchResults();
				dialog.ShowDialog();

				if (dialog.ButtonClicked == AreYouSatisfiedWithSearchResults.UserChoice.UserPlugins)
					TormeraOptionsDialogHelper.openOptionsDialog(EOptionsPages.PAGE_CONTENT);
			}

			if (pluginsViewModel != null && pluginsViewModel.IsInitialized)
			{
				pluginsViewModel.FooterPluginsViewModel.AnalizeLocalPlugins(true);
			}
		}

		/// <summary>
		/// Set at the start of a tree update or on a wishlist switch, and read and cleared when the
		/// update ends.
		/// </summary>
		bool scrollWishListToTop = false;
		bool scrollWishListToBottom = false;

		/// <summary>
		/// Switching wishlists makes the list scroll to the top when the next update finishes.
		/// </summary>
		void WishesTabDataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "CurrentWishlistItem")
				scrollWishListToTop = true;
		}

		/// <summary>
		/// When an update starts, records whether a non-empty list sat at the bottom but not also
		/// at the top, which rules out a list that fits entirely. When it ends, scrolls to the top
		/// after a wishlist switch, otherwise back to the bottom if it was there, then clears both
		/// flags.
		/// </summary>
		void WishesTree_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsUpdatingVisibleItems")
			{
				var lb = wishesListBox;
				if ((sender as WishesVisualTreeDataModel).IsUpdatingVisibleItems)
				{
					scrollWishListToBottom = lb.Items.Count > 0 && lb.IsScrolledToBottom() && !lb.IsScrolledToTop();
				}
				else
				{
					if (scrollWishListToTop)
						lb.scrollToTop();
					else if (scrollWishListToBottom)
						lb.scrollToBottom();

					scrollWishListToTop = scrollWishListToBottom = false;
				}
			}
		}

		/// <summary>
		/// Any favlist may show unless the main search item is a favlist with the same Uid; if the
		/// selection is not a SpecialProposal_FavList, the ?. yields null and the comparison does
		/// not block it.
		/// </summary>
		bool canShowFavlist(FavoriteListItem favlist)
		{
			return !searchDataModel.IsMainItem_FavList ||
				(searchDataModel.MainItemSelection as SpecialProposal_FavList)?.FavlistItem.Uid != favlist.Uid;
		}
	}
}
