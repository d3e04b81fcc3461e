namespace MOP
{
    /// <summary>What the duplicates dialog's context menu and finish buttons do (each menu item's Tag).</summary>
    public enum DuplicatesAction
    {
        ToggleVisible,
        ToggleReviewed,
        ToggleDeleted,
        CutMedia,
        OpenFolder,
        DeleteInvisibleDuplicates,
        SetVisibleAndReviewedForSelection,
        SetVisibleForSelectionAndDeleteDuplicates,
        SetVisibleAndReviewedForSelectionAndDeleteDuplicates,
    }
}
