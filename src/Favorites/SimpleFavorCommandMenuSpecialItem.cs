/*
 * A hidden placeholder in a command menu that, each time its related items change, removes the
 * entries it added before and inserts fresh favorite and subscription entries into its parent menu
 * directly after itself. The category view model behind the menu's target decides which entries
 * are built, from its navigation uid and podcast flag. Generated items are nested
 * FavorCommandMenuItem instances that take their related items from the placeholder, and their
 * clicks call FavoritesAPI directly.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using TormeraComponents.TormeraServerAPI;
using TormeraComponents.Favorites;
using MediaManager;
using MediaManager.TabMae;
using MediaManager.ViewModel;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;

namespace CytaRo.Favorites {
	public class SimpleFavorCommandMenuSpecialItem : CommandMenuItem_OnlyShortcut {
		#region Fields

		/// <summary>
		/// Entries this placeholder inserted into ParentItem.Items; kept so each rebuild removes
		/// exactly these before adding new ones.
		/// </summary>
		private List<CommandMenuItem> addedItems = new();

		#endregion

		#region Properties

		public IFavUidProvider FavUidProvider { get; set; } = GenericFavUidProvider.Instance;

		#endregion

		#region Constructor

		public SimpleFavorCommandMenuSpecialItem() {
			// Collapsed so the placeholder itself does not show; only the siblings it generates
			// are visible.
			Visibility = Visibility.Collapsed;
		}

		#endregion

		#region Framework Properties

		/// <summary>
		/// When TormeraInfo reports that favoring is unavailable, an empty list is returned instead
		/// of the base items.
		/// </summary>
		protected override List<object> InitialRelatedItems => TormeraInfo.Instance.CanFavor ? base.InitialRelatedItems : [];

		#endregion

		#region Event Handlers

		protected override void OnRelatedItemsChanged() {
			base.OnRelatedItemsChanged();

			CommandMenuItem parent = ParentItem;

			// Clear previously add items
			addedItems.ForEach(i => {
				parent.Items.Remove(i);
			});
			addedItems.Clear();

			// Collect new items to add
			addMenuItemsToParent();

			// Update related items of added items
			addedItems.Concat(addedItems.SelectMany(i => i.AllChildren)).Distinct().ToList().ForEach(i => {
				// Covers the new items and all their descendants, deduplicated, so each item is
				// reset once.
				i.ResetRelatedItems();
			});

			// Refresh comes after both removal and insertion so the parent's views show the new
			// set.
			parent.RefreshViews();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Copies this item's CommandType, looks the header and the optional icon up as resources,
		/// and records the item in addedItems so the next OnRelatedItemsChanged removes it.
		/// </summary>
		private CommandMenuItem createMenuItem(string headerResource, string iconResource, System.Action action) {
			FavorCommandMenuItem item = new(this);
			{
				item.CommandType = CommandType;
				item.Header = GUIUtils.GetResource(headerResource);

				if (!string.IsNullOrEmpty(iconResource))
					item.Icon = GUIUtils.GetResource(iconResource);

				item.Click += (s, e) => {
					action();
				};
			}

			addedItems.Add(item);

			return item;
		}

		/// <summary>
		/// isTvOrPodcastFavored reports the favored state and sets isSubscribed through out. A
		/// favored podcast gets remove plus either unsubscribe or subscribe, and a favored TV
		/// program gets only remove. An unfavored podcast gets add plus subscribe-and-favor, and an
		/// unfavored TV program gets only add.
		/// </summary>
		private IEnumerable<CommandMenuItem> createAllMenuItems(string uid, bool isPodcast) {
			List<CommandMenuItem> menuItems = new();

			bool isSubscribed;
			if (FavoritesBusinessLogic.Instance.isTvOrPodcastFavored(isPodcast, uid, out isSubscribed)) {
				menuItems.Add(
					createMenuItem(
						"cmf_Fav_Remove",
						"ic_pathGeometry_favoriteRemove",
						() => {
							unfavor(isPodcast, uid);
						}));

				if (isPodcast) {
					if (isSubscribed) {
						menuItems.Add(
							createMenuItem(
								"cmf_Podcast_Unsubscribe",
								null,
								() => {
									unsubscribe(isPodcast, uid);
								}));
					} else {
						menuItems.Add(
							createMenuItem(
								"cmf_Podcast_Subscribe",
								null,
								() => {
									subscribe(isPodcast, uid);
								}));
					}
				}
			} else {
				menuItems.Add(
					createMenuItem(
						"cmf_Fav_Add",
						"ic_pathGeometry_favoriteAdd",
						() => {
							favor(isPodcast, uid);
						}));

				if (isPodcast) {
					menuItems.Add(
						createMenuItem(
							"cmf_Podcast_SubscribeAndFavor",
							null,
							() => {
								subscribeAndFavor(isPodcast, uid);
							}));
				}
			}

			return menuItems;
		}

		private void addMenuItemsToParent() {
			if (RelatedItems.Count == 0)
				return;

			// Nothing is inserted when the target's DataContext yields no CategoryVm.
			if (MaeTabVm.GetCategoryVm(CommandMenu?.Target?.DataContext) is CategoryVm cat) {
				// nextIndex++ keeps the generated order; with the placeholder at index 3, a
				// favored TV program's single entry goes to 4, and a podcast's two entries go to 4
				// and 5.
				int nextIndex = ParentItem.Items.IndexOf(this) + 1;
				createAllMenuItems(cat.NavigationUid, cat.IsPodcast).ForEach(menuItem => {
					ParentItem.Items.Insert(nextIndex++, menuItem);
				});
			}
		}

		#endregion

		#region Favorites

		/// <summary>
		/// The boolean sent to setPodcastsFavState and setTvProgramsFavState is false for favor and
		/// unsubscribe and true for subscribe and subscribeAndFavor; unfavor uses separate unfavor
		/// calls.
		/// </summary>
		private void favor(bool isPodcast, string uid) {
			if (isPodcast) {
				FavoritesAPI.setPodcastsFavState(false, uid);
			} else {
				FavoritesAPI.setTvProgramsFavState(false, uid);
			}
		}

		private void subscribeAndFavor(bool isPodcast, string uid) {
			if (isPodcast) {
				FavoritesAPI.setPodcastsFavState(true, uid);
			} else {
				FavoritesAPI.setTvProgramsFavState(true, uid);
			}
		}

		private void unfavor(bool isPodcast, string uid) {
			if (isPodcast) {
				FavoritesAPI.unfavorPodcasts(uid);
			} else {
				FavoritesAPI.unfavorTvPrograms(uid);
			}
		}

		private void subscribe(bool isPodcast, string uid) {
			if (isPodcast) {
				FavoritesAPI.setPodcastsFavState(true, uid);
			} else {
				FavoritesAPI.setTvProgramsFavState(true, uid);
			}
		}

		private void unsubscribe(bool isPodcast, string uid) {
			if (isPodcast) {
				FavoritesAPI.setPodcastsFavState(false, uid);
			} else {
				FavoritesAPI.setTvProgramsFavState(false, uid);
			}
		}

		#endregion

		#region Nested Types

		private class FavorCommandMenuItem : CommandMenuItem {
			#region Fields

			private readonly CommandMenuItem specialItem;

			#endregion

			#region Constructor

			/// <summary>
			/// Runs once before the first instance is created and needs Application.Current; it
			/// reuses the CommandMenuItem style key and, if the application resources hold a Style
			/// for CommandMenuItem, makes that this type's default Style.
			/// </summary>
			static FavorCommandMenuItem() {
				DefaultStyleKeyProperty.OverrideMetadata(typeof(FavorCommandMenuItem), new FrameworkPropertyMetadata(typeof(CommandMenuItem)));

				Style style = Application.Current.FindResource(typeof(CommandMenuItem)) as Style;
				if (style != null)
					StyleProperty.OverrideMetadata(typeof(FavorCommandMenuItem), new FrameworkPropertyMetadata(style));
			}

			public FavorCommandMenuItem(SimpleFavorCommandMenuSpecialItem specialItem) {
				this.specialItem = specialItem;
			}

			#endregion

			#region Framework Methods

			/// <summary>
			/// Ignores the list passed in and filters the placeholder's RelatedItems instead, so
			/// generated entries act on the same selection as the placeholder.
			/// </summary>
			protected override List<object> OnFilterRelatedItems(List<object> items) {
				return base.OnFilterRelatedItems(specialItem.RelatedItems);
			}

			#endregion
		}

		#endregion
	}
}
