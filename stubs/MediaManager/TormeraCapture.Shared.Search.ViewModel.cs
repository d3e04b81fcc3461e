// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.Search.ViewModel
{
    public partial class AudioResolveItemsInfoViewModel
    {

        private readonly System.Action closeAction;

        public AudioResolveItemsInfoViewModel(Capture.ICaptureDataModel captureDataModel, System.Action closeAction)
        {
            this.closeAction = closeAction;
        }
        public AudioResolveItemsInfoViewModel()
        {
        }
    }

    public partial class ResolveItemsInfoViewModel
    {

        public TormeraCapture.Shared.Search.ViewModel.ItemsInfoInfo ItemsInfo { get; set; }

        public void Stop()
        {
        }
        public void Start(string info, bool isAutodownload)
        {
        }
    }

    public partial class VideoResolveItemsInfoViewModel
    {

        private readonly System.Action closeAction;

        public VideoResolveItemsInfoViewModel(Capture.ICaptureDataModel captureDataModel, System.Action closeAction, ManagedConfig.CaptureConfig.PreferredVideoResolution[] values)
        {
            this.closeAction = closeAction;
        }
        public VideoResolveItemsInfoViewModel()
        {
        }
    }

    public partial class ItemsInfoInfo
    {
        public string SearchUrl { get; set; }
    }

}
