// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.TabMusic
{
    public partial class MusicSearchHistoryItem
    {

        public MediaManager.TabMusic.MainProposalItem MainProposalItem { get; set; }

        public ManagedInterfaces.TormeraTabViews Tab { get; set; }
        public SearchMusic.SearchTabType TabType { get; set; }
    }

    public partial class MusicTabVm : BelsaTra.Utils.TabBaseVm
    {

        public MediaManager.TabMusic.ViewOptionsInfo ViewOptions { get; set; } = new MediaManager.TabMusic.ViewOptionsInfo();

        public MediaManager.TabMusic.VisibleTracks GetVisibleTracks(object arg1)
        {
            return new MediaManager.TabMusic.VisibleTracks();
        }

        public MediaManager.TabMusic.MusicDataModel MusicDataModel { get; set; } = new MediaManager.TabMusic.MusicDataModel();

        public MediaManager.TabMusic.Filter Filter { get; set; } = new MediaManager.TabMusic.Filter();

        public MediaManager.TabMusic.ApplyConceptResult ApplyConceptResult { get; set; } = new MediaManager.TabMusic.ApplyConceptResult();
        public MediaManager.TabMusic.SelectionManager SelectionManager { get; set; } = new MediaManager.TabMusic.SelectionManager();

        public MediaManager.TabMusic.DeviceConfigInfo2 DeviceConfig { get; set; } = new MediaManager.TabMusic.DeviceConfigInfo2();
    }

    public partial class MyMusicHistoryItem
    {

        public MediaManager.TabMusic.MainProposalItem MainProposalItem { get; set; }

        public ManagedInterfaces.TormeraTabViews Tab { get; set; }
        public MediaManager.TabMusic.ViewDisplayTypes ViewDisplayType { get; set; }
    }

    public partial class OverviewTrackItem_MusicTab
    {
        public object Source { get; set; }
    }

    public enum ViewDisplayTypes
    {
        Media,
        Overview,
        RichListPage,
        TableModePage,
        NewNewsPage,
        OverviewPage,
    }

    public partial class ApplyConceptResult
    {

        public MediaManager.TabMusic.DeviceToChange DeviceToChange { get; set; }
        public bool HideFilterRequested { get; set; }
    }

    public partial class Filter
    {
        public MediaManager.TabMusic.CloseCommand CloseCommand { get; set; } = new MediaManager.TabMusic.CloseCommand();
    }

    public partial class MainProposalItem
    {
        public string SearchProposal_DisplayText { get; set; }
    }

    public partial class SelectionManager
    {

        public MediaManager.TabMusic.ArtistsColumn ArtistsColumn { get; set; } = new MediaManager.TabMusic.ArtistsColumn();
        public object GetSelectedFiles(object arg1)
        {
            return default;
        }
    }

    public partial class ViewOptionsInfo
    {
        public MediaManager.TabMusic.ViewDisplayTypes ViewDisplayType { get; set; }
    }

    public partial class VisibleTracks : System.Collections.Generic.List<object>
    {
    }


    public partial class ArtistsColumn
    {
        public MediaManager.TabMusic.SelectedItemsInfo4 SelectedItems { get; set; } = new MediaManager.TabMusic.SelectedItemsInfo4();
    }

    public partial class CloseCommand
    {
        public void Execute(object arg1)
        {
        }
    }

    public partial class MusicDataModel
    {
        public BelsaTra.ArtistBrowser.SearchProposalItem MainItemSelection { get; set; }

        public void ChangeMainItemSelection(BelsaTra.ArtistBrowser.SearchProposalItem selection)
        {
            MainItemSelection = selection;
        }
    }


    public partial class DeviceConfigInfo2
    {

        public bool IsListenMode { get; set; }
        public bool IsCopyMode { get; set; }
    }

    public partial class DeviceToChange
    {

        public bool IsVisible { get; set; }
        public bool IsEnabled { get; set; }
    }

    public partial class SelectedItemsInfo4 : System.Collections.Generic.List<BelsaTra.Utils.FileGroup<MediaManager.ViewModel.ArtistVm>>
    {
    }

}
