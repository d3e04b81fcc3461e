// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.Config
{
    public partial class MediaManagerConfig
    {
        public static MediaManager.Config.MediaManagerConfig Instance { get; set; } = new MediaManager.Config.MediaManagerConfig();

        public bool DontShowRemovedFromPlaylistDialog { get; set; }

        public bool DontShowRemovedFilesDialog { get; set; }
    }
}
