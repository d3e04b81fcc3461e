/*
 * Bindable toolbar state: a label text and visibility flags for the cancel button, the
 * new-recording button and the search area. Each setter is routed through the inherited
 * SetAndNotify.
 */
using ManagedInterfaces;

namespace CytaRo.TabCapture.Shared.Model.ToolBar
{
    public class CaptureToolBarModel : BindableObject
    {
        /// <summary>
        /// The label starts empty rather than null, and every visibility flag starts false.
        /// </summary>
        private string labelText = string.Empty;
        private bool isCancelButtonVisible;
        private bool isNewRecordingButtonVisible;
        private bool isSearchAreaVisible;
        private bool isBackButtonVisible;
        private bool isSettingsButtonVisible;

        public string LabelText
        {
            get => labelText;
            set => SetAndNotify(ref labelText, value);
        }

        public bool IsCancelButtonVisible
        {
            get => isCancelButtonVisible;
            set => SetAndNotify(ref isCancelButtonVisible, value);
        }

        public bool IsNewRecordingButtonVisible
        {
            get => isNewRecordingButtonVisible;
            set => SetAndNotify(ref isNewRecordingButtonVisible, value);
        }

        public bool IsSearchAreaVisible
        {
            get => isSearchAreaVisible;
            set => SetAndNotify(ref isSearchAreaVisible, value);
        }
    }
}
