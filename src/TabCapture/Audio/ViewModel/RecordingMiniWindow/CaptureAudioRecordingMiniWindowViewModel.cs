/*
 * Links the three audio recording sessions from the audio data model to the plugin bridge and to
 * audio panel switching. The constructor registers a finish callback on each session. For the
 * tagging and internet sessions it also passes the functions they call to check, connect and
 * disconnect the player plugin for a source key. Each finish callback ends in SetNormalViewState,
 * which runs on a thread-pool task. It moves the audio view back to the start page when nothing is
 * recorded or queued, except in continuous recording.
 */
using TormeraCapture.Audio.ViewModel.RecordingSession;
using Capture;
using CytaRo.TabCapture.Shared;
using CytaRo.TabCapture.Audio.ViewModel.DownloadingQueue;

namespace CytaRo.TabCapture.Audio.ViewModel.RecordingMiniWindow
{
    public class CaptureAudioRecordingMiniWindowViewModel
    {
        private ICaptureDataModel captureDataModel;
        private ICaptureAudioDataModel captureAudioModel;
        private AudioSiteHintsSettingsManager settingsManager;

        // Audio sessions
        private SoundRecordingWithTaggingAudioSession soundRecordingWithTaggingAudioSession;
        private InternetRecordingAudioSession internetRecordingAudioSession;
        private AudioSession soundRecordingContinuoslyAudioSession;

        public CaptureAudioRecordingMiniWindowViewModel(ICaptureDataModel captureDataModel, AudioSiteHintsSettingsManager settingsManager)
        {
            this.captureDataModel = captureDataModel;
            this.captureAudioModel = captureDataModel.AudioDataModel;
            this.settingsManager = settingsManager;

            soundRecordingWithTaggingAudioSession = captureAudioModel.SoundRecordingWithTaggingAudioSession;
            soundRecordingWithTaggingAudioSession.SetSessionEvents(null, SoundRecordingWithTaggingAudioSessionFinished);
            // The tagging session gets the synchronous disconnect; the internet session below gets
            // the temporary one. The continuous session gets only a finish callback and no plugin
            // functions.
            soundRecordingWithTaggingAudioSession.SetCrossPluginsFunc(IsRelatedPluginExists, ConnectRelatedPlugin, SyncDisconnectRelatedPlugin);

            internetRecordingAudioSession = captureAudioModel.InternetRecordingAudioSession;
            internetRecordingAudioSession.SetSessionEvents(null, InternetRecordingAudioSessionFinished);
            internetRecordingAudioSession.SetCrossPluginsFunc(IsRelatedPluginExists, ConnectRelatedPlugin, DisconnectRelatedPlugin);

            soundRecordingContinuoslyAudioSession = captureAudioModel.SoundRecordingContinuoslyAudioSession;
            soundRecordingContinuoslyAudioSession.SetSessionEvents(null, RecordingContinuoslyAudioSessionFinished);
        }

        private void SoundRecordingWithTaggingAudioSessionFinished()
        {
            if (soundRecordingWithTaggingAudioSession != null)
            {
                // After tagged sound recording the data model must first enforce the system
                // default playback device; only then is the view reset.
                soundRecordingWithTaggingAudioSession.DataModel.ManuallyEnforceNonHsdSystemDefaultPlaybackDevice();
                this.SetNormalViewState(false);
            }
        }

        private void InternetRecordingAudioSessionFinished()
        {
            if (internetRecordingAudioSession != null)
            {
                this.SetNormalViewState(false);
            }
        }

        private void RecordingContinuoslyAudioSessionFinished()
        {
            if (soundRecordingContinuoslyAudioSession != null)
            {
                this.SetNormalViewState(false);
            }
        }

        /// <summary>
        /// Returns false for a null or empty key, or when the plugins view model is missing or not
        /// initialized. Otherwise it asks the bridge for a player plugin with that key.
        /// </summary>
        private static bool IsRelatedPluginExists(string sourceKey)
        {
            if (!string.IsNullOrEmpty(sourceKey))
            {
                var pluginsViewModel = PluginDialogsManager.Instance.PluginsViewModel;
                if (pluginsViewModel != null && pluginsViewModel.IsInitialized)
                {
                    return pluginsViewModel.MultiPluginsBridge.IsPluginBySourceKeyExists(sourceKey, true, ManagedInterfaces.EnumPluginFunctionality.Player);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false without calling the bridge when plugins are not initialized; otherwise it
        /// returns the bridge's result for the temporary connect. The two disconnect helpers below
        /// follow the same pattern.
        /// </summary>
        private static bool ConnectRelatedPlugin(string sourcekey)
        {
            var pulginsViewModel = PluginDialogsManager.Instance.PluginsViewModel;
            return pulginsViewModel.IsInitialized && pulginsViewModel.MultiPluginsBridge.TemporarilyConnectPlugin(sourcekey);
        }

        private static bool DisconnectRelatedPlugin(string sourcekey)
        {
            var pulginsViewModel = PluginDialogsManager.Instance.PluginsViewModel;
            return pulginsViewModel.IsInitialized && pulginsViewModel.MultiPluginsBridge.TemporarilyDisconnectPlugin(sourcekey);
        }

        private static bool SyncDisconnectRelatedPlugin(string sourcekey)
        {
            var pulginsViewModel = PluginDialogsManager.Instance.PluginsViewModel;
            return pulginsViewModel.IsInitialized && pulginsViewModel.MultiPluginsBridge.SynchronouslyDisconnectPlugin(sourcekey);
        }

        /// <summary>
        /// The panel change runs on a thread-pool task rather than on the calling thread.
        /// </summary>
        private void SetNormalViewState(bool miniwindowOpened)
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                if (miniwindowOpened)
                {
                    this.captureAudioModel.SetActivePanel(ActiveAudioPanel.RecordingSessionWindow, false, true);
                }
                else
                {
                    // The start page is shown only when the model has no recorded or queued items
                    // and the mode is not continuous recording; otherwise the current panel stays.
                    if (this.captureAudioModel.HasRecordedOrQueuedItems() == false && this.captureAudioModel.RecordingModeSelector.RecordingMode != CaptureRecordingMode.ContinuousRecording)
                    {
                        this.captureAudioModel.SetActivePanel(ActiveAudioPanel.Startpage, false, true);
                    }
                }
            });
        }
    }
}
