/*
 * Filters subtitle search results, passing only items that have a search result whose page URL is
 * not yet in the downloaded set.
 */
using TormeraComponents;
using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo.MediaManager
{
    public class DownloadSubtitleItemFilter : ItemFilter<SubtitleSearchVm.SubtitleItem>
    {
        protected override bool PassItem(SubtitleSearchVm.SubtitleItem item)
        {
            return item.SearchResult != null && !SubtitleSearchVm.DownloadedUrls.Contains(item.SearchResult.PageUrl);
        }
    }
}
