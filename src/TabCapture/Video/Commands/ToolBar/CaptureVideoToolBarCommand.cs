/*
 * Provides the video toolbar commands that move between the sources list and the items queue, open
 * the add-to-queue wizard and cancel the running operation. All of them act through the shared
 * video data model, and cancelling can also stop the site factory's search.
 * ShowAddMovieToQueueWizardCommand is not created here; another object assigns it, and until then
 * AddMovieToQueue only switches panels.
 */
using Capture;
using ManagedInterfaces;
using System.Windows.Input;

namespace CytaRo.TabCapture.Video.Commands.ToolBar
{
    public class CaptureVideoToolBarCommand
    {
        public ICommand GoToSourceViewCommand { get; set; }
        public ICommand GoToQueueViewCommand { get; set; }
        public ICommand AddMovieToQueueCommand { get; set; }
        public ICommand CancelOperationCommand { get; set; }
        public ICommand ShowAddMovieToQueueWizardCommand { get; set; }


        ICaptureVideoDataModel videoDataModel;

        VideoSitesFactoryViewModel videoSitesFactory;

        public CaptureVideoToolBarCommand(ICaptureVideoDataModel videoDataModel, VideoSitesFactoryViewModel videoSitesFactory)
        {
            this.videoDataModel = videoDataModel;
            this.videoSitesFactory = videoSitesFactory;

            GoToSourceViewCommand = new RelayCommand(GoToSourceView);
            GoToQueueViewCommand = new RelayCommand(ShowQueueView);
            AddMovieToQueueCommand = new RelayCommand(AddMovieToQueue);
            CancelOperationCommand = new RelayCommand(CancelOperation);
        }

        private void GoToSourceView()
        {
            // Going to the sources list ends an active internal recording mode first, the same
            // step SwitchRecordingMode takes before changing modes.
            if (this.videoDataModel.RecordingModeSelector.RecordingMode == CaptureRecordingMode.Internal)
            {
                this.videoDataModel.RecordingModeSelector.StopRecordingMode(CaptureRecordingMode.Internal);
            }
            videoDataModel.SetActivePanel(ActiveVideoPanel.SourcesList, force: true);
        }

        private void ShowQueueView()
        {
            this.videoDataModel.SetActivePanel(ActiveVideoPanel.ItemsQueue, force: true);
        }

        private void AddMovieToQueue()
        {
            this.videoDataModel.SetActivePanel(ActiveVideoPanel.SourcesList, force: true);
            // The recordings panel sets the wizard command when it is initialised.
            this.ShowAddMovieToQueueWizardCommand?.Execute(null);
        }

        private void CancelOperation()
        {
            // A started capture session is stopped on its own. Without one, internal recording
            // mode and any site search are stopped instead.
            if (this.videoDataModel.ActiveSession != null && this.videoDataModel.ActiveSession.IsSessionStarted)
            {
                this.videoDataModel.ActiveSession.stopCaptureSession();
            }
            else
            {
                this.videoDataModel.RecordingModeSelector.StopRecordingMode(CaptureRecordingMode.Internal);

                this.videoSitesFactory.StopSearching();
            }

            // With no filtered items left after cancelling, the view falls back to the sources
            // list. GoToSourceView then stops internal recording mode again if it is still active.
            if (this.videoDataModel.FilteredItems.Count == 0)
            {
                GoToSourceView();
            }
        }
    }
}
