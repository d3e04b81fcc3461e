/*
 * Asks whether to restart the audio player for a named source; OK and Cancel each record their
 * choice in ResultAction and then close the dialog, so callers read ResultAction afterwards.
 */
using BelsaTra.RSControls;

namespace CytaRo.TabCapture.Audio.View
{
    public partial class RestartAudioPlayerDialog : WPFDialog
    {
        public enum RestartAudioPlayerDialogAction
        {
            /// <summary>
            /// As the zero value, Cancel is also what ResultAction holds if the dialog closes
            /// without OK or Cancel.
            /// </summary>
            Cancel = 0,
            Restart
        }

        public RestartAudioPlayerDialogAction ResultAction { get; private set; }
        public string SourceName { get; private set; }

        public RestartAudioPlayerDialog(string sourceName) : base()
        {
            InitializeComponent();

            SourceName = sourceName;

            // Lets XAML bindings resolve against this dialog's properties, such as SourceName.
            DataContext = this;
        }

        protected override void OnOk()
        {
            SetResultAction(RestartAudioPlayerDialogAction.Restart);
        }

        protected override void OnCancel()
        {
            SetResultAction(RestartAudioPlayerDialogAction.Cancel);
        }

        private void SetResultAction(RestartAudioPlayerDialogAction resultAction)
        {
            // Set before closing so the result is already in place when the dialog closes.
            ResultAction = resultAction;
            Close();
        }
    }
}
