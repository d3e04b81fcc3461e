/*
 * Lets a history item pass the save command filter only when it has a track that is savable and
 * not already saving.
 */
using TormeraComponents.AutoRipContext;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo.TabAutorip
{
    class SaveCommandMenuFilter : ItemFilter<RTHistoryItem>
    {
        protected override bool PassItem(RTHistoryItem item)
        {
            return item.Track != null && item.Track.IsSavable && !item.Track.IsSaving;
        }
    }
}
