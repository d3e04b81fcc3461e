/*
 * Builds the context menu for artist items shown in a music universe view or an artist browser,
 * and handles its commands: wishlist add and remove, web searches by artist name, pin toggling,
 * zooming and centering the universe canvas, and favorites changes. Most handlers read the clicked
 * CommandMenuItem's related items, or walk the visual tree from this menu to find the control they
 * act on.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using TormeraComponents.Favorites;
using TormeraComponents.Utils;
using CytaRo.MusicUniverse;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using Wishlist;

namespace CytaRo
{
	/// <summary>
	/// Interaction logic for CommandMenuMusicArtists.xaml
	/// </summary>
	public partial class CommandMenuMusicArtists : CommandMenuMusicBase, ICommandMenuWithWishes
	{

		/// <summary>
		/// Registration comes after InitializeComponent so that the wish and unwish menu items it
		/// reads through WishMenuItem and UnwishMenuItem are already loaded.
		/// </summary>
		public CommandMenuMusicArtists()
		{
			InitializeComponent();

			WishHelper.RegisterWishCommands(this);
		}

		public CommandMenuItem WishMenuItem
		{
			get { return this.wishMenuItem; }
		}

		public CommandMenuItem UnwishMenuItem
		{
			get { return this.unwishMenuItem; }
		}

		/// <summary>
		/// Keeps only the related items that are IWishableItem and drops the rest; sender must be a
		/// CommandMenuItem.
		/// </summary>
		public IEnumerable<IWishableItem> GetWishItems(object sender)
		{
			return (sender as CommandMenuItem).RelatedItems.OfType<IWishableItem>();
		}

		private void SearchOnGoogleMenuItem_Click(object sender, RoutedEventArgs e)
		{
			string artistName = GetArtistName((sender as CommandMenuItem).FirstRelatedItem);

			if (!string.IsNullOrEmpty(artistName))
				BrowsingHelper.SearchOnGoogleForArtist(artistName);
		}

		private void SearchOnWikipediaMenuItem_Click(object sender, RoutedEventArgs e)
		{
			string artistName = GetArtistName((sender as CommandMenuItem).FirstRelatedItem);

			if (!string.IsNullOrEmpty(artistName))
				BrowsingHelper.SearchOnWikipediaForArtist(artistName);
		}

		/// <summary>
		/// Any item that is not a SimilarArtist yields null, so both search handlers then do
		/// nothing.
		/// </summary>
		private static string GetArtistName(object item)
		{
			if (item is NewArtistBrowser.SimilarArtist)
				return ((NewArtistBrowser.SimilarArtist)item).Data.ArtistName;

			return null;
		}

		/// <summary>
		/// Looks up the visual tree from this menu; outside an artist browser there is no ancestor
		/// to find, and the click is ignored.
		/// </summary>
		private void TogglePinMenuItem_Click(object sender, RoutedEventArgs e)
		{
			var armux = BelsaTra.Utils.GUIUtils.FindAncestor<NewArtistBrowser.ArtistBrowserUserControl>(this, null);
            if(armux != null)
                armux.TogglePin();
		}

		/// <summary>
		/// If the PinStateSelector resource is missing or has another type, the data model is not
		/// passed on.
		/// </summary>
		public void SetArtistBrowserDataModel(NewArtistBrowser.ArtistBrowserUserControlDataModel dataModel)
		{
			var selector = this.FindResource("PinStateSelector") as PinStateSelector;
			if (selector != null)
				selector.DataModel = dataModel;
		}

		/// <summary>
		/// The zoom point is set first so that the zoom centres on the target item; for example,
		/// zoom 2 with factor 1.5 becomes 3, and zooming out divides 3 back to 2.
		/// </summary>
		private void ZoomInMenuItem_Click(object sender, RoutedEventArgs e)
		{
			MusicUniverseCanvas universe = GetMusicUniverse();
			var universeModel = universe.DataContext as MusicUniverseDataModel;
			universeModel.ZoomPoint = GetMousePosition();
			universeModel.Zoom *= universeModel.ZoomFactor;
		}
		/// <summary>
		/// art is null when the first related item is not a MusicUniverseArtistItemData.
		/// </summary>
		private void CenterArtistMenuItem_Click(object sender, RoutedEventArgs e)
		{
           var art = ((sender as CommandMenuItem).FirstRelatedItem as MusicUniverseArtistItemData);

            MusicUniverseCanvas universe = GetMusicUniverse();
            var universeModel = universe.DataContext as MusicUniverseDataModel;
			var MUAlgorithmSuportingPoints = universeModel.ArtistsSectionDataModel.SuportingPointsListForItemsize;
			var zoomValue = universeModel.CalculateZoomValue(MUAlgorithmSuportingPoints, art, 5);
			universeModel.MoveItemToCenter(art, zoomValue);
		}
		private void ZoomOutMenuItem_Click(object sender, RoutedEventArgs e)
		{
			MusicUniverseCanvas universe = GetMusicUniverse();
			var universeModel = universe.DataContext as MusicUniverseDataModel;
			universeModel.ZoomPoint = GetMousePosition();
			universeModel.Zoom /= universeModel.ZoomFactor;
		}
		private void ZoomResetMenuItem_Click(object sender, RoutedEventArgs e)
		{
			MusicUniverseCanvas universe = GetMusicUniverse();

			if (universe != null)
				universe.Reset();
		}

		/// <summary>
		/// Returns the canvas inside the nearest MusicUniverseUserControl that contains this menu.
		/// </summary>
		private MusicUniverseCanvas GetMusicUniverse()
		{
			// Traverse the visual tree upwards until we hit the MusicUniverseUserControl, afterwards we traverse it search for the MusicUniverseCanvas.
			return BelsaTra.Utils.GUIUtils.FindVisualChild<MusicUniverseCanvas>(
				BelsaTra.Utils.GUIUtils.FindAncestor<MusicUniverseUserControl>(this, null)
				);
		}
		/// <summary>
		/// Centre of the target element in canvas coordinates: Left 100 and width 40 give x = 120.
		/// Canvas.Left and Top must be set, or the result is NaN.
		/// </summary>
		private Point GetMousePosition()
		{
			FrameworkElement element = this.Target;
			return new Point(
				Canvas.GetLeft(element) + element.ActualWidth / 2,
				Canvas.GetTop(element) + element.ActualHeight / 2);
		}

		/// <summary>
		/// Each related item is turned into a uid, and all of them are added to the active list in
		/// one call.
		/// </summary>
		private async void FavorMenuItem_Click(object sender, RoutedEventArgs e)
		{
			// Favorite the displayed item to the current favlist.
			await FavoritesBusinessLogic.Instance.AddAsync(
				FavoritesDataModel.Instance.ActiveList,
				(sender as CommandMenuItem).RelatedItems.Select(i => FavorItemFilter.GetUid(i)).ToArray());
		}

		/// <summary>
		/// sender is the parent item that handles the routed click, and OriginalSource is the
		/// clicked child; only children whose DataContext is a FavoriteListItem give a target list.
		/// </summary>
		private async void FavorToMenuItem_Click(object sender, RoutedEventArgs e)
		{
			// (The first click on a 'direct' favlist item will be the source OriginalSource.)

			var favlist = (e.OriginalSource as CommandMenuItem)?.DataContext as FavoriteListItem;
			if (favlist != null)
			{
				// Favorite the displayed item to a different favlist.
				var uids = (sender as CommandMenuItem).RelatedItems.Select(i => FavorItemFilter.GetUid(i)).ToArray();
				await FavoritesBusinessLogic.Instance.AddAsync(favlist, uids);
			}
		}

		/// <summary>
		/// Uses the same uid conversion as FavorMenuItem_Click, but removes from the active list.
		/// </summary>
		private async void UnfavorMenuItem_Click(object sender, RoutedEventArgs e)
		{
			// Remove the selected item from the current favlist.
			await FavoritesBusinessLogic.Instance.RemoveAsync(
				FavoritesDataModel.Instance.ActiveList,
				(sender as CommandMenuItem).RelatedItems.Select(i => FavorItemFilter.GetUid(i)).ToArray());
		}
	}
}
