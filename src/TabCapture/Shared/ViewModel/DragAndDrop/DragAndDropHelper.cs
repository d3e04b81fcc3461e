/*
 * Resolves a dropped link to a known capture site. It turns the link into a source key for the
 * audio or video domain and then looks that key up in the matching data model.
 */
using Capture;
using ManagedInterfaces;

namespace CytaRo.TabCapture.Shared.ViewModel.DragAndDrop
{
    public static class DragAndDropHelper
    {
        public static SiteSessionInfo GetLinkedSessionInfoFromDragAndDropInfo(bool isAudio, string info, ICaptureDataModel captureDataModel)
        {
            SourceKeyType sourceKeyType = isAudio ? SourceKeyType.Audio : SourceKeyType.Video;

            // The isAudio flag picks both the key type used here and the data model searched
            // below.
            string sourceKey = DomainRecognizerHelper.Instance.GetSourceKeyByLink(info, sourceKeyType);
            return GetSessionInfo(isAudio, sourceKey, captureDataModel);
        }

        private static SiteSessionInfo GetSessionInfo(bool isAudio, string siteHintSourceKey, ICaptureDataModel captureDataModel)
        {
            // The data model must be a CommonAudioVideoDataModel, or the cast throws
            // InvalidCastException.
            if (!isAudio)
                return ((CommonAudioVideoDataModel)captureDataModel.VideoDataModel).FindSite(siteHintSourceKey);
            return ((CommonAudioVideoDataModel)captureDataModel.AudioDataModel).FindSite(siteHintSourceKey);
        }
    }
}
