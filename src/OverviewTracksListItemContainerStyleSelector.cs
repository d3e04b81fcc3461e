/*
 * Chooses list item container styles: overview tracks whose source is a hash group separator get
 * SeparatorStyle, other overview tracks get TrackStyle, and any other item falls back to the base
 * StyleSelector.
 */
using System.Windows;
using System.Windows.Controls;
using Music;

namespace CytaRo
{
    public class OverviewTracksListItemContainerStyleSelector : StyleSelector
    {
        public Style TrackStyle { get; set; }
        public Style SeparatorStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is OverviewTrackItem overviewTrackItem) {
                if (overviewTrackItem.Source is global::MediaManager.ViewModel.TrackItem_HashGroupSeparator) {
                    return SeparatorStyle;
                }
                return TrackStyle;
            }
            else {
                return base.SelectStyle(item, container);
            }
        }
    }
}
