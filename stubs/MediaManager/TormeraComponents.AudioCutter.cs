// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.AudioCutter
{
    public partial class AudioCutterDataModel
    {

        public TormeraComponents.AudioCutter.AudioCutterDataModel Current { get; set; }

        public void ResetZoomLevel()
        {
        }

        public bool IsBeginningSelected { get; set; }

        public double? CutPosition { get; set; }

        public double? FadingPosition { get; set; }
        public void Reset()
        {
        }

        public double? Start { get; set; }

        public double? PlaybackPosition { get; set; }
    }
}
