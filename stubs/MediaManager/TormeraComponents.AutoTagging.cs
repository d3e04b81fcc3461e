// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.AutoTagging
{
    public enum ApplyTagsMethodType
    {
    }

    public partial interface IMoAutotagger
    {

        void startAutotaggerWorkerThread(System.Action workerThreadEndedNotification);
        void cancelAutotagger();
    }

    public enum TagsSearchMethodType
    {
    }

    public enum UseSingleFileResultType
    {
    }
}
