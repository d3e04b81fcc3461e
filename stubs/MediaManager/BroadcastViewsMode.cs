// Stand-in for the product's MediaManager library: only the members that this program uses.

/// <summary>How the broadcast lists (radio, podcasts, TV) are shown, and on which tab.</summary>
public partial class BroadcastViewsMode
{
    public enum ViewAs
    {
        Radio,
        AsList,
        Big,
        Compact,
        Small,
        eAsList,
        eLargeTiles,
        eCDCover,
        eSpacedTiles,
        eSmallTiles,
        Details,
    }

    public static BroadcastViewsMode Instance { get; } = new BroadcastViewsMode();

    public ViewAs ViewMode { get; set; }

    public bool IsRadioTab { get; set; }
}
