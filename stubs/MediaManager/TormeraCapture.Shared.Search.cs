// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.Search
{
    public partial class SearchInfoHolder
    {
        public static TormeraCapture.Shared.Search.SearchInfoHolder Instance { get; set; } = new TormeraCapture.Shared.Search.SearchInfoHolder();

        public void SetVideoSearchHandler(BelsaTra.Utils.VideoSearchInfoHandler arg1)
        {
        }
    }
}
