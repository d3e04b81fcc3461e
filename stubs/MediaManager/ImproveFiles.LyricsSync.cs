// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.LyricsSync
{
    public partial class ImproverParams
    {
    }

    public partial class LyricsSyncDisplayName
    {
        public static string GetName(MediaFile mediaFile, string lyrics = null)
        {
            return default;
        }

        public static string GetShortDescription(object arg1)
        {
            return default;
        }
    }

}
