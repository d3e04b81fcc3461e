/*
 * Chooses the container style for playlist entries. A MiniPlayerItem with IsTwoLines set gets
 * TwoLineItemStyle, and every other item, including non-MiniPlayerItem objects, gets
 * OneLineItemStyle.
 */
using System.Windows;
using System.Windows.Controls;
using MOP;

namespace CytaRo
{
    class PlaylistItemContainerStyleSelector : StyleSelector
    {
        public Style OneLineItemStyle { get; set; }
        public Style TwoLineItemStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is MiniPlayerItem)
            {
                return (!(item as MiniPlayerItem).IsTwoLines) ? OneLineItemStyle : TwoLineItemStyle;
            }
            return OneLineItemStyle;
        }
    }
}
