// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace jData.media
{
    public partial class Album
    {

        public object coverUrl { get; set; }
        public string name { get; set; }
    }

    public partial class Artist
    {

        public object coverUrl { get; set; }
        public string artist { get; set; }

        public int itemID { get; set; }

        public string ArtistUID { get; set; }
    }

    public partial class SearchProposalResults
    {

        public int autocompleteItem { get; set; }

        public string autocompleteSuffix { get; set; }

        public System.Collections.Generic.IEnumerable<BelsaTra.RSControls.Genre> genres { get; set; }

        public System.Collections.Generic.IEnumerable<global::jData.media.StationItem> stations { get; set; }

        public System.Collections.Generic.IEnumerable<BelsaTra.RSControls.Compilation> compilations { get; set; }

        public System.Collections.Generic.IEnumerable<object> tracksForAnyArtist { get; set; }

        public System.Collections.Generic.IEnumerable<object> tracks { get; set; }
        public System.Collections.Generic.IEnumerable<global::jData.media.Artist> artists { get; set; }
    }

    public partial class Track
    {
        public object trackUID { get; set; }
    }

    public partial class Genres
    {
    }

    public partial class StationItem
    {
        public int itemID { get; set; }
    }

}
