/*
 * Command for the recording-with-tagging mini window. The parameter string selects the recording
 * speed dialog, the output format dialog, or stopping the tagging capture session.
 */
using CytaRo.TabCapture.Audio.ViewModel.RecordingMiniWindow;
using Capture;
using System;
using System.Windows.Input;

namespace CytaRo.TabCapture.Audio.Commands.RecordingMiniWindow
{
    public class RecordingWithTaggingMiniWindowCommand : ICommand
    {
        RecordingWithTaggingMiniWindowViewModel viewModel;

        #region ICommand members

        public event EventHandler CanExecuteChanged;

        #endregion ICommand members

        public RecordingWithTaggingMiniWindowCommand(RecordingWithTaggingMiniWindowViewModel recordingWithTaggingViewModel)
        {
            this.viewModel = recordingWithTaggingViewModel;
        }

        #region ICommand members

        /// <summary>
        /// True whenever a view model was given at construction; nothing else affects it.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return this.viewModel != null;
        }
        
        public void Execute(object parameter)
        {
            if (CanExecute(null) && parameter != null)
            {
                // A non-string parameter becomes null and matches no case, and an unknown string
                // is ignored the same way.
                switch (parameter as string)
                {
                    case ("CallRecordingSpeedDialog"):
                        {
                            // Both dialog cases delegate to the view model, which opens the
                            // dialogs against its linked mini window.
                            this.viewModel.CallRecordingSpeedDialog();
                            break;
                        }
                    case ("CallOutputFormatDialog"):
                        {
                            // Manage changing profile (usually use right click contextual menu)
                            this.viewModel.CallOutputFormatDialog();
                            break;
                        }
                    // This case only stops the capture session; the command itself does not touch
                    // the window object.
                    case ("CloseMiniWindow"):
                        {
                            // Implicitly device will be closed
                            viewModel.RecordingWithTaggingAudioSession.stopCaptureSession(); // (Mimic the 'stop' button in the main application)
                            break;
                        }
                }
            }
        }

        #endregion ICommand members
    }
}
