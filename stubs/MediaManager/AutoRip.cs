// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace AutoRip
{
    public enum EnumRippingButtonState
    {
        Start,
        Disabled,
        Stop,
    }

    public partial class HistoryItem
    {

        public System.TimeSpan Duration { get; set; }
        public string DisplayText { get; set; }
    }

    public partial class HistoryTrack
    {

        public bool IsCompleted { get; set; }

        public bool ShowStateIcon { get; set; }

        public object ContextMenu_ItemText { get; set; }
        public bool IsSaving { get; set; }
        public bool IsSavable { get; set; }
    }

    public enum eServerStatus
    {
        OK,
        RECONNECTING,
        DISCONNECTING,
        CONNECTING,
        Downloaded,
        Ready,
    }
}
