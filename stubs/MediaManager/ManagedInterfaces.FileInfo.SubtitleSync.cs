// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ManagedInterfaces.FileInfo.SubtitleSync
{
    public partial class SubtitleDragHandler
    {
        public enum HoverZone
        {
        GapSelection,
        Resizable,
        }
    }

    public enum SubtitleInteractionMode
    {
        MoveToNext,
        MoveToPrevious,
        Split,
    }

    public partial class SubtitleWordToken
    {
        public int GapCaretIndex { get; set; }
    }
}
