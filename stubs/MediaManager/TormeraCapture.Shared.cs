// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared
{
    public partial class TormeraCaptureCommunicator
    {
        public static TormeraCapture.Shared.TormeraCaptureCommunicator Instance { get; set; } = new TormeraCapture.Shared.TormeraCaptureCommunicator();

        public bool SetCommunicationSources(Capture.ICaptureDataModel captureDataModel)
        {
            return default;
        }

        /// <summary>The kernel sets no source restriction: every link is allowed.</summary>
        public bool AllowedBySourceRestrictions(bool arg1, string url)
        {
            return true;
        }

        public void SingleFileEditorViewChanged(bool arg1)
        {
        }

        public void FilesDeletedFromMediaOrganizer(System.Collections.Generic.List<global::FileVm> files)
        {
        }

        public object StartStopPerformanceTesting(bool arg1, bool arg2)
        {
            return default;
        }
    }
}
