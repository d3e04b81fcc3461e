/*
 * Passes search results only when they carry a non-empty source page URL.
 */
using SearchMusic;

namespace CytaRo
{
    public class OpenInBrowserFilter : BelsaTra.RSControls.CommandMenuFramework.ItemFilter<SearchResultData>
    {
        protected override bool PassItem(SearchResultData item) => !string.IsNullOrEmpty(item.UrlOfSourcePage);
    }
}
