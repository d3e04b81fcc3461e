namespace CytaRo
{
    /// <summary>The tabs of MoFileViewsTabControl: one per files view, and Twitter.</summary>
    public enum MoFileViewsTab
    {
        Thumbnails,
        SimpleList,
        RichList,
        ColumnTable,
        Twitter,
    }
}
