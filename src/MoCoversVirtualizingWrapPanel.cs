/*
 * Virtualizing wrap panel for covers that keeps partially visible items shown, refuses navigation
 * to any item, and lays out every item as a middle tile.
 */
using MOP;
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class MoCoversVirtualizingWrapPanel : VirtualWrapPanelWithTilesAndLines
    {
        public MoCoversVirtualizingWrapPanel()
        {
            HidePartialItems = false;
        }

        protected override bool allowNavigateToItem(object obj)
        {
            return false;
        }

        protected override ItemType getItemType(object obj)
        {
            return ItemType.MiddleTile;
        }

    }
}
