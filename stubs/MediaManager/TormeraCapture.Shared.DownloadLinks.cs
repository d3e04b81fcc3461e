// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.DownloadLinks
{
    public partial class DirectLinkDownloader
    {
        public static TormeraCapture.Shared.DownloadLinks.DirectLinkDownloader Instance { get; set; }

        public void SetVideoDataModel(TormeraCapture.CaptureVideoDataModelBase captureVideoDataModel)
        {
        }
    }

    public partial class DragAndDropItem
    {



        public bool SessionInfoResolved { get; set; }

        public System.Collections.Generic.List<Capture.LinkDescription> LinksDescription { get; set; }

        public string Info { get; set; }
        public bool IsResolved { get; set; }
    }

    public partial class LinksResolver
    {

        public static bool IsLinkDescriptionValid(Capture.LinkDescription item2)
        {
            return default;
        }

        public static TormeraCapture.Shared.DownloadLinks.SiteHintByLink GetSiteHintByLink(bool arg1, string url, Capture.ICaptureDataModel captureDataModel, bool arg4)
        {
            return default;
        }
        public static System.Threading.Tasks.Task<System.Threading.Tasks.Task> GetLinkDescriptionAsync(string url, Capture.ICaptureVideoDataModel captureVideoDataModel)
        {
            return default;
        }

        public static BelsaTra.Utils.LinkType GetLinkType(object url, Capture.DataModelInfo6 dataModel)
        {
            return default;
        }

    }

    public partial class SessionInfoInfo
    {

        public System.Windows.Media.Imaging.BitmapSource DarkSkinsLogoBitmapSource { get; set; }
        public object SiteName { get; set; }
    }

    public partial class SiteHintByLink
    {
        public bool SupportDirectLinkDownload { get; set; }
    }

    public partial class Urls
    {
        public int Count { get; set; }
    }

}
