/*
 * A wrap panel for artist search results that never allows navigating to an item and sizes all
 * items from the global layout option.
 */
using BelsaTra.RSControls;

namespace CytaRo
{
	public class ArtistsSearch_VirtualizingWrapPanel : VirtualWrapPanelWithTilesAndLines
	{
		protected override bool allowNavigateToItem(object obj)
		{
			return false;
		}

		/// <summary>
		/// The choice is read on every call, so items show as TilesBig while HorizontalLayout is on
		/// and as Normal otherwise.
		/// </summary>
		protected override ItemType getItemType(object obj)
		{
			if (MOP.MoViewOptionsViewModel.Instance.HorizontalLayout)
			{
				return ItemType.TilesBig;
			}
			else
			{
				return ItemType.Normal;
			}
		}
	}
}
