/*
 * Command for the internet recording mini window. The parameter string chooses either recording
 * while playing or recording by download, and both act on the view model's internet recording
 * session.
 */
using CytaRo.TabCapture.Audio.ViewModel.RecordingMiniWindow;
using Capture;
using System;
using System.Windows.Input;

namespace CytaRo.TabCapture.Audio.Commands.RecordingMiniWindow
{
    public class InternetRecordingMiniWindowCommand : ICommand
    {
        InternetRecordingMiniWindowViewModel viewModel;

        #region ICommand members

        public event EventHandler CanExecuteChanged;

        #endregion ICommand members

        public InternetRecordingMiniWindowCommand(InternetRecordingMiniWindowViewModel internetRecordingViewModel)
        {
            this.viewModel = internetRecordingViewModel;
        }

        #region ICommand members      

        /// <summary>
        /// Depends only on the view model set in the constructor, so the answer does not change
        /// after creation.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return this.viewModel != null;
        }
        
        public void Execute(object parameter)
        {
            if (CanExecute(null) && parameter != null)
            {
                // A non-string parameter becomes null and, like any unknown string, matches no
                // case, so nothing happens.
                switch (parameter as string)
                {
                    case ("SaveDuringPlaying"):
                        {
                            // Start recording during playing
                            viewModel.InternetRecordingSession.SetRecordingState(SoundRecordingState.InternetRecordingDuringPlaying, true);
                        }
                        break;
                    // The current session info is handed to the download mode while the session is
                    // still running, and only then is the session stopped.
                    case ("SaveByDownloading"):
                        {
                            // Start recording by downloading
                            viewModel.CaptureAudioModel.RecordingModeSelector.StartRecordingMode(CaptureRecordingMode.DownloadInternetRecording,
                                                                                                 viewModel.InternetRecordingSession.CurrentSessionInfo);

                            // Switch off the current session (to avoid double notification)
                            viewModel.InternetRecordingSession.stopCaptureSession();
                        }
                        break;
                }
            }
        }

        #endregion ICommand members
    }
}
