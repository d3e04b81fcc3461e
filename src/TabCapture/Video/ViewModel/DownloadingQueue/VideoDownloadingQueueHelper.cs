/*
 * Maps a link dropped onto the downloading queue to the capture site it belongs to. The domain
 * recognizer turns the link into a site key, and the video data model looks that key up. A site
 * that is found gets the dropped text written into its SiteUrl, which changes the object the data
 * model returned.
 */
using Capture;

namespace CytaRo.TabCapture.Video.ViewModel.DownloadingQueue
{
    public static class VideoDownloadingQueueHelper
    {
        public static SiteSessionInfo GetLinkedSiteHintFromDragAndDropInfo(string info, ICaptureDataModel captureDataModel)
        {
            SiteSessionInfo siteHintFromDragDropInfo = GetSiteHint(GetSiteHintSourceKey(info, captureDataModel), captureDataModel);
            if (siteHintFromDragDropInfo != null)
            {
                siteHintFromDragDropInfo.SiteUrl = info;
            }
            return siteHintFromDragDropInfo;
        }

        private static string GetSiteHintSourceKey(string url, ICaptureDataModel captureDataModel)
        {
            return captureDataModel.DomainRecognizer.GetSiteHintSourceKey(url);
        }
      
        private static SiteSessionInfo GetSiteHint(string siteHintSourceKey, ICaptureDataModel captureDataModel)
        {
            SiteSessionInfo siteData = captureDataModel.VideoDataModel.FindSite(siteHintSourceKey);
            // A failed lookup on a key containing .com is retried once with every .com replaced by
            // .link. For example, a key example.com is looked up again as example.link.
            if (siteData == null && siteHintSourceKey.Contains(".com"))
            {
                siteData = captureDataModel.VideoDataModel.FindSite(siteHintSourceKey.Replace(".com", ".link"));
            }
            return siteData;
        }
        public static bool IsLinkDescriptionValid(LinkDescription linkDescription)
        {
            return linkDescription != null && !string.IsNullOrEmpty(linkDescription.Url) && linkDescription.AlternativeQualityFormats != null && linkDescription.AlternativeQualityFormats.Count > 0;
        }
    }
}
