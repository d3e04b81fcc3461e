/*
 * Adds two flags to the shared capture toolbar model, one for an add-to-queue button and one for a
 * show-queue button. Both setters go through SetAndNotify, so changes are reported the same way as
 * the base model's properties.
 */
using CytaRo.TabCapture.Shared.Model.ToolBar;

namespace CytaRo.TabCapture.Video.Model.ToolBar
{
    public class CaptureVideoToolBarModel : CaptureToolBarModel
    {
        private bool isAddToQueueButtonVisible;
        private bool isShowQueueButtonVisible;
        public bool IsShowQueueButtonVisible
        {
            get
            {
                return this.isShowQueueButtonVisible;
            }
            set
            {
                SetAndNotify(ref this.isShowQueueButtonVisible, value);
            }
        }


        public bool IsAddToQueueButtonVisible
        {
            get
            {
                return this.isAddToQueueButtonVisible;
            }
            set
            {
                SetAndNotify(ref this.isAddToQueueButtonVisible, value);
            }
        }
    }
}
