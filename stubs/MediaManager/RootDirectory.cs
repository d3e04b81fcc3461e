// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace RootDirectory
{
    public enum Types
    {
        Auto,
        Mae,
        Audiobook,
        Mixed,
        Podcast,
        Undefined,
        Ext,
        Pics,
        Video,
        Music,
    }
}
