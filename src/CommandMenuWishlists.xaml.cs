/*
 * Backs the command menu for a single wishlist entry. Each click handler takes the WishlistItem
 * from the clicked item's first related item and passes it to the wishes business logic or
 * WishlistAPI, usually closing ParentPopup first. The menu also hosts one
 * export-to-plugin-playlist entry per plugin through ExportCommandMenuHelper. Clicking one of
 * those entries does not export at once: it switches to the clicked wishlist, cancels the
 * immediate export, and stores an action that runs when the wishlist notifier next reports added
 * wishes. BussinessLogic must be set before most handlers run, because they dereference it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using TormeraComponents;
using TormeraComponents.TormeraServerAPI;
using TormeraComponents.Templist;
using TormeraComponents.TaskDialogs;
using ManagedConfig;
using TaskDialogInterop;
using TaskDialog = TormeraComponents.TaskDialogs.TaskDialog;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using SearchMusic;
using CommandMenuItem = BelsaTra.RSControls.CommandMenuFramework.CommandMenuItem;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for CommandMenuWishlists.xaml
	/// </summary>
	public partial class CommandMenuWishlists : IExportPlaylistFromCommandMenu, IWishlistChangedListener
	{
		ExportCommandMenuHelper exportCommandMenuHelper;

		public CommandMenuWishlists()
		{
			InitializeComponent();

			// Registering here is what lets onWishesAdded run the deferred export action.
			CurrentWishlistChangesNotifier.Instance.addWishlistChangesListener(this);

			// The object initializer runs after the helper's constructor, so this
			// HeaderStringFormat replaces the one set there; the plugin entries are inserted
			// directly after ExportToSeparator.
			exportCommandMenuHelper = new ExportCommandMenuHelper(this)
			{
				PreviousItem = ExportToSeparator,
				HeaderStringFormat = GUIUtils.GetStringResource("Wishes_Menu_ToPluginPlaylist_StringFormat"),
			};
			exportCommandMenuHelper.AddingItems += ExportCommandMenuHelper_AddingItems;
			exportCommandMenuHelper.ExportClicked += ExportCommandMenuHelper_ExportClicked;

			// Initialize hooks the menu's Loaded event, so the plugin entries are added each time
			// the menu loads.
			exportCommandMenuHelper.Initialize(this);
		}

		Wishlist.WishesTabBusinessLogic businessLogic;
		public Wishlist.WishesTabBusinessLogic BussinessLogic
		{
			set { businessLogic = value; }
		}

		public bool UseShortOverlay
		{
			set
			{
				// True gives both Delete and Rename the Mini overlay; false gives them Micro.
				DeleteItem.CommandType = RenameItem.CommandType = value ? CommandTypes.SimpleOverlayMini : CommandTypes.SimpleOverlayMicro;
			}
		}

		/// <summary>
		/// Null until BussinessLogic has been assigned.
		/// </summary>
		public WishesTabDataModel DataModel => businessLogic?.WishesTabDM;

		public Popup ParentPopup
		{
			get;
			set;
		}

		#region Interface IExportPlaylistFromCommandMenu

		/// <summary>
		/// relatedItems is ignored; the templist always comes from the data model's current
		/// wishlist.
		/// </summary>
		LogicalTemplist IExportPlaylistFromCommandMenu.CreateTemplist(IEnumerable<object> relatedItems)
		{
			return CreateTemplist(DataModel);
		}

		#endregion

		#region Interface IWishesChanged

		void IWishlistChangedListener.onWishesAdded(IEnumerable<WishItem> addedWishes)
		{
			// The field is read and cleared before invoking, so a stored export runs at most once,
			// even if more wishes are added later.
			var action = actionToPerformAfterAddingWishes;
			
			actionToPerformAfterAddingWishes = null;

			action?.Invoke();
		}

		void IWishlistChangedListener.onWishesRemoved(IEnumerable<WishItem> removedWishes)
		{
			
		}

		void IWishlistChangedListener.UpdateAfterWishlistChanged()
		{
		}

		#endregion

		#region MenuItem Export Playlist

		void ExportCommandMenuHelper_AddingItems(object sender, AddingItemsEventArgs e)
		{
			// Only an explicit HasWishes == false cancels; a null item or true lets the plugin
			// entries be added.
			if (GetItem(this)?.HasWishes == false)
				e.Cancel = true;
		}

		System.Action actionToPerformAfterAddingWishes;

		void ExportCommandMenuHelper_ExportClicked(object sender, ExportClickedEventArgs e)
		{
			HideParentPopup();

			ChangeSelection(GetItem(this));

			// Cancelling stops the base helper from exporting right away, before the switch to the
			// clicked wishlist has loaded its wishes.
			e.Cancel = true;

			// A second click before wishes arrive overwrites this, so only the latest plugin
			// choice is exported.
			actionToPerformAfterAddingWishes = () => exportCommandMenuHelper.ExportToPlaylist(e.PluginInfo);
		}

		#endregion

		#region Menu Item Eventhandler

		void Rename_Click(object sender, RoutedEventArgs e)
		{
			HideParentPopup();

			WishlistItem wishlistItem = GetItem(sender);
			if (wishlistItem != null)
				businessLogic.getNewNameAndRenameWishlist(wishlistItem);
		}

		void Delete_Click(object sender, RoutedEventArgs e)
		{
			HideParentPopup();

			WishlistItem wishlistItem = GetItem(sender);
			if (wishlistItem != null)
			{
				// Deletion happens only on Yes; the question is formatted with the wishlist name.
				if (TaskDialog.ShowMessage(string.Format(GUIUtils.GetStringResource("Wishes_DeleteWishlistQuestion"), wishlistItem.WishlistName), buttons: TaskDialogCommonButtons.YesNo) == TaskDialogSimpleResult.Yes)
					businessLogic.deleteWishlistItem(wishlistItem);
			}
		}

		void Clone_Click(object sender, RoutedEventArgs e)
		{
			// The selection is switched to the clicked wishlist before it is cloned.
			ChangeSelection(GetItem(sender));

			WishlistItem wishlistItem = GetItem(sender);
			if (wishlistItem != null)
				businessLogic.cloneAndSelectWishlist(wishlistItem.WishlistUID);
		}

		void Paste_Click(object sender, RoutedEventArgs e)
		{
			HideParentPopup();

			WishlistItem wishlistItem = GetItem(sender);
			if (wishlistItem != null)
				businessLogic.pasteWishesToWishlist(wishlistItem, DataModel.WishesTree.Clipboard);
		}

		void RemoveAll_Click(object sender, RoutedEventArgs e)
		{
			HideParentPopup();

			WishlistItem wishlistItem = GetItem(sender);
			// removeAllWishItemsFromCurrentWishlist acts on whichever wishlist is current, so the
			// selection is switched first.
			ChangeSelection(wishlistItem);
			DataModel.WishesTree.removeAllWishItemsFromCurrentWishlist();
		}

		void DeleteFulfilled_Click(object sender, RoutedEventArgs e)
		{
			HideParentPopup();
			
			DeleteFulfilledWishes(GetItem(sender), businessLogic.MyClientUID);
		}

		/// <summary>
		/// Public and static so it can be used with any client uid. When the config flag is set, a
		/// warning with OK/Cancel and a don't-show-again box appears first.
		/// </summary>
		public static void DeleteFulfilledWishes(WishlistItem wishlistItem, string clientUid)
		{
			if (wishlistItem != null)
			{
				if (CMusicFinderConfig.Instance.ShowDeletedFulfilledWishesWarningMessage)
				{
					var options = TaskDialogOptions.Default;

					var mainInstructionAndContent = new MainInstructionAndContent(GUIUtils.GetStringResource("DeleteFulfilledWishesWarningText"), MainInstructionAndContent.Separator.Dot);

					options.MainInstruction = mainInstructionAndContent.MainInstruction;
					options.Content = mainInstructionAndContent.Content;
					options.VerificationText = GUIUtils.GetStringResource("IDS_DontShowAgain_Text");
					options.CommonButtons = TaskDialogCommonButtons.OKCancel;

					var dialogResult = TaskDialog.Show(options);
					
					// VerificationChecked is nullable; only true turns the warning off. It is
					// saved even if the user then cancels.
					if (dialogResult.VerificationChecked == true)
						CMusicFinderConfig.Instance.ShowDeletedFulfilledWishesWarningMessage = false;

					// Any result other than OK, such as Cancel or closing the dialog, aborts
					// without deleting.
					if (TaskDialogSimpleResult.Ok != dialogResult.Result)
						return;
				}

				WishlistAPI.deleteFulfilledWishes(wishlistItem.WishlistUID, clientUid);
			}
		}

		void ResetStatus_Click(object sender, RoutedEventArgs e)
		{
			HideParentPopup();

			WishlistItem wishlistItem = GetItem(sender);
			if (wishlistItem != null)
			{
				WishlistAPI.resetFulfillmentState(wishlistItem.WishlistUID, businessLogic.MyClientUID);
			}
		}

		void ToFile_Click(object sender, RoutedEventArgs e)
		{
			HideParentPopup();

			WishlistItem wishlistItem = GetItem(sender);
			if (wishlistItem != null)
			{
				string filePath = businessLogic.openSaveWishlistAsDialog(wishlistItem.WishlistName);
				// A null or empty path means no file was chosen, so nothing is written.
				if (!string.IsNullOrEmpty(filePath))
					Wishlist.WishesTabBusinessLogic.saveWishlistToFile(wishlistItem.WishlistUID, filePath);
			}
		}

		void ExportToFile_Click(object sender, RoutedEventArgs e)
		{
			// Only switches to the clicked wishlist; no file is written here.
			ChangeSelection(GetItem(sender));
		}

		#endregion

		#region Eventhandling CommandMenu

		void HideParentPopup()
		{
			if (ParentPopup != null)
				ParentPopup.IsOpen = false;
		}

		void ChangeSelection(WishlistItem wishlistItem)
		{
			// Does nothing when no business logic has been set.
			if (businessLogic != null)
				businessLogic.switchToWishlist(wishlistItem, false, true);
		}

		#endregion


		#region Static members

		public static WishlistItem GetItem(object sender)
		{
			// Throws if sender is not a CommandMenuItem; returns null if the first related item is
			// not a WishlistItem.
			return (sender as CommandMenuItem).FirstRelatedItem as WishlistItem;
		}

		public static LogicalTemplist CreateTemplist(WishesTabDataModel dataModel)
		{
			if (dataModel?.CurrentWishlistItem == null)
				return new LogicalTemplist(string.Empty, new List<LogicalTrack>());

			// Only track wishes that have both an artist and a title are kept.
			IEnumerable<WishItem> tracks = dataModel.WishesTree.GetAllWishes(w => w.IsTrack).Where(t => !string.IsNullOrEmpty(t.Artist) && !string.IsNullOrEmpty(t.Title));
			// Distinct removes duplicates as defined by LogicalTrack's equality.
			IEnumerable<LogicalTrack> logicalTracks = tracks.Select(t => new LogicalTrack(t.Artist, t.Title, t.WishUID)).Distinct();
			return new LogicalTemplist(dataModel.CurrentWishlistItem.WishlistName, logicalTracks);
		}

		#endregion
	}
}
