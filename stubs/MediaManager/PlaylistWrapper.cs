// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace PlaylistWrapper
{
    public enum HeaderTypes
    {
        RecordingSession,
        UserPlaylist,
        SmartList,
        RecentPlaylist,
        User,
    }
}
