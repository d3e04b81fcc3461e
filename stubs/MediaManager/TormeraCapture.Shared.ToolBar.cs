// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraCapture.Shared.ToolBar
{
    public partial class CaptureToolBarViewModel
    {

        public virtual void UpdateToolBar()
        {
        }

        public virtual TormeraCapture.CaptureVideoDataModelBase VideoDataModel { get; set; }
        public virtual Capture.ICaptureAudioDataModel AudioDataModel { get; set; }
    }
}
