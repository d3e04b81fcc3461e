// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Music
{
    public partial class OverviewItem
    {
        public object Source { get; set; }
    }

    public enum MainItemButtonStates
    {
        None,
        Pause,
        Play,
    }

    public partial class MusicBusinessLogic
    {

        public void SetMainItem(TormeraComponents.Templist.TemplistProposal arg1)
        {
        }

        public Music.DataModelInfo2 DataModel { get; set; }
        public static Music.MusicBusinessLogic Instance { get; set; }

        public void UpdateDropdownItems()
        {
        }

        public Music.CurrentChildBusinessLogic CurrentChildBusinessLogic { get; set; }

        public void ApplyMainItemSelection()
        {
        }

        public Music.MoChildBusinessLogic MoChildBusinessLogic { get; set; }
    }

    public partial class OverviewArtistItem
    {

        public string Uid { get; set; }
        public string Name { get; set; }
    }

    public partial class OverviewTrackItem
    {

        public Music.ChildrenInfo2 Children { get; set; }

        public bool HasChildren { get; set; }

        public object Source { get; set; }
        public bool IsExpanded { get; set; }
    }

    public partial class TrackItem_HashGroupSeparator
    {
    }

    public partial class ChildrenInfo2
    {
        public void Foreach(System.Func<object, object> arg1)
        {
        }
    }

    public partial class DataModelInfo2
    {

        public Music.MainItemSelection MainItemSelection { get; set; }

        public event System.EventHandler MainItemSelectionChanged;
        public Music.SearchDataModelInfo SearchDataModel { get; set; }
    }


    public partial class CurrentChildBusinessLogic
    {

        public Music.MainItemButtonStates MainItemButtonState { get; set; }
        public Music.OverviewBusinessLogicInfo OverviewBusinessLogic { get; set; }
    }

    public partial class MainItemSelection
    {

        public string getDisplayText()
        {
            return default;
        }
        public Music.SearchProposalType SearchProposalType { get; set; }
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

    public partial class SearchProposalType
    {
        public bool CanTracksBeDisplayedOnTwoLines()
        {
            return default;
        }
    }

}
