/*
 * Keeps a sound recording's options in step with settings stored per source, keyed by the
 * session's group name. The constructor loads the stored settings into the recording, works out
 * the speed parameters, then saves and logs them. It then subscribes to recording events: each
 * recording start reloads the stored settings, and each setting change reruns the speed, save and
 * log cycle. canHandleSettingChanged is false while settings are being written, so setting-changed
 * events raised meanwhile are ignored, and one lock serializes this work. SwitchOptionState lets
 * callers toggle the audiobook or speed option, and CheckForHighSpeedLimitations can revert a
 * finished session to normal speed.
 */
using CytaRo.Common;
using CytaRo.TabCapture.Audio.Model;
using CytaRo.TabCapture.Audio.View;
using TormeraCapture.Audio.ViewModel.RecordingSession;
using ManagedInterfaces;
using System;
using System.Windows;

namespace CytaRo.TabCapture.Audio.ViewModel
{
    public class CaptureAudioSwitchOptionViewModel
    {
        /// <summary>
        /// These four references are set once in the constructor; the data model and recording are
        /// taken from the session at that point.
        /// </summary>
        private Capture.SoundRecordingAudioSession audioSession = null;
        private Capture.ICaptureAudioDataModel audioDataModel = null;
        private Capture.SoundRecordingBase soundRecording = null;
        private AudioSiteHintsSettingsManager settingsManager = null;

        /// <summary>
        /// False while ApplyRecordingSettings or SwitchRecordingSettings is writing to the
        /// recording; each resets it to true in a finally block, so it is true again even after an
        /// exception.
        /// </summary>
        public bool canHandleSettingChanged = false;

        /// <summary>
        /// Shared by the event handlers and the apply and switch methods; C# lock is reentrant, so
        /// the nested locks taken on one thread (handler, then ApplyRecordingSettings, then
        /// SwitchRecordingSettings) do not deadlock.
        /// </summary>
        private object lockObject = new object();

        /// <summary>
        /// Used as the key for every settings read, save and log, and fixed at construction even if
        /// the session's group name later changes.
        /// </summary>
        private string sourceName = string.Empty;
        private Window parentWindow = null;

        /// <summary>
        /// Fields are assigned before ApplyRecordingSettings because it reads soundRecording,
        /// settingsManager and sourceName; handlers are attached only afterwards, so the initial
        /// writes cannot trigger them.
        /// </summary>
        public CaptureAudioSwitchOptionViewModel(Capture.SoundRecordingAudioSession audioSession, AudioSiteHintsSettingsManager settingsManager, Window parentWindow)
        {
            this.audioSession = audioSession;
            this.audioDataModel = audioSession.DataModel.AudioDataModel;
            this.soundRecording = audioSession.SoundRecording;
            this.settingsManager = settingsManager;
            this.parentWindow = parentWindow;

            sourceName = this.audioSession.CurrentSessionInfo.GroupName;

            ApplyRecordingSettings();
            SubscribeToAudioSessionEvents(true);
            SubscribeToSoundRecordingEvents(true);
        }

        /// <summary>
        /// Each call with true adds another handler, so calling it twice before unsubscribing makes
        /// the handler run twice per event.
        /// </summary>
        public void SubscribeToAudioSessionEvents(bool subscribe)
        {
            if (subscribe)
            {
                audioSession.OnRecordingStateChanged += AudioSession_OnRecordingStateChanged;
            }
            else
            {
                audioSession.OnRecordingStateChanged -= AudioSession_OnRecordingStateChanged;
            }
        }

        /// <summary>
        /// Unsubscribes in reverse order; as with the session events, repeated subscribe calls
        /// stack handlers.
        /// </summary>
        public void SubscribeToSoundRecordingEvents(bool subscribe)
        {
            if (subscribe)
            {
                soundRecording.OnSoundRecordingStarted += SoundRecording_OnSoundRecordingStarted;
                soundRecording.OnSoundRecordingSettingChanged += SoundRecording_OnSoundRecordingSettingChanged;
            }
            else
            {
                soundRecording.OnSoundRecordingSettingChanged -= SoundRecording_OnSoundRecordingSettingChanged;
                soundRecording.OnSoundRecordingStarted -= SoundRecording_OnSoundRecordingStarted;
            }
        }

        /// <summary>
        /// Only the session subscription is removed on Completed or CompletedByError; the
        /// recording's start and setting-changed handlers stay attached.
        /// </summary>
        private void AudioSession_OnRecordingStateChanged(Capture.SoundRecordingState newRecordingState)
        {
            if ((newRecordingState == Capture.SoundRecordingState.Completed) || (newRecordingState == Capture.SoundRecordingState.CompletedByError))
            {
                SubscribeToAudioSessionEvents(false);
            }
        }

        /// <summary>
        /// Reloads the stored settings on every start, overwriting any in-memory option that was
        /// changed but never saved.
        /// </summary>
        private void SoundRecording_OnSoundRecordingStarted()
        {
            lock (lockObject)
            {
                ApplyRecordingSettings();
            }
        }

        /// <summary>
        /// settingName is not inspected; any change reruns the whole switch cycle unless a write is
        /// already in progress.
        /// </summary>
        private void SoundRecording_OnSoundRecordingSettingChanged(string settingName)
        {
            lock (lockObject)
            {
                if (canHandleSettingChanged == true)
                {
                    SwitchRecordingSettings();
                }
            }
        }

        /// <summary>
        /// Returns true only for the two handled options, and false for any other without touching
        /// the recording. For ChangeSpeedRecording, newValue means a non-normal speed: passing true
        /// sets IsNormalRecordingSpeed to false, and SwitchRecordingSpeedSettings then picks
        /// recommended or custom speed from IsRecommendedRecordingSpeed.
        /// </summary>
        public bool SwitchOptionState(AudioSessionRecordingOption recordingOptions, bool newValue = false)
        {
            bool isSwitched = false;

            switch (recordingOptions)
            {
                case AudioSessionRecordingOption.OptimizedForAudiobooks:
                    {
                        soundRecording.IsOptimizedForAudiobooks = newValue;
                        SwitchRecordingSettings();
                        isSwitched = true;
                    }
                    break;

                case AudioSessionRecordingOption.ChangeSpeedRecording:
                    {
                        bool customRecordingSpeedValueFromRadioButton = newValue;
                        soundRecording.IsNormalRecordingSpeed = !customRecordingSpeedValueFromRadioButton;
                        SwitchRecordingSettings();
                        isSwitched = true;
                    }
                    break;

                default:
                    {
                        return false;
                    }
            }

            return isSwitched;
        }

        private void ApplyRecordingSettings()
        {
            lock (lockObject)
            {
                try
                {
                    canHandleSettingChanged = false;

                    // Reads the stored settings for this source; the fields below copy them onto
                    // the recording one by one.
                    AudioSiteHintSettings hintSettings = settingsManager.ExtractSettings(sourceName, false);

                    // optimized for audiobooks
                    soundRecording.IsOptimizedForAudiobooks = hintSettings.IsOptimizedForAudiobooksEnabled;

                    // quality profile
                    soundRecording.RecordingQualityProfileId = hintSettings.QualityProfileId;

                    // studio quality
                    soundRecording.IsStudioQualityRecordingEnabled = hintSettings.IsStudioQualityEnabled;
                    soundRecording.StudioQualitySampleRate = hintSettings.StudioQualitySampleRate;

                    // speed
                    soundRecording.IsNormalRecordingSpeed = hintSettings.IsNormalRecordingSpeed;
                    soundRecording.IsRecommendedRecordingSpeed = hintSettings.IsRecommendedRecordingSpeed;
                    soundRecording.AccurateRecordingSpeed = hintSettings.AccurateSpeed;
                    soundRecording.RecommendedRecordingSpeed = hintSettings.RecommendedSpeed;
                    soundRecording.CustomRecordingSpeed = hintSettings.CustomSpeed;
                    // Resetting the index to -1 makes SetParametersForCustomRecordingSpeed look
                    // the index up again from CustomRecordingSpeed.
                    soundRecording.SelectedRecordingSpeedIndex = -1;
                }
                catch
                {
                    // Any failure is replaced by a generic exception that does not carry the
                    // original as an inner exception.
                    throw new Exception("CaptureAudioSwitchOptionViewModel : ApplyRecordingSettings(...) : 'Error during applying the recording settings.'");
                }
                finally
                {
                    canHandleSettingChanged = true;
                }

                // Reached only when loading succeeded; it works out speed parameters from the
                // loaded values and saves them back for this source.
                SwitchRecordingSettings();
            }
        }

        private void SwitchRecordingSettings()
        {
            lock (lockObject)
            {
                try
                {
                    canHandleSettingChanged = false;

                    // Speed parameters are worked out before saving, so the saved settings include
                    // the new AccurateRecordingSpeed and selected index.
                    SwitchRecordingSpeedSettings();

                    SaveAndLogSettings();
                }
                catch
                {
                    throw new Exception("CaptureAudioSwitchOptionViewModel : SwitchRecordingSettings(...) : 'Error during switching the recording settings.'");
                }
                finally
                {
                    canHandleSettingChanged = true;
                }
            }
        }

        private void SwitchRecordingSpeedSettings()
        {
            // When the speed cannot change, no speed field is touched, but the settings are still
            // saved and logged.
            if (soundRecording.CanChangeRecordingSpeed)
            {
                if (soundRecording.IsNormalRecordingSpeed)
                {
                    SetParametersForNormalRecordingSpeed();
                }
                else if (soundRecording.IsRecommendedRecordingSpeed)
                {
                    SetParametersForRecommendedRecordingSpeed();
                }
                else
                {
                    SetParametersForCustomRecordingSpeed();
                }
            }
        }

        private void SetParametersForNormalRecordingSpeed()
        {
            soundRecording.SelectedRecordingSpeedIndex = -1;
            // Normal speed means a rate of 1.
            soundRecording.AccurateRecordingSpeed = 1;
        }

        private void SetParametersForRecommendedRecordingSpeed()
        {
            soundRecording.SelectedRecordingSpeedIndex = -1;

            // A recommended speed of 0 means none is known yet; the speed detector is started
            // instead, and AccurateRecordingSpeed keeps its current value for now.
            if (soundRecording.RecommendedRecordingSpeed == 0)
            {
                FindRecommendedSpeedByBenchmark();
            }
            else
            {
                soundRecording.AccurateRecordingSpeed = soundRecording.RecommendedRecordingSpeed;
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the data model is not a
        /// CommonAudioVideoDataModel.
        /// </summary>
        private void FindRecommendedSpeedByBenchmark()
        {
            ((Capture.CommonAudioVideoDataModel)audioDataModel).SpeedDetector.Start();
        }

        private void SetParametersForCustomRecordingSpeed()
        {
            // An index of -1 means no list entry is selected yet, so it is looked up from the
            // stored custom speed in the player app's speed list.
            if (soundRecording.SelectedRecordingSpeedIndex == -1)
            {
                soundRecording.SelectedRecordingSpeedIndex = RecordingSpeedHelper.GetRecordingSpeedIndexInList(soundRecording.CustomRecordingSpeed, audioSession.CurrentSessionInfo.PlayerApp.RecordingSpeeds);
            }

            // The entry at the index is read back and its AccurateSpeed is written to both fields,
            // so the custom speed becomes that list entry's value.
            var customRecordingSpeed = RecordingSpeedHelper.GetRecordingSpeedByIndex(soundRecording.SelectedRecordingSpeedIndex, audioSession.CurrentSessionInfo.PlayerApp.RecordingSpeeds);
            soundRecording.CustomRecordingSpeed = customRecordingSpeed.AccurateSpeed;
            soundRecording.AccurateRecordingSpeed = customRecordingSpeed.AccurateSpeed;
        }

        private void SaveAndLogSettings()
        {
            // Fetches the stored settings object for this source again, then passes it with the
            // live recording to SaveRecordingSettings.
            AudioSiteHintSettings recordingSettings = settingsManager.ExtractSettings(sourceName, false);

            settingsManager.SaveRecordingSettings(recordingSettings, soundRecording);

            settingsManager.LogSelectedCaptureSettings(audioSession.Type, sourceName);
        }

        /// <summary>
        /// Acts only for a non-normal speed on a session in Completed or CompletedByError state;
        /// otherwise it returns without doing anything.
        /// </summary>
        public void CheckForHighSpeedLimitations(bool initialChange)
        {
            Capture.SoundRecordingState currentRecordingState = audioSession.RecordingState;

            if (soundRecording.IsNormalRecordingSpeed == false)
            {
                if (currentRecordingState is Capture.SoundRecordingState.Completed or Capture.SoundRecordingState.CompletedByError)
                {
                    string presetSelectionFromUser = audioSession.CurrentSessionInfo.GroupName;

                    // A plugin is found only when the group name matches one with speed limits;
                    // with null no dialog is shown and the speed is left as it is.
                    ILocalPlayerPluginManaged pluginWithSpeedLimits = PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsViewModel.GetPluginWithSpeedLimitsByName(presetSelectionFromUser);
                    if (pluginWithSpeedLimits != null)
                    {
                        HighSpeedWarningDialog highSpeedWarningDialog = new HighSpeedWarningDialog();
                        highSpeedWarningDialog.ShowWarningDialog(pluginWithSpeedLimits, initialChange, parentWindow);

                        // The result is read right after ShowWarningDialog returns. Reset or
                        // Cancel restore normal speed, and any other action keeps the current
                        // speed.
                        HighSpeedWarningDialog.HighSpeedWarningDialogAction action = highSpeedWarningDialog.ResultAction;
                        if ((action == HighSpeedWarningDialog.HighSpeedWarningDialogAction.Reset) ||
                            (action == HighSpeedWarningDialog.HighSpeedWarningDialogAction.Cancel))
                        {
                            soundRecording.IsNormalRecordingSpeed = true;
                        }
                    }
                }
            }
        }
    }
}
