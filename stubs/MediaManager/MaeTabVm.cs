// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MaeTabVm
{
    public enum MaeTabType
    {
        Pics,
        Podcasts,
        Video,
        Audio,
    }
}
