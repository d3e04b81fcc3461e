/*
 * Switches the video tab between item recording and preview recording and keeps the related state
 * in step. The constructor stores the data model, the site factory and the internal recording view
 * model, and caches the data model's recording mode selector, so the data model must not be null.
 * SwitchRecordingMode does its work in a fixed order. It stops internal recording, changes the
 * mode, cancels any preview and moves the active panel to one that fits the new mode. Last, it
 * tells the site factory which site hint groups to show. ShowAddMovieToQueueWizardCommand is not
 * set here; CaptureVideoRecordingsControl.Init assigns it.
 */
using Capture;
using System.Windows.Input;

namespace CytaRo.TabCapture.Video.Commands
{
    public class CaptureVideoBaseCommands
    {
        public ICommand ShowAddMovieToQueueWizardCommand { get; set; }

        ICaptureVideoDataModel videoDataModel = null;
        VideoSitesFactoryViewModel videoSitesFactory = null;
        InternalVideoRecordingViewModel internalRecording = null;

        CaptureRecordingModeSelector recordingModeSelector;

        public CaptureVideoBaseCommands(ICaptureVideoDataModel videoDataModel, VideoSitesFactoryViewModel videoSitesFactory, InternalVideoRecordingViewModel internalRecording)
        {
            this.videoDataModel = videoDataModel;
            this.videoSitesFactory = videoSitesFactory;
            this.internalRecording = internalRecording;
            this.recordingModeSelector = this.videoDataModel.RecordingModeSelector;
        }


        #region switch recording mode

        public void SwitchRecordingMode(bool toNormal)
        {
            // toggleValue is true when the current mode is Item. If it already equals toNormal,
            // the requested mode is active, so for example toNormal = true while in Item mode
            // returns with no side effects.
            bool toggleValue = this.videoDataModel.RecordingMode == CaptureVideoRecordingMode.Item;
            if (toNormal == toggleValue)
            {
                return;
            }

            // An active internal recording mode is stopped before the mode changes; any other
            // active mode is left as it is.
            if (recordingModeSelector.RecordingMode == CaptureRecordingMode.Internal)
            {
                recordingModeSelector.StopRecordingMode(CaptureRecordingMode.Internal);
            }
            this.videoDataModel.SetRecordingMode(toNormal ? CaptureVideoRecordingMode.Item : CaptureVideoRecordingMode.Preview);
            if (this.videoDataModel.ActivePanel == ActiveVideoPanel.Preview)
            {
                internalRecording.CancelPreview();
            }

            // Preview mode always ends on the queue panel and Item mode never stays on it. Item
            // mode moves from the queue to the sources list, and any other panel is kept.
            if (this.videoDataModel.RecordingMode == CaptureVideoRecordingMode.Preview && this.videoDataModel.ActivePanel != ActiveVideoPanel.ItemsQueue)
            {
                this.videoDataModel.SetActivePanel(ActiveVideoPanel.ItemsQueue, force: true);
            }
            else if (this.videoDataModel.RecordingMode == CaptureVideoRecordingMode.Item && this.videoDataModel.ActivePanel == ActiveVideoPanel.ItemsQueue)
            {
                this.videoDataModel.SetActivePanel(ActiveVideoPanel.SourcesList, force: true);
            }

            // Item mode maps to the Search hint groups and Preview mode to the Preview groups.
            var groupsView = this.videoDataModel.RecordingMode == CaptureVideoRecordingMode.Item ? TormeraCapture.Shared.SiteHint.SiteHintGroupsView.Search : TormeraCapture.Shared.SiteHint.SiteHintGroupsView.Preview;
            videoSitesFactory.ChangeSiteHintsGroupsLogicDueToRecordingMode(groupsView);
        }

        #endregion
    }
}
