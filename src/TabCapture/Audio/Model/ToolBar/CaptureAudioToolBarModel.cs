/*
 * Extends the shared toolbar model with one bindable flag that controls whether the
 * stop-other-recordings button is visible.
 */
namespace CytaRo.TabCapture.Audio.Model.ToolBar
{
    using CytaRo.TabCapture.Shared.Model.ToolBar;

    public class CaptureAudioToolBarModel : CaptureToolBarModel
    {
        private bool isStopOtherRecordingsVisible;
        public bool IsStopOtherRecordingsVisible
        {
            get
            {
                return this.isStopOtherRecordingsVisible;
            }
            set
            {
                // The name string must match the property name, or bindings will not pick up the
                // change.
                SetAndNotify(ref this.isStopOtherRecordingsVisible, value, "IsStopOtherRecordingsVisible");
            }
        }

        public CaptureAudioToolBarModel()
        {
        }
    }
}
