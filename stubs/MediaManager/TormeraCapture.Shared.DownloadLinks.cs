// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.DownloadLinks
{
    public partial class DirectLinkDownloader
    {
        public static TormeraCapture.Shared.DownloadLinks.DirectLinkDownloader Instance { get; set; } = new TormeraCapture.Shared.DownloadLinks.DirectLinkDownloader();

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

        /// <summary>The site hint whose site the link belongs to; the stand-in knows no sites.</summary>
        public static Capture.SiteSessionInfo GetSiteHintByLink(bool arg1, string url, Capture.ICaptureDataModel captureDataModel, bool arg4)
        {
            return null;
        }

        public static Capture.SiteSessionInfo GetSiteHintByLink(string url, ManagedInterfaces.SourceKeyType sourceKeyType, Capture.ICaptureDataModel captureDataModel, bool arg4)
        {
            return null;
        }

        /// <summary>The description of what the link downloads; the stand-in resolves nothing.</summary>
        public static System.Threading.Tasks.Task<Capture.LinkDescription> GetLinkDescriptionAsync(string url, Capture.ICaptureVideoDataModel captureVideoDataModel)
        {
            return System.Threading.Tasks.Task.FromResult<Capture.LinkDescription>(null);
        }

        public static System.Threading.Tasks.Task<Capture.LinkDescription> GetLinkDescriptionAsync(string url, Capture.CommonAudioVideoDataModel dataModel, Capture.ResolvingMode resolvingMode)
        {
            return System.Threading.Tasks.Task.FromResult<Capture.LinkDescription>(null);
        }

        public static BelsaTra.Utils.LinkType GetLinkType(object url, Capture.DataModelInfo6 dataModel)
        {
            return default;
        }

    }

    public partial class Urls
    {
        public int Count { get; set; }
    }

}
