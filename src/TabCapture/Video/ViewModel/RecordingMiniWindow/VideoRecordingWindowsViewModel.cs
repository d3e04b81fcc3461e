/*
 * Opens and closes a separate window for each of the two screen-recording sessions, automatic and
 * manual, as those sessions start and finish. The constructor registers start and finish callbacks
 * through SetSessionEvents and passes null callbacks for the save-all and pick sessions. Each
 * window field acts as a flag: non-null means a window was created and not yet closed by the
 * finish callback, so repeated start or finish callbacks are ignored.
 */
using System.Windows;
using Capture;
using ManagedInterfaces;

namespace CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow
{
    public class VideoRecordingWindowsViewModel
    {
        private ICaptureVideoDataModel captureVideoModel;
        private VideoSiteHintsSettingsManager settingsManager;

        private ISaveAllVideoSession saveAllVideoSession;
        private IPickVideoSession pickVideoSession;
        private IRecordScreenVideoSession recordScreenAutoVideoSession;
        private RecordScreenVideoSessionWindow recordScreenAutoVideoSessionWindow;
        private IRecordScreenVideoSession recordScreenManualVideoSession;
        private RecordScreenVideoSessionWindow recordScreenManualVideoSessionWindow;

        public VideoRecordingWindowsViewModel(ICaptureDataModel captureDataModel, VideoSiteHintsSettingsManager settingsManager)
        {
            captureVideoModel = captureDataModel.VideoDataModel;
            this.settingsManager = settingsManager;

            // All four sessions are read once here, and each must be a CaptureSession for the
            // casts below.
            saveAllVideoSession = captureVideoModel.SaveAllVideoSession;
            pickVideoSession = captureVideoModel.PickVideoSession;
            recordScreenAutoVideoSession = captureVideoModel.RecordScreenAutoVideoSession;
            recordScreenManualVideoSession = captureVideoModel.RecordScreenManualVideoSession;

            ((CaptureSession)saveAllVideoSession).SetSessionEvents(null, null);
            ((CaptureSession)pickVideoSession).SetSessionEvents(null, null);
            ((CaptureSession)recordScreenAutoVideoSession).SetSessionEvents(RecordScreenAutoVideoSessionStarted, RecordScreenAutoVideoSessionFinished);
            ((CaptureSession)recordScreenManualVideoSession).SetSessionEvents(RecordScreenManualVideoSessionStarted, RecordScreenManualVideoSessionFinished);
        }

        /// <summary>
        /// A start callback while a window already exists does not open a second one.
        /// </summary>
        private void RecordScreenAutoVideoSessionStarted()
        {
            if (recordScreenAutoVideoSessionWindow == null)
            {
                recordScreenAutoVideoSessionWindow = new RecordScreenVideoSessionWindow(recordScreenAutoVideoSession, settingsManager);
                recordScreenAutoVideoSessionWindow.Show();
            }
        }

        /// <summary>
        /// A finish callback without an open window does nothing, and the playback-device call is
        /// skipped as well.
        /// </summary>
        private void RecordScreenAutoVideoSessionFinished()
        {
            if (recordScreenAutoVideoSessionWindow != null)
            {
                recordScreenAutoVideoSessionWindow.Close();
                recordScreenAutoVideoSessionWindow = null;

                ((CaptureSession)recordScreenManualVideoSession).DataModel.ManuallyEnforceNonHsdSystemDefaultPlaybackDevice();
            }
        }

        private void RecordScreenManualVideoSessionStarted()
        {
            if (recordScreenManualVideoSessionWindow == null)
            {
                recordScreenManualVideoSessionWindow = new RecordScreenVideoSessionWindow(recordScreenManualVideoSession, settingsManager);
                recordScreenManualVideoSessionWindow.Show();
            }
        }

        /// <summary>
        /// As in the automatic case, the device call runs only after a window has actually been
        /// closed.
        /// </summary>
        private void RecordScreenManualVideoSessionFinished()
        {
            if (recordScreenManualVideoSessionWindow != null)
            {
                recordScreenManualVideoSessionWindow.Close();
                recordScreenManualVideoSessionWindow = null;

                ((CaptureSession)recordScreenManualVideoSession).DataModel.ManuallyEnforceNonHsdSystemDefaultPlaybackDevice();
            }
        }
    }
}
