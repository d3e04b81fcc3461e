// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.Templist
{
    public partial class LogicalTemplist
    {

        public string Name { get; set; }

        public System.Collections.Generic.List<BelsaTra.Utils.LogicalTrack> Tracks { get; set; } = new System.Collections.Generic.List<BelsaTra.Utils.LogicalTrack>();

        public LogicalTemplist(string name, System.Collections.Generic.IEnumerable<BelsaTra.Utils.LogicalTrack> tracks)
        {
            Name = name;
            Tracks = new System.Collections.Generic.List<BelsaTra.Utils.LogicalTrack>(tracks);
        }
        public LogicalTemplist()
        {
        }
    }

    public partial class PhysicalTemplist
    {

        public SearchMusic.SearchPluginInfo Plugin { get; set; }
        public string Name { get; set; }

        public PhysicalTemplist(SearchMusic.SearchPluginInfo plugin, object title, object arg3)
        {
        }

        public PhysicalTemplist()
        {
        }
    }

    public partial class TemplistBusinessLogic
    {

        public static TormeraComponents.Templist.PplMan PplMan { get; set; } = new TormeraComponents.Templist.PplMan();

        public static TormeraComponents.Templist.PluginStore PluginStore { get; set; } = new TormeraComponents.Templist.PluginStore();

        public System.Threading.Tasks.Task<string> CreateOrUpdateAsync(TormeraComponents.Templist.PhysicalTemplist templist)
        {
            return default;
        }

        public void CancelSearch()
        {
        }
        public static TormeraComponents.Templist.TemplistBusinessLogic Instance { get; set; } = new TormeraComponents.Templist.TemplistBusinessLogic();

        public System.Threading.Tasks.Task<System.Collections.Generic.List<SearchMusic.SearchMusicItemBase>> GetSearchResultsAsync(SearchMusic.SearchPluginInfo plugin, string templistUid, System.Threading.CancellationToken cancellationToken)
        {
            return System.Threading.Tasks.Task.FromResult(new System.Collections.Generic.List<SearchMusic.SearchMusicItemBase>());
        }

        public System.Threading.Tasks.Task<string> ImportAsync(string playlistName, string websiteText)
        {
            return default;
        }
    }

    public partial class TemplistProposal : BelsaTra.ArtistBrowser.SearchProposalItem
    {

        public TemplistProposal(object arg1, string uid, string name)
        {
        }
        public TemplistProposal()
        {
        }
    }

    public partial class PluginStore
    {

        public System.Collections.Generic.List<SearchMusic.SearchPluginInfo> AllSearchPlugins { get; } = new System.Collections.Generic.List<SearchMusic.SearchPluginInfo>();

        public TormeraComponents.Templist.SearchPluginByName FindSearchPluginByName(string pluginName)
        {
            return default;
        }

        public SearchMusic.SearchPluginInfo Youtube { get; set; }
        public SearchMusic.SearchPluginInfo Spotify { get; set; }
    }

    public partial class PplMan
    {

        public void GetPlaylistInfo(string pluginName, string playlistUrl, string playlistId, out PluginPlaylists.PlaylistInfo playlistInfo)
        {
            playlistInfo = default;
        }

        public void FetchPlaylistItems(string pluginName, out object itemsInfo)
        {
            itemsInfo = default;
        }

        public global::PluginPlaylists.EPluginStatus GetPluginStatus(string pluginName)
        {
            return default;
        }

        public bool GetPlaylistItems(string pluginName, string playlistUrl)
        {
            return default;
        }
        public void Abort(string pluginName)
        {
        }

        public bool Remove(string pluginName, string playlistId)
        {
            return default;
        }
    }




    public partial class SearchPluginByName
    {

        public string UrlForFavIconsCache { get; set; }
        public string ImagePath { get; set; }
    }

}
