/*
 * Virtualizing panel that shows an item as a line when MaeTabVm.GetCategoryVm finds a category for
 * it and as a tile otherwise; partial items stay shown and navigating to items is refused.
 */
using MediaManager.TabMae;
using BelsaTra.RSControls;

namespace CytaRo.MediaManager;

public class MoCoversWrapPanel : VirtualWrapPanelWithTilesAndLines
{
    public MoCoversWrapPanel()
    {
        HidePartialItems = false;
    }

    protected override bool allowNavigateToItem(object obj)
    {
        return false;
    }

    protected override VirtualWrapPanelWithTilesAndLines.ItemType getItemType(object obj)
    {
        if (MaeTabVm.GetCategoryVm(obj) != null)
            return ItemType.Line;
        return ItemType.Tile;
    }
}
