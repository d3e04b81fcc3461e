// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace PluginPlaylists
{
    public partial class PlaylistInfo
    {
        public object Title { get; set; }
    }

    public enum EPluginStatus
    {
        READY,
        IN_WORK,
    }

}
