// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.InternalRecording
{
    public partial interface IInternalRecordingWindow
    {
    }

    public partial class InternalBrowserOperations
    {
        public static void CreateCaptureBrowser(object siteHintBrowser, ManagedInterfaces.ICaptureBrowser captureBrowser, object url, bool arg4)
        {
        }
    }

    public enum InternalRecordingPanelPlace
    {
        TopRight,
    }

    public enum InternalRecordingState
    {
        Initialized,
        None,
    }

    public partial class InternalRecordingViewModel
    {

        public ManagedInterfaces.BrowserNavigationComponent BrowserNavigation { get; set; }

        public object CaptureBrowser { get; set; }

        public TormeraCapture.Shared.InternalRecording.ActiveSessionInfo ActiveSessionInfo { get; set; }

        public TormeraCapture.Shared.InternalRecording.BrowserHolders BrowserHolders { get; set; } = new TormeraCapture.Shared.InternalRecording.BrowserHolders();
        public TormeraCapture.Shared.InternalRecording.RecordingWindow RecordingWindow { get; set; } = new TormeraCapture.Shared.InternalRecording.RecordingWindow();

        public TormeraCapture.Shared.InternalRecording.InternalRecordingState RecordingState { get; set; }
    }

    public partial class InternalRecordingWindow
    {

        public InternalRecordingWindow(TormeraCapture.Shared.InternalRecording.InternalRecordingViewModel viewModel)
        {
        }
        public InternalRecordingWindow()
        {
        }
    }

    public enum InternalRecordingWindowMode
    {
        MINIMIZED,
        VISIBLE,
    }

    public partial class ActiveSessionInfo
    {

        public object SiteUrl { get; set; }
        public Capture.SiteHintBrowser InternalBrowser { get; set; }
    }

    public partial class BrowserHolders
    {
        public void PanelActivated(object activeBrowserHolder)
        {
        }
    }

    public partial class RecordingWindow
    {

        public TormeraCapture.Shared.InternalRecording.InternalRecordingWindowMode Mode { get; set; }
        // Held as object: a field of a WPF type would keep the type from loading where WPF is absent (the tests under Mono).
        public System.Windows.FrameworkElement ParentFrameworkElement { get => (System.Windows.FrameworkElement)parentFrameworkElement; set => parentFrameworkElement = value; }
        private object parentFrameworkElement;

        public void SetParentFrameworkElementForWindow(System.Windows.Controls.Grid browserHolderContainer)
        {
            ParentFrameworkElement = browserHolderContainer;
        }

        private object getNewInternalRecordingWindow;

        public void SetFuncGetNewInternalRecordingWindow(System.Func<TormeraCapture.Shared.InternalRecording.InternalRecordingViewModel, System.Windows.Window> getInternalAudioRecordingWindow)
        {
            getNewInternalRecordingWindow = getInternalAudioRecordingWindow;
        }
    }

}
