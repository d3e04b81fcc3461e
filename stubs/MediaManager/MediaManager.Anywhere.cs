// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.Anywhere
{
    public partial class AnywhereBusinessLogic
    {

        public MediaManager.Anywhere.RemoteCollections RemoteCollections { get; } = new MediaManager.Anywhere.RemoteCollections();

        /// <summary>Re-reads the account's remote collections; the server is absent, so there are none.</summary>
        public System.Threading.Tasks.Task RefreshCollections()
        {
            RemoteCollections.Clear();
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }

    public partial class AnywhereCollection
    {
        public string name { get; set; }

        public jData.usermedia.collections.DeviceStates deviceState { get; set; }
    }

    public partial class RemoteCollections : System.Collections.ObjectModel.ObservableCollection<object>
    {
    }

}
