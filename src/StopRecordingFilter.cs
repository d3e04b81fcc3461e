/*
 * Passes search results outside the music collection whose item is currently running.
 */
using SearchMusic;

namespace CytaRo
{
    public class StopRecordingFilter : BelsaTra.RSControls.CommandMenuFramework.ItemFilter<SearchResultData>
    {
        protected override bool PassItem(SearchResultData item) => !item.IsMusicCollectionSearchResult && item.TormeraItem.isRunning();
    }
}
