namespace CytaRo
{
    /// <summary>The view tabs of the organizer's file views (MoFileViewsTabControl), one per button.</summary>
    public enum MoFileViewsTab
    {
        Thumbnails,
        SimpleList,
        RichList,
        ColumnTable,
        Twitter,
    }
}
