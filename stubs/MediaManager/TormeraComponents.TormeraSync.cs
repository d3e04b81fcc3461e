// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.TormeraSync
{
    public partial class SyncCollection<T>
    {

        public System.Collections.Generic.IEnumerable<T> GetServerDeletedItems()
        {
            return new T[0];
        }
        public void CleanupServerData()
        {
        }
    }

    public partial class PlaylistEntries : SyncCollection<ManagedInterfaces.PlaylistEntry>
    {
        public System.Collections.Generic.IEnumerable<TormeraComponents.TormeraSync.ItemItem> Items()
        {
            return new TormeraComponents.TormeraSync.ItemItem[0];
        }
    }

    public partial class PlaylistsInfo : SyncCollection<ManagedInterfaces.PlaylistDescription>
    {
        public System.Collections.Generic.IEnumerable<ManagedInterfaces.PlaylistDescription> ItemsFromList(string arg1)
        {
            return new ManagedInterfaces.PlaylistDescription[0];
        }
    }

    public partial class ItemItem
    {
        public System.Collections.Generic.IEnumerable<ManagedInterfaces.PlaylistEntry> Value { get; set; }

        public string Key { get; set; }
    }

}
