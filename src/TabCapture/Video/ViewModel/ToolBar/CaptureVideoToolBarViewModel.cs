/*
 * Drives the video capture toolbar. UpdateToolBar refreshes the filters, then sets the label text
 * and the visibility of the cancel, new-recording, show-queue, add-to-queue and search controls.
 * These depend on the recording mode, the active panel and the session state. Results are written
 * to ToolBarModel's properties. The private expression-bodied properties re-read the data model on
 * every access, so each update reflects the current state. AudioDataModel returns null
 * unconditionally in this toolbar.
 */
using CytaRo.TabCapture.Shared.ViewModel;
using TormeraCapture.Shared.SiteHint;
using TormeraCapture.Shared.Interfaces;
using CytaRo.TabCapture.Video.Commands.ToolBar;
using CytaRo.TabCapture.Video.Model.ToolBar;
using ManagedInterfaces;
using BelsaTra.Utils;
using ICaptureAudioDataModel = Capture.ICaptureAudioDataModel;
using Capture;

namespace CytaRo.TabCapture.Video.ViewModel.ToolBar
{
    public class CaptureVideoToolBarViewModel : CaptureToolBarViewModel
    {
        private readonly TormeraCapture.CaptureVideoDataModelBase videoDataModel;

        private CaptureRecordingModeSelector RecordingModeSelector => videoDataModel.RecordingModeSelector;

        public override ICaptureAudioDataModel AudioDataModel => null;

        public override ICaptureVideoDataModel VideoDataModel => videoDataModel as ICaptureVideoDataModel;

        /// <summary>
        /// Null when no sites factory is set.
        /// </summary>
        public override IDomainRecognizer DomainRecognizer => VideoSitesFactory?.DomainRecognizer;

        private ICaptureVideoQueuedRecording QueuedRecording => videoDataModel.QueuedMode;

        private bool IsNormalRecordingMode => videoDataModel.RecordingMode == CaptureVideoRecordingMode.Normal;

        private bool IsBatchRecordingMode => videoDataModel.RecordingMode == CaptureVideoRecordingMode.Batch;

        private bool IsChooseSourceViewActive => videoDataModel.ActivePanel == ActiveVideoPanel.ChooseSourceView;

        private bool IsShowRecordingViewActive => videoDataModel.ActivePanel == ActiveVideoPanel.ShowRecordingView;

        private bool IsBatchRecordingViewActive => videoDataModel.ActivePanel == ActiveVideoPanel.BatchRecordingView;

        public VideoSitesFactoryViewModel VideoSitesFactory { get; }

        public CaptureVideoToolBarModel ToolBarModel { get; }

        public CaptureVideoToolBarCommand ToolBarCommand { get; }

        public System.Windows.Input.ICommand ToolBarSettingsRemoveAllFromListCommand { get; set; }

        public System.Windows.Input.ICommand ToolBarSettingsRemoveAllFromQueueCommand { get; set; }

        public System.Windows.Input.ICommand ToolBarSettingsOpenCaptureVideoSettingsDialogCommand { get; set; }

        public CaptureVideoToolBarViewModel(TormeraCapture.CaptureVideoDataModelBase videoDataModel, VideoSitesFactoryViewModel videoSitesFactory)
        {
            this.videoDataModel = videoDataModel;
            VideoSitesFactory = videoSitesFactory;
            ToolBarCommand = new CaptureVideoToolBarCommand(videoDataModel, videoSitesFactory);
            ToolBarModel = new CaptureVideoToolBarModel();
        }

        /// <summary>
        /// Filters and item status are refreshed first. Each control is then set independently, and
        /// no setter reads another's result.
        /// </summary>
        public override void UpdateToolBar()
        {
            ApplyFilters();
            SetToolBarLabelText();
            SetCancelButtonVisibility();
            SetNewRecordingButtonVisibility();
            SetShowQueueButtonVisibility();
            SetAddToQueueButtonVisibility();
            SetSearchAreaVisibility();
        }

        private void ApplyFilters()
        {
            VideoDataModel.ApplyCurrentFilters();
            VideoDataModel.UpdateItemsStatus();
        }

        private void SetToolBarLabelText()
        {
            // Normal mode shows the start label on the source panel, and any other mode shows the
            // add-to-queue label there. Every other panel shows the recordings label.
            if (IsNormalRecordingMode)
            {
                ToolBarModel.LabelText = IsChooseSourceViewActive ? GUIUtils.GetStringResource("CaptureVideo_CaptureVideoToolBarControl_StartRecordingFrom_Text") : GUIUtils.GetStringResource("CaptureVideo_CaptureVideoToolBarControl_Recordings_Text");
            }
            else
            {
                ToolBarModel.LabelText = IsChooseSourceViewActive ? GUIUtils.GetStringResource("CaptureVideo_CaptureVideoToolBarControl_AddMovieToQueue_Text") : GUIUtils.GetStringResource("CaptureVideo_CaptureVideoToolBarControl_Recordings_Text");
            }
        }

        private void SetCancelButtonVisibility()
        {
            var isCancelButtonVisible = false;
            // Cancel is shown only in normal mode on the recording panel while the mode selector
            // is Regular.
            if (IsNormalRecordingMode && IsShowRecordingViewActive)
            {
                if (RecordingModeSelector.RecordingMode == CaptureRecordingMode.Regular)
                {
                    isCancelButtonVisible = true;
                }
            }
            ToolBarModel.IsCancelButtonVisible = isCancelButtonVisible;
        }

        private void SetNewRecordingButtonVisibility()
        {
            var isNewRecordingButtonVisible = false;
            // In normal mode away from the source panel, new recording is offered only when no
            // session is active and the selector is not Regular. Non-normal modes keep it hidden.
            if (IsNormalRecordingMode)
            {
                if (IsChooseSourceViewActive)
                {
                    isNewRecordingButtonVisible = false;
                }
                else
                {
                    isNewRecordingButtonVisible = VideoDataModel.ActiveSession == null && RecordingModeSelector.RecordingMode != CaptureRecordingMode.Regular;
                }
            }
            ToolBarModel.IsNewRecordingButtonVisible = isNewRecordingButtonVisible;
        }

        private void SetShowQueueButtonVisibility()
        {
            var isShowQueueButtonVisible = false;
            // Show-queue requires batch mode, the source panel and at least one queued item.
            if (IsBatchRecordingMode && IsChooseSourceViewActive && VideoDataModel.RecordingItems.HasQueuedItems)
            {
                isShowQueueButtonVisible = true;
            }
            ToolBarModel.IsShowQueueButtonVisible = isShowQueueButtonVisible;
        }

        private void SetAddToQueueButtonVisibility()
        {
            // Add-to-queue is hidden once the queued recording is running.
            var isAddToQueueButtonVisible = IsBatchRecordingMode && IsBatchRecordingViewActive && !QueuedRecording.IsRunning;
            ToolBarModel.IsAddToQueueButtonVisible = isAddToQueueButtonVisible;
        }

        private void SetSearchAreaVisibility()
        {
            // Search is visible on the source panel, and on other panels only when no session is
            // active. Then any internal recording in a state other than None hides it. For
            // example, the source panel with an internal recording in progress gives hidden.
            var isSearchAreaVisible = true;

            if (!IsChooseSourceViewActive)
            {
                isSearchAreaVisible = VideoDataModel.ActiveSession == null;
            }

            if (isSearchAreaVisible)
            {
                // If InternalRecording is not an InternalRecordingViewModel, the cast gives null
                // and this check is skipped.
                var internalRecording = videoDataModel.InternalRecording as TormeraCapture.Shared.InternalRecording.InternalRecordingViewModel;
                if (internalRecording != null && internalRecording.RecordingState != TormeraCapture.Shared.InternalRecording.InternalRecordingState.None)
                {
                    isSearchAreaVisible = false;
                }
            }
            ToolBarModel.IsSearchAreaVisible = isSearchAreaVisible;
        }
    }
}
