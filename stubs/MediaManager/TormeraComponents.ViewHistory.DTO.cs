// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.ViewHistory.DTO
{
    public partial class CaptureAudioHistoryItemDto
    {

        public bool IsQueuedItem { get; set; }
        public bool ShowItemsInTableView { get; set; }
    }

    public partial class CaptureVideoHistoryItemDto
    {
        public ManagedInterfaces.TormeraTabViews Tab { get; set; }
    }

    public partial class DashboardHistoryItemDto
    {
        public object SearchText { get; set; }
    }

    public partial class FileBrowserHistoryItemDto
    {

        public TormeraComponents.ViewHistory.DTO.SelectedDirectoryPaths SelectedDirectoryPaths { get; set; } = new TormeraComponents.ViewHistory.DTO.SelectedDirectoryPaths();
        public bool IsDetailsView { get; set; }
    }

    public partial class ImproveFilesHistoryItemDto
    {
        public ManagedInterfaces.TormeraTabViews Tab { get; set; }
    }

    public partial class PlaylistsHistoryItemDto
    {
        public string PlaylistName { get; set; }
    }

    public partial class PodcastHistoryItemDto
    {

        public string CurrentLocation { get; set; }
        public TormeraComponents.ViewHistory.DTO.BreadcrumbsInfo Breadcrumbs { get; set; }
    }

    public partial class RadioHistoryItemDto
    {

        public TormeraComponents.RadioSingleStationTab SingleStationTab { get; set; }

        public string ListItemName { get; set; }

        public string StreamName { get; set; }

        public TormeraComponents.ViewHistory.DTO.RequestParameter RequestParameter { get; set; }

        public string CurrentLocation { get; set; }

        public TormeraComponents.ViewHistory.DTO.BreadcrumbsInfo2 Breadcrumbs { get; set; }
        public string Country { get; set; }

        public global::AutoRipContext.eLeftSideNavigationType LeftSideNavigationType { get; set; }

        public BelsaTra.Utils.RadioHistoryItemActionTypes ActionType { get; set; }
    }

    public partial class TvHistoryItemDto
    {

        public string DisplayText { get; set; }

        public System.Collections.Generic.IEnumerable<string> LeftSelection { get; set; }

        public string TvCountry { get; set; }
        public ManagedInterfaces.TormeraTabViews LeftFilterType { get; set; }
    }

    public partial class BreadcrumbsInfo
    {

        public TormeraComponents.ViewHistory.DTO.DistinctInfo3 Distinct()
        {
            return new TormeraComponents.ViewHistory.DTO.DistinctInfo3();
        }
        public bool Any()
        {
            return default;
        }
    }

    public partial class BreadcrumbsInfo2
    {
        public bool Any()
        {
            return default;
        }
    }

    public partial class SelectedDirectoryPaths
    {

        public string First()
        {
            return default;
        }
        public int Count { get; set; }
    }


    public partial class DistinctInfo3
    {
    }

    public partial class RequestParameter
    {
        public bool TryGetValue(string arg1, out object value)
        {
            value = default;
            return default;
        }
    }

}
