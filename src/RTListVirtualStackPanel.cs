/*
 * Reports an item as visible from its own IsVisible flag; every item must be an RTListItem.
 */
using TormeraComponents.AutoRipContext;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    class RTListVirtualStackPanel : RTVirtualStackPanel
    {
        /// <summary>
        /// Example: an item whose IsVisible is false is reported not visible. The hard cast throws
        /// for any other item type.
        /// </summary>
        protected override bool IsItemVisible(ItemsControl itemsControl, int item)
        {
            return ((RTListItem)itemsControl.Items[item]).IsVisible;
        }
    }
}
