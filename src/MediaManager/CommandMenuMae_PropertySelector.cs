/*
 * Supplies the alignment and margin for each item in a property-selector command menu. Both values
 * depend on the item's type under the current view mode, which is read from
 * BroadcastViewsMode.Instance on every call.
 */
using TormeraComponents;
using MediaManager;
using MediaManager.TabCloud;
using MediaManager.TabMae;
using MediaManager.ViewModel;
using BelsaTra;
using static BelsaTra.RSControls.VirtualWrapPanelWithTilesAndLines;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    public class CommandMenuMae_PropertySelector : CommandMenuTracks_PropertiesSelector
    {
        public override HorizontalAlignment? GetHorizontalAlignment(object item, DependencyObject container)
        {
            // Wrap items are right-aligned, and every other item type is centred.
            if (MaeWrapPanel.GetItemType(item, BroadcastViewsMode.Instance.ViewMode) == ItemType.WrapItem)
            {
                return HorizontalAlignment.Right;
            }
            return HorizontalAlignment.Center;
        }

        public override Thickness? GetMargin(object item, DependencyObject container)
        {
            // The Details view gets a zero margin for every item, so the item type is never looked
            // up in that mode.
            if (BroadcastViewsMode.Instance.ViewMode == BroadcastViewsMode.ViewAs.Details)
            {
                return new Thickness();
            }
            if (MaeWrapPanel.GetItemType(item, BroadcastViewsMode.Instance.ViewMode) == ItemType.WrapItem)
            {
                // If a resource is missing or is not a Thickness, the cast yields null and
                // GetValueOrDefault gives a zero Thickness. The two resources are then added side
                // by side: a tile margin of 4 and a border of 1 on each edge give 5 on each edge.
                Thickness tm = (Thickness)(GUIUtils.GetResource("ListTileMargin") as Thickness?).GetValueOrDefault();
                Thickness tb = (Thickness)(GUIUtils.GetResource("ListTileOuterBorderThickness") as Thickness?).GetValueOrDefault();
                return new Thickness(tm.Left + tb.Left, tm.Top + tb.Top, tm.Right + tb.Right, tm.Bottom + tb.Bottom);
            }
            return new Thickness();
        }
    }
}
