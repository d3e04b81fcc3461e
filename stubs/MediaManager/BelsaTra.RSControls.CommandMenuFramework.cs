// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.RSControls.CommandMenuFramework
{
    public partial class BooleanAndOperatorMultiConverter
    {
    }

    public partial class CmfPropertiesSelector : System.Windows.DependencyObject
    {

        public virtual System.Windows.VerticalAlignment? GetVerticalAlignment(object item, System.Windows.DependencyObject container)
        {
            return default;
        }

        public virtual System.Windows.Thickness? GetMargin(object item, System.Windows.DependencyObject container)
        {
            return default;
        }
        public virtual System.Windows.HorizontalAlignment? GetHorizontalAlignment(object item, System.Windows.DependencyObject container)
        {
            return default;
        }
    }

    public enum CommandTypes
    {
        OverlayRemoveTracks,
        OverlayDeleteTracks,
        OverlayDeleteMultipleTracks,
        MaeCategory_LoadMore,
        ItemDisplay,
        EditMediadb,
        inactive,
        active,
        record_off,
        record_on,
        normal,
        Normal,
        Highlighted,
        AddToWishList,
        RemoveFromWishList,
        Release,
        SupplyParameter,
        SimpleOverlayMicro,
        SimpleOverlayMini,
    }

    public partial class ContextMenuInfo
    {

        public bool isEnabled(MOP.EContextMenuItem a)
        {
            return default;
        }
        public bool isVisible(MOP.EContextMenuItem a)
        {
            return default;
        }
    }

    public partial interface IExportPlaylistFromCommandMenu
    {
        TormeraComponents.Templist.LogicalTemplist CreateTemplist(System.Collections.Generic.IEnumerable<object> relatedItems);
    }


    public partial interface IItemFilter
    {

        bool PassRelatedItems(System.Collections.Generic.List<object> items);
        bool PassItem(object item);
    }

    public partial interface IMixedCommandMenu<T>
    {

        object GetSecondaryItem(object primaryItem);
        object GetPrimaryItem(object secondaryItem);
    }



    public partial class ListView_TopHitsItem
    {
        public object ListItemData { get; set; }
    }

    public partial class MoCheckMenuItem : System.Windows.Controls.MenuItem
    {
    }

    public partial class MoreMenuItem
    {
        public static bool IsItemVisible { get; set; }
    }

    /// <summary>A queue's state as flags: the program tests each with HasFlag and joins two queues' states with |.</summary>
    [System.Flags]
    public enum QueueStates
    {
        None = 0,
        Resuming = 1,
        Paused = 2,
        Pausing = 4,
        Pausable = 8,
        Waiting = 16,
        Running = 32,
    }


    public partial class SingleItemFilter<T>
    {
    }


    public partial class SelectMany
    {
    }


    public partial class Cmf
    {
    }

    public partial class Cmf
    {
    }

}
