using CytaRo.MopConverters;
using MOP;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// This allows setting the style of the list item to one of two values
    /// depending on whether the item is shown on one or on two lines.
    /// </summary>
    public class MPListItemStyleSelector : StyleSelector
    {
        public Style OneLineItemStyle { get; set; }

        public Style TwoLineItemStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            // Items that are not MiniPlayerItem always get the one-line style.
            if (item is MiniPlayerItem)
            {
                MiniPlayerItem dataModel = item as MiniPlayerItem;

                return dataModel.IsTwoLines ? TwoLineItemStyle : OneLineItemStyle;

            }
            else
                return OneLineItemStyle;
        }
    }
}
