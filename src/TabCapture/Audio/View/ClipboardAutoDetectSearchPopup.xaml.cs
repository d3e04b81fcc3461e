/*
 * When the popup opens, it reads the current clipboard text and passes it to the embedded item
 * control, or closes at once if there is none. Every close path first calls the control with empty
 * text and false, then hides the popup.
 */
using BelsaTra.RSControls;
using System;

namespace CytaRo.TabCapture.Audio.View
{
    /// <summary>
    /// Interaction logic for ClipboardAutoDetectSearchPopup.xaml
    /// </summary>
    public partial class ClipboardAutoDetectSearchPopup : WPFPopup
    {
        public ClipboardAutoDetectSearchPopup()
        {
            InitializeComponent();
            // The item control receives this popup's Close so that it can dismiss the popup
            // through the same cleanup path.
            captureAudioDownloadingItemControl.SetCloseAction(Close);
            this.Opened += ClipboardAutoDetectSearchPopup_Opened;
        }

        private void ClipboardAutoDetectSearchPopup_Opened(object sender, EventArgs e)
        {
            var content = ClipboardViewer.Instance.AskCurrentClipboardContent();
            if (!String.IsNullOrEmpty(content))
            {
                captureAudioDownloadingItemControl.GetDownloadingInformation(content, true);

            }
            else
            {
                // An empty or null clipboard still goes through Close, so the control is notified.
                Close();
            }
        }

        private void Close()
        {
            captureAudioDownloadingItemControl.GetDownloadingInformation(String.Empty, false);
            IsOpen = false;
        }
    }
}
