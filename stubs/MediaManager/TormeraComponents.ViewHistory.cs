// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.ViewHistory
{
    public partial class BrowserHistoryItem
    {
        public string Link { get; set; }
    }

    public partial class CreateNewHistoryItemMessage
    {

        public CreateNewHistoryItemMessage(ManagedInterfaces.TormeraTabViews tabView)
        {
        }
        public CreateNewHistoryItemMessage()
        {
        }

        public ManagedInterfaces.TormeraTabViews Tab { get; set; }

        public CreateNewHistoryItemMessage(ManagedInterfaces.TormeraTabViews mUSIC, bool arg2)
        {
        }
    }

    public partial interface IHistoryItem
    {
        ManagedInterfaces.TormeraTabViews Tab { get; set; }
    }

    public partial interface ITabHistoryBs
    {
    }

    public partial class PodcastHistoryItem
    {
        public TormeraComponents.ViewHistory.LocationData LocationData { get; set; }
    }

    public partial class RadioHistoryItem
    {

        public object ListItem { get; set; }

        public TormeraComponents.ViewHistory.StreamItem StreamItem { get; set; }

        public object RequestParameter { get; set; }
        public TormeraComponents.ViewHistory.LocationData LocationData { get; set; }

        public BelsaTra.Utils.RadioHistoryItemActionTypes ActionType { get; set; }
    }

    public partial class TabHistoryManager
    {
        public static TormeraComponents.ViewHistory.TabHistoryManager Instance { get; set; } = new TormeraComponents.ViewHistory.TabHistoryManager();

        public void PinUnpin()
        {
        }

        public System.Threading.Tasks.Task GoForward()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public System.Threading.Tasks.Task GoBack()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void AddNewHistoryItem(object arg1)
        {
        }

        public void Register(ManagedInterfaces.BindableObject arg1, System.Collections.Generic.IEnumerable<ManagedInterfaces.TormeraTabViews> arg2)
        {
        }

        public System.Threading.Tasks.Task GoToHistoryItem(object item, bool isForward)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public System.Collections.Generic.IEnumerable<object> CreateUniqueStack(object arg1, int maxValue)
        {
            return new System.Collections.Generic.List<object>();
        }

        public object BackItems { get; set; }

        public object ForwardItems { get; set; }
    }

    public partial class TvHistoryItem
    {

        public object RequestParameter { get; set; }

        public System.Collections.Generic.IEnumerable<string> LeftSelection { get; set; }
        public TormeraComponents.ViewHistory.Parameters Parameters { get; set; } = new TormeraComponents.ViewHistory.Parameters();

        public ServerRequestType RequestType { get; set; }
    }

    public partial class UnifiedSearchHistoryItem
    {

        public string FilterText { get; set; }
        public ManagedInterfaces.TormeraTabViews Tab { get; set; }
    }

    public partial class LocationData
    {

        public object BreadCrumbItems { get; set; }

        public string Country { get; set; }

        public string CurrentLocation { get; set; }
        public TormeraComponents.ViewHistory.BreadcrumbsInfo3 Breadcrumbs { get; set; }
    }

    public partial class Parameters
    {

        public object tvCountry { get; set; }
        public BelsaTra.Utils.LeftViewFilterType leftFilterType { get; set; }
    }

    public partial class StreamItem
    {
        public string StreamName { get; set; }
    }


    public partial class BreadcrumbsInfo3
    {
        public string Distinct()
        {
            return default;
        }
    }



}
