// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.TormeraSync
{
    public partial class SyncCollection<T>
    {

        public TormeraComponents.TormeraSync.ServerDeletedItems GetServerDeletedItems()
        {
            return default;
        }
        public void CleanupServerData()
        {
        }
    }

    public partial class PlaylistEntries
    {
        public System.Collections.Generic.IEnumerable<TormeraComponents.TormeraSync.ItemItem> Items()
        {
            return default;
        }
    }

    public partial class PlaylistsInfo
    {
        public TormeraComponents.TormeraSync.ItemsFromList ItemsFromList(string arg1)
        {
            return default;
        }
    }

    public partial class ServerDeletedItems
    {
    }


    public partial class ItemItem
    {
        public System.Collections.Generic.IEnumerable<ManagedInterfaces.PlaylistEntry> Value { get; set; }

        public object Key { get; set; }
    }

    public partial class ItemsFromList
    {
    }

}
