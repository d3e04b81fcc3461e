/*
 * Opens and closes the recording windows in step with four capture sessions taken from the video
 * data model. The constructor registers start and finish handlers on the save-all, pick, automatic
 * screen and manual screen sessions. Each handler uses its window field as an open-or-closed flag,
 * so a repeated start or finish does nothing. The save-all and pick sessions share one mini
 * window, which also pauses the main window's rotating backgrounds and switches the normal submode
 * view. Encoding profile changes are pushed into the shared recording settings and reapplied to
 * whichever windows are open.
 */
using TormeraComponents;
using Capture;
using System.Linq;
using System.Windows;

namespace CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow
{
    public class CaptureVideoRecordingMiniWindowViewModel
    {
        private ICaptureVideoDataModel captureVideoModel;

        private BrowserSelectionViewModel browserSelectionViewModel;

        private ISaveAllVideoSession saveAllVideoSession;

        private IPickVideoSession pickVideoSession;

        private CaptureVideoMiniwindow captureVideoMiniwindow;

        private IRecordScreenVideoSession recordScreenAutoVideoSession;

        private RecordScreenVideoSessionWindow recordScreenAutoVideoSessionWindow;

        private IRecordScreenVideoSession recordScreenManualVideoSession;

        private RecordScreenVideoSessionWindow recordScreenManualVideoSessionWindow;

        /// <summary>
        /// Passed to every window this class opens, so all of them read and write the same
        /// per-source settings.
        /// </summary>
        public CaptureVideoRecordingSettings VideoRecordingSettings { get; }

        public CaptureVideoRecordingMiniWindowViewModel(ICaptureVideoDataModel captureVideoModel, BrowserSelectionViewModel browserSelectionViewModel)
        {
            this.captureVideoModel = captureVideoModel;
            this.browserSelectionViewModel = browserSelectionViewModel;
            VideoRecordingSettings = new CaptureVideoRecordingSettings(captureVideoModel.Config);
            saveAllVideoSession = captureVideoModel.SaveAllVideoSession;
            pickVideoSession = captureVideoModel.PickVideoSession;
            recordScreenAutoVideoSession = captureVideoModel.RecordScreenAutoVideoSession;
            recordScreenManualVideoSession = captureVideoModel.RecordScreenManualVideoSession;
            saveAllVideoSession.SetSessionEvents(SaveAllVideoSessionStarted, SaveAllVideoSessionFinished);
            pickVideoSession.SetSessionEvents(PickVideoSessionStarted, PickVideoSessionFinished);
            recordScreenAutoVideoSession.SetSessionEvents(RecordScreenAutoVideoSessionStarted, RecordScreenAutoVideoSessionFinished);
            recordScreenManualVideoSession.SetSessionEvents(RecordScreenManualVideoSessionStarted, RecordScreenManualVideoSessionFinished);
            EncodingProfilesDataModel.Instance.OnEncodingProfileSelectionChanged += EncodingProfiles_OnEncodingProfileSelectionChanged;
        }

        /// <summary>
        /// Copies the selected profile's GPU support into every source's settings, which also saves
        /// them to the config. It then asks each open window to reload the saved settings, and
        /// closed windows are null and skipped.
        /// </summary>
        private void EncodingProfiles_OnEncodingProfileSelectionChanged(global::ConversionSettings.Profile selectedProfile)
        {
            bool useGPU = EncodingProfilesDataModel.Instance.Video.SelectedProfile.IsGpuEncodingSupported;
            VideoRecordingSettings.ChangeSettingForAll("IsUsingGPUEncodingEnabled", useGPU);
            captureVideoMiniwindow?.ViewModel?.CaptureVideoSwitchOption?.ApplySavedRecordingSettings();
            recordScreenAutoVideoSessionWindow?.ViewModel?.RecordScreenSwitchOption?.ApplySavedRecordingSettings();
            recordScreenManualVideoSessionWindow?.ViewModel?.RecordScreenSwitchOption?.ApplySavedRecordingSettings();
        }

        private void SaveAllVideoSessionStarted()
        {
            // No mini window is opened while TV recording has started, and a second start while
            // the window is open does nothing.
            if (!captureVideoModel.IsTVRecordingStarted && captureVideoMiniwindow == null)
            {
                PauseRotatingBackgrounds();
                captureVideoMiniwindow = new CaptureVideoMiniwindow(captureVideoModel, saveAllVideoSession, browserSelectionViewModel, VideoRecordingSettings);
                captureVideoMiniwindow.Show();
                SetNormalSubmodeView(CaptureVideoNormalSubmode.VideostreamTabCaptured);
            }
        }

        /// <summary>
        /// The session is reset whether or not a window was closed, so a finish during TV recording
        /// still clears it.
        /// </summary>
        private void SaveAllVideoSessionFinished()
        {
            if (!captureVideoModel.IsTVRecordingStarted && captureVideoMiniwindow != null)
            {
                UnPauseRotatingBackgrounds();
                saveAllVideoSession.ResetSession();
                captureVideoMiniwindow.Close();
                captureVideoMiniwindow = null;
                SetNormalSubmodeView(CaptureVideoNormalSubmode.NoVideosCaptured);
            }
            else
            {
                saveAllVideoSession.ResetSession();
            }
        }

        private void PickVideoSessionStarted()
        {
            // The mini window field is shared with the save-all session, so a pick start while
            // that window is open opens no second window.
            if (captureVideoMiniwindow == null)
            {
                PauseRotatingBackgrounds();
                captureVideoMiniwindow = new CaptureVideoMiniwindow(captureVideoModel, pickVideoSession, browserSelectionViewModel, VideoRecordingSettings);
                captureVideoMiniwindow.Show();
                SetNormalSubmodeView(CaptureVideoNormalSubmode.VideostreamTabCaptured);
            }
        }

        private void PickVideoSessionFinished()
        {
            // Closes the shared mini window no matter which session opened it, and resets the pick
            // session only in this case.
            if (captureVideoMiniwindow != null)
            {
                UnPauseRotatingBackgrounds();
                pickVideoSession.ResetSession();
                captureVideoMiniwindow.Close();
                captureVideoMiniwindow = null;
                SetNormalSubmodeView(CaptureVideoNormalSubmode.NoVideosCaptured);
            }
        }

        private void RecordScreenAutoVideoSessionStarted()
        {
            if (recordScreenAutoVideoSessionWindow == null)
            {
                // The automatic and manual screen sessions each have their own window field, so
                // both windows can be open at the same time.
                recordScreenAutoVideoSessionWindow = new RecordScreenVideoSessionWindow(recordScreenAutoVideoSession, VideoRecordingSettings);
                recordScreenAutoVideoSessionWindow.Show();
            }
        }

        private void RecordScreenAutoVideoSessionFinished()
        {
            if (recordScreenAutoVideoSessionWindow != null)
            {
                recordScreenAutoVideoSessionWindow.Close();
                recordScreenAutoVideoSessionWindow = null;
                // Calls ManuallyEnforceNonHsdSystemDefaultPlaybackDevice through the manual
                // session's data model, the same call the manual finish handler makes.
                recordScreenManualVideoSession.DataModel.ManuallyEnforceNonHsdSystemDefaultPlaybackDevice();
            }
        }

        private void RecordScreenManualVideoSessionStarted()
        {
            if (recordScreenManualVideoSessionWindow == null)
            {
                recordScreenManualVideoSessionWindow = new RecordScreenVideoSessionWindow(recordScreenManualVideoSession, VideoRecordingSettings);
                recordScreenManualVideoSessionWindow.Show();
            }
        }

        private void RecordScreenManualVideoSessionFinished()
        {
            if (recordScreenManualVideoSessionWindow != null)
            {
                recordScreenManualVideoSessionWindow.Close();
                recordScreenManualVideoSessionWindow = null;
                recordScreenManualVideoSession.DataModel.ManuallyEnforceNonHsdSystemDefaultPlaybackDevice();
            }
        }

        private void PauseRotatingBackgrounds()
        {
            // Does nothing when the application's main window is not a MainWndBase.
            MainWndBase mainWnd = Application.Current.MainWindow as MainWndBase;
            if (mainWnd != null)
            {
                mainWnd.PauseRotatingBackgrounds();
            }
        }

        private void UnPauseRotatingBackgrounds()
        {
            MainWndBase mainWnd = Application.Current.MainWindow as MainWndBase;
            if (mainWnd != null)
            {
                mainWnd.UnPauseRotatingBackgrounds();
            }
        }

        /// <summary>
        /// Adjusts the requested submode to the current data before applying it. In TV recording
        /// mode the result is always VideostreamTabCaptured. A request for NoVideosCaptured becomes
        /// VideostreamTabCaptured while any filtered item is incomplete, and any other request
        /// becomes NoVideosCaptured when the filtered list is empty. For example, closing the mini
        /// window while one filtered item is unfinished still shows the captured-stream view.
        /// </summary>
        private void SetNormalSubmodeView(CaptureVideoNormalSubmode normalSubmode)
        {
            if (captureVideoModel.RecordingModeSelector.RecordingMode == CaptureRecordingMode.TVRecording)
            {
                normalSubmode = CaptureVideoNormalSubmode.VideostreamTabCaptured;
            }
            else if (normalSubmode == CaptureVideoNormalSubmode.NoVideosCaptured)
            {
                if (captureVideoModel.FilteredItems.Any(i => !i.IsCompleted))
                {
                    normalSubmode = CaptureVideoNormalSubmode.VideostreamTabCaptured;
                }
            }
            else if (captureVideoModel.FilteredItems.Count == 0)
            {
                normalSubmode = CaptureVideoNormalSubmode.NoVideosCaptured;
            }
            captureVideoModel.SetNormalSubmodeView(normalSubmode);
        }
    }
}
