// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.TabMediaServer
{
    public partial class MediaServerTabVm
    {
        public bool IsOnline { get; set; }
    }
}
