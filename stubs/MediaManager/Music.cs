// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Music
{
    /// <summary>An item (tile, track, artist...) of the music overview; Source is the search or library item it shows.</summary>
    public partial class OverviewItem
    {
        public object Source { get; set; }

        public bool IsVisible { get; set; } = true;
    }

    public enum MainItemButtonStates
    {
        None,
        Pause,
        Play,
    }

    public partial class MusicBusinessLogic : TormeraComponents.SearchProposal.ISearchProposalsHandler
    {
        public void onApplyBreadcrumb(object breadcrumb)
        {
        }

        public void SetMainItem(BelsaTra.ArtistBrowser.SearchProposalItem item, bool apply = false)
        {
            DataModel.MainItemSelection = item;
        }

        public Music.DataModelInfo2 DataModel { get; set; } = new Music.DataModelInfo2();
        public static Music.MusicBusinessLogic Instance { get; set; } = new Music.MusicBusinessLogic();

        public void UpdateDropdownItems()
        {
        }

        public Music.CurrentChildBusinessLogic CurrentChildBusinessLogic { get; set; } = new Music.CurrentChildBusinessLogic();

        public void ApplyMainItemSelection()
        {
        }

        public Music.MoChildBusinessLogic MoChildBusinessLogic { get; set; } = new Music.MoChildBusinessLogic();
    }

    public partial class OverviewArtistItem
    {

        public string Uid { get; set; }
        public string Name { get; set; }
    }

    public partial class OverviewTrackItem : OverviewItem
    {

        public Music.ChildrenInfo2 Children { get; } = new Music.ChildrenInfo2();

        public bool HasChildren { get; set; }

        public bool IsExpanded { get; set; }
    }

    public partial class TrackItem_HashGroupSeparator
    {
    }

    /// <summary>The child items of an overview track.</summary>
    public partial class ChildrenInfo2 : System.Collections.Generic.List<OverviewItem>
    {
        public void Foreach(System.Action<OverviewItem> action)
        {
            ForEach(action);
        }
    }

    public partial class DataModelInfo2
    {

        public BelsaTra.ArtistBrowser.SearchProposalItem MainItemSelection { get; set; }

        public event System.EventHandler MainItemSelectionChanged;
        public Music.SearchDataModelInfo SearchDataModel { get; set; } = new Music.SearchDataModelInfo();
    }


    public partial class CurrentChildBusinessLogic
    {

        public Music.MainItemButtonStates MainItemButtonState { get; set; }
        public Music.OverviewBusinessLogicInfo OverviewBusinessLogic { get; set; } = new Music.OverviewBusinessLogicInfo();
    }

    public partial class MainItemSelection : BelsaTra.ArtistBrowser.SearchProposalItem
    {
    }

    public partial class MoChildBusinessLogic
    {
        public BelsaTra.Utils.OverviewBusinessLogic OverviewBusinessLogic { get; set; }
    }

    public partial class SearchDataModelInfo
    {

        public bool IsSearchTabSelected { get; set; }
        public bool IsPlaylistTabSelected { get; set; }
    }


    public partial class OverviewBusinessLogicInfo
    {
        public void UpdateExpandedList(bool arg1)
        {
        }
    }



}
