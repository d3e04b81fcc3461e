// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImportHelper
{
    public partial class PlaylistImporter
    {

        public System.Threading.Tasks.Task ImportAsync()
        {
            return default;
        }

        public bool ImportWholePlaylist { get; set; }

        public string Link { get; set; }
        public bool IsWebsiteMode { get; set; }
    }
}
