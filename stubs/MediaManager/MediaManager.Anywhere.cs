// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.Anywhere
{
    public partial class AnywhereBusinessLogic
    {

        public MediaManager.Anywhere.RemoteCollections RemoteCollections { get; set; }
        public System.Threading.Tasks.Task RefreshCollections()
        {
            return default;
        }
    }

    public partial class AnywhereCollection
    {
    }

    public partial class RemoteCollections
    {
    }

}
