// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace AutoRipContext
{
    public partial class RTBusinessLogic
    {
        public void doServerRequest(ServerRequestType eIgnoreAndRetryOnNetworkLost, global::AutoRipContext.RTListArtistItem listItem)
        {
        }
    }

    public partial class RTListArtistItem
    {
        public object JDataListItem { get; set; }
    }

    public partial class RTListArtistItem_WithoutNavigation : RTListArtistItem
    {

        public RTListArtistItem_WithoutNavigation(global::jData.broadcast.Artist arg1)
        {
        }
        public RTListArtistItem_WithoutNavigation()
        {
        }
    }

    public partial class RTListServerItem
    {
    }

    public enum eLeftSideNavigationType
    {
        Countries,
    }

}
