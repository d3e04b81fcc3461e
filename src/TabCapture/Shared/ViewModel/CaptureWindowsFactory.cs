/*
 * Provides static factory methods that create the browser holder, the recording windows and
 * panels, and the web browser control. View models can then get these views without constructing
 * the view classes themselves. Each call returns a new instance, and the two recording methods
 * pass the given view model to the view's constructor.
 */
using TormeraCapture.Shared.InternalRecording;
using CytaRo.TabCapture.Shared.View.CaptureWebBrowser;
using CytaRo.TabCapture.Shared.View.InternalRecording;
using CytaRo.TabCapture.Audio.View.InternalRecording;
using CytaRo.TabCapture.Video.View.InternalRecording;
using ManagedInterfaces;

namespace CytaRo.TabCapture.Shared.ViewModel
{
    /// <summary>
    /// all the liks to "creating" windows in the gui are to be handled here
    /// </summary>
    public static class CaptureWindowsFactory
    {
        public static IInternalBrowserHolder GetBrowserRecordingHolder()
        {
            return new CytaRo.TabCapture.Shared.View.InternalRecording.BrowserRecordingHolder();
        }

        public static InternalRecordingWindow GetInternalVideoRecordingWindow(InternalRecordingViewModel viewModel)
        {
            return new InternalRecordingWindow(viewModel);
        }

        /// <summary>
        /// Despite the method name, this returns an InternalRecordingWebViewPanel from the Audio
        /// view namespace, built from the given view model.
        /// </summary>
        public static InternalRecordingWebViewPanel GetInternalAudioRecordingWindow(InternalRecordingViewModel viewModel)
        {
            return new CytaRo.TabCapture.Audio.View.InternalRecording.InternalRecordingWebViewPanel(viewModel);
        }

        public static CaptureWebBrowser GetCaptureWebBrowserControl()
        {
            return new CaptureWebBrowser();
        }
    }
}
