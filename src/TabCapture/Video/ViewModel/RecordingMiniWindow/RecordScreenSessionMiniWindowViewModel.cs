/*
 * Backs the mini window of a screen-recording session and manages its GPU encoding switch. For
 * regular screen recording, construction loads the site-hint settings of the session's group. It
 * combines the stored GPU preference with whether the selected encoding profile supports GPU, and
 * applies the result to hardware acceleration and to the recording's flag. SwitchGPUEncoding,
 * reached through RecordScreenSessionCommand, may ask the user to change the profile, then applies
 * and saves the new value.
 */
using Capture;
using TormeraCapture.Shared.AudioVideoRecording.Model;
using TormeraComponents;
using CytaRo.EncodingProfiles;
using CytaRo.TabCapture.Video.Commands.RecordingMiniWindow;
using ManagedInterfaces;

namespace CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow
{
    public class RecordScreenSessionMiniWindowViewModel : BindableObject
    {
        private readonly VideoSiteHintsSettingsManager settingsManager;
        /// <summary>
        /// Loaded only for regular screen recording and null otherwise; SwitchGPUEncoding writes to
        /// it only in that same case.
        /// </summary>
        private VideoSiteHintSettings settings;

        public ICaptureVideoDataModel CaptureVideoModel { get; private set; }

        public VideoRecordingBase VideoRecording { get; private set; }

        public IRecordScreenVideoSession RecordingVideoSession { get; private set; }

        public RecordScreenSessionMiniWindowCommand RecordScreenSessionCommand { get; private set; }

        public RecordScreenSessionMiniWindowViewModel(ICaptureVideoDataModel captureVideoModel, IRecordScreenVideoSession videoSession, VideoSiteHintsSettingsManager settingsManager)
        {
            CaptureVideoModel = captureVideoModel;
            RecordingVideoSession = videoSession;
            VideoRecording = captureVideoModel.VideoRecording;
            this.settingsManager = settingsManager;

            RecordScreenSessionCommand = new RecordScreenSessionMiniWindowCommand(this);

            InitRecordingOptions();
        }

        private void InitRecordingOptions()
        {
            if (RecordingVideoSession.IsRegularScreenRecording)
            {
                // The session must be a CaptureSession for this cast; its group name selects which
                // settings are extracted.
                var currentGroupName = ((CaptureSession)RecordingVideoSession).CurrentSessionInfo.GroupName;
                settings = settingsManager.ExtractSettings(currentGroupName, false, false);
                var sourceSettings = settings.SourceSettings.GetSettingsByMethodType(RecordingMethodType.ScreenRecording);
                // GPU is forced only when both the saved setting and the current profile allow it.
                // For example, a saved true with an unsupported profile gives false.
                var isForceGPUEncoding = sourceSettings.IsGPUEncodingEnabled && EncodingProfilesDataModel.Instance.Video.SelectedProfile.IsGpuEncodingSupported;
                EncodingHardwareAcceleration.SwitchGPUHardwareAcceleration_Streaming(isForceGPUEncoding);
                VideoRecording.IsUsingGPUEncodingEnabled.Value = isForceGPUEncoding;
            }
        }

        /// <summary>
        /// Returns true only when the switch took effect and was saved. It returns false for
        /// sessions that are not regular screen recordings, when GPU is still unsupported after the
        /// dialog, or when the acceleration switch reports failure.
        /// </summary>
        public bool SwitchGPUEncoding(bool newValue)
        {
            if (RecordingVideoSession.IsRegularScreenRecording)
            {
                // Turning GPU on with an unsupported profile first opens a modal dialog owned by
                // the main window. The profile is checked again afterwards because the dialog may
                // close without a change. Turning GPU off skips this.
                if (newValue && !EncodingProfilesDataModel.Instance.Video.SelectedProfile.IsGpuEncodingSupported)
                {
                    var dialog = new ChangeEncodingProfileForGPUEncodingDialog();
                    dialog.Owner = System.Windows.Application.Current.MainWindow;
                    dialog.ShowDialog();
                    if (dialog.ResultAction == ChangeEncodingProfileForGPUEncodingDialog.ChangeEncodingProfileForGPUEncodingDialogCloseAction.ChangeProfile)
                    {
                        ChangeEncodingProfile.SelectVideoProfile(false, dialog.Owner);
                    }

                    if (!EncodingProfilesDataModel.Instance.Video.SelectedProfile.IsGpuEncodingSupported)
                    {
                        return false;
                    }
                }

                // The recording flag and the saved settings change only after the acceleration
                // switch returns true, which keeps the three in step.
                if (EncodingHardwareAcceleration.SwitchGPUHardwareAcceleration_Streaming(newValue))
                {
                    VideoRecording.IsUsingGPUEncodingEnabled.Value = newValue;

                    settings.SourceSettings.GetSettingsByMethodType(RecordingMethodType.ScreenRecording).IsGPUEncodingEnabled = newValue;
                    settingsManager.SaveSettings(settings, false);
                    return true;
                }
            }
            return false;
        }
    }
}
