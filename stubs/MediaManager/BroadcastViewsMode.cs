// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BroadcastViewsMode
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

    public enum Instance
    {
        ViewMode,
        IsRadioTab,
    }

}
