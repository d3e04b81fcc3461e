// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents
{
    public partial class SubtitleSearchVm : ManagedInterfaces.BindableObject
    {
        public static System.Collections.Generic.HashSet<string> DownloadedUrls { get; } = new System.Collections.Generic.HashSet<string>();

        public SimpleSearchState SearchState { get; set; }

        public partial class SubtitleItem
        {
            public SubtitleSearchResult SearchResult { get; set; }
        }

        /// <summary>One subtitle found on a subtitle site.</summary>
        public partial class SubtitleSearchResult
        {
            public string PageUrl { get; set; }
        }
    }
}
