// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace jData.broadcast.tv
{
    public partial class ProgramListItem
    {

        public TormeraComponents.ProgramEpisode latestEpisode { get; set; }

        public TormeraComponents.Program program { get; set; }
        public int isFavorite { get; set; }
    }
}
