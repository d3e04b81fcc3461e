/*
 * Runs audio capture toolbar actions, which arrive as an AudioToolBarCommands value in the command
 * parameter, against the audio data model and the sites factory. The navigation actions switch the
 * active panel and add a history entry that records the panel and whether table view is on. The
 * cancel and stop actions end the running capture session, the queue download, the internal
 * recording or the recording operation. Nothing runs unless the constructor received both
 * dependencies.
 */
namespace CytaRo.TabCapture.Audio.Commands.ToolBar
{
    using System;
    using TormeraComponents.ViewHistory;
    using ManagedInterfaces;
    using Capture;

    public class CaptureAudioToolBarCommand : System.Windows.Input.ICommand
    {
        private ICaptureAudioDataModel audioDataModel;
        private AudioSitesFactoryViewModel audioSitesFactory;

        public event EventHandler CanExecuteChanged;

        public CaptureAudioToolBarCommand(ICaptureAudioDataModel audioDataModel, AudioSitesFactoryViewModel audioSitesFactory)
        {
            this.audioDataModel = audioDataModel;
            this.audioSitesFactory = audioSitesFactory;
        }

        /// <summary>
        /// Depends only on the constructor arguments, so the result never changes for the life of
        /// the command.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return this.audioDataModel != null && this.audioSitesFactory != null;
        }

        public void Execute(object parameter)
        {
            if (CanExecute(null))
            {
                // A null parameter, a parameter of another type and an unmatched enum value are
                // all ignored without error.
                if (parameter != null && parameter is AudioToolBarCommands tbCommand)
                {
                    switch (tbCommand)
                    {
                        case AudioToolBarCommands.GoToSourceView:
                            GoToSourceView();
                            break;

                        case AudioToolBarCommands.GoToRecordingView:
                            GoToRecordingView();
                            break;

                        case AudioToolBarCommands.CancelOperation:
                            CancelOperation();
                            break;

                        case AudioToolBarCommands.StopInternalOperation:
                            StopInternalOperation();
                            break;

                        case AudioToolBarCommands.StopOtherRecordings:
                            StopOtherRecordings();
                            break;

                        default:
                            break;
                    }
                }
            }
        }

        private void GoToSourceView()
        {
            // Leaving for the source view during queue downloading first stops the queue, ends
            // that recording mode and halts site searching. In any other mode only the panel
            // switches.
            if (this.audioDataModel.RecordingModeSelector.RecordingMode == CaptureRecordingMode.DownloadingQueue)
            {
                this.audioDataModel.DownloadingQueue.StopTheQueueDownloading(true);
                this.audioDataModel.RecordingModeSelector.StopRecordingMode(CaptureRecordingMode.DownloadingQueue);

                this.audioSitesFactory.StopSearching();
            }
            
            this.audioDataModel.SetActivePanel(ActiveAudioPanel.SourcesPanel);

            var isTableView = this.audioDataModel.ShowItemsInTableView;
            // The false flag records the source panel in the history entry. GoToRecordingView
            // passes true.
            TabHistoryManager.Instance.AddNewHistoryItem(new CaptureAudioHistoryItem(TormeraTabViews.Capture_Audio, false, isTableView));
        }

        private void GoToRecordingView()
        {
            this.audioSitesFactory.StopSearching();

            this.audioDataModel.SetActivePanel(ActiveAudioPanel.RecordingPanel);

            var isTableView = this.audioDataModel.ShowItemsInTableView;
            TabHistoryManager.Instance.AddNewHistoryItem(new CaptureAudioHistoryItem(TormeraTabViews.Capture_Audio, true, isTableView));
        }

        private void CancelOperation()
        {
            // A started capture session takes priority. The queue download is stopped only when no
            // session is started, so one call never stops both.
            if (this.audioDataModel.ActiveSession != null && this.audioDataModel.ActiveSession.IsSessionStarted)
            {
                this.audioDataModel.ActiveSession.stopCaptureSession();
            }
            else
            {
                this.audioDataModel.DownloadingQueue.StopTheQueueDownloading(true);
                this.audioDataModel.RecordingModeSelector.StopRecordingMode(CaptureRecordingMode.DownloadingQueue);

                this.audioSitesFactory.StopSearching();
            }

            // When neither the filtered items nor the queue hold anything, the view falls back to
            // the source panel, and that also adds a history entry.
            bool sourceViewIsEmpty = this.audioDataModel.FilteredItems.Count == 0 && this.audioDataModel.DownloadingQueue.QueueItems.Count == 0;
            if (sourceViewIsEmpty) GoToSourceView();
        }

        private void StopOtherRecordings()
        {
            // Does nothing unless a capture session has started.
            if (this.audioDataModel.ActiveSession != null && this.audioDataModel.ActiveSession.IsSessionStarted)
            {
                this.audioDataModel.RecordingOperation.StopRecordingOperation();
            }
        }

        private void StopInternalOperation()
        {
            this.audioDataModel.InternalRecording.StopRecording(true);
        }
    }
}
