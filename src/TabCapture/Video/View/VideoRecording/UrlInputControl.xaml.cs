/*
 * Lets Enter run the recording action only when the DataContext is a VideoRecordingController
 * whose operation has started and whose options report the URL as correct; any failing check makes
 * the key press do nothing.
 */
using TormeraCapture.Video.ViewModel.VideoRecording;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CytaRo.TabCapture.Video.View.VideoRecording
{
    /// <summary>
    /// Interaction logic for UrlInputControl.xaml
    /// </summary>
    public partial class UrlInputControl : UserControl
    {
       
        public UrlInputControl()
        {           
            InitializeComponent();
        }

        private void adressField_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Tests the live keyboard state rather than e.Key, so any key event arriving while
            // Enter is held passes this check.
            if (Keyboard.IsKeyDown(Key.Enter))
            {
                if (DataContext is VideoRecordingController videoRecordingController)
                {
                    if (videoRecordingController.VideoDataModel.RecordingOperation is VideoRecordingOperation videoRecordingOperation)
                    {
                        if (videoRecordingOperation.IsRecordingOperationStarted())
                        {
                            // A null AdditionalOptionsManager counts as an incorrect URL.
                            if (videoRecordingController.AdditionalOptionsManager?.IsUrlCorrect ?? false)
                            {
                                 // e.Handled stays unset, so the key still reaches the field
                                 // afterwards.
                                 videoRecordingOperation.ExecuteRecordingActionCommand();
                            }
                        }
                    }
                }
            }
        }
    }
}
