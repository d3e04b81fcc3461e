// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace PlayerConfig
{
    public enum SubtitlePositions
    {
        Top,
        Right,
        Left,
        Center,
        Bottom,
        BottomRight,
        MiddleRight,
        BottomLeft,
        MiddleLeft,
        Middle,
        TopRight,
        TopCenter,
        TopLeft,
    }

    public enum SubtitleSizes
    {
        Medium,
        Large,
        Small,
    }

    public enum Instance
    {
        SubtitleSize,
        SubtitlePosition,
        PropertyChanged,
    }

    public partial class SubtitlePosition
    {
    }

    public partial class SubtitleSize
    {
    }

}
