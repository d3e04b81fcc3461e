/*
 * Keeps per-source video recording options as a list stored in the config as a single JSON string.
 * The constructor parses that string and drops entries without a source name. When this session
 * already has recent encoding profiles, it also aligns every source's GPU flag with the selected
 * profile. Callers read a source's options with GetVideoRecordingWithTaggingSettingsAsObject and
 * pass edited settings to SetPropertiesForSource. Every change re-serializes the whole list into
 * the config, so the stored JSON follows the in-memory list.
 */
using CytaRo.TabCapture.Common;
using TormeraComponents;
using EncodingProfiles;
using fastJSON;
using ManagedInterfaces;

namespace CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow
{
    public sealed class CaptureVideoRecordingSettings
    {
        private VideoRecordingWithTaggingSettings videoRecordingWithTaggingSettings;


        private VideoSourceSettings sourceSettings;


        private ICaptureVideoConfig config;


        /// <summary>
        /// Reads and writes the config directly; this object keeps no copy of the value.
        /// </summary>
        public bool FirefoxForceFullHDAddonInstalled
        {
            get
            {
                return config.FirefoxForceFullHDAddonInstalled;
            }
            set
            {
                config.FirefoxForceFullHDAddonInstalled = value;
            }
        }

        public bool DoNotShowRAMLimitsWarningAgain
        {
            get
            {
                return config.DoNotShowRAMLimitsWarningAgain;
            }
            set
            {
                config.DoNotShowRAMLimitsWarningAgain = value;
            }
        }

        public CaptureVideoRecordingSettings(ICaptureVideoConfig config)
        {
            this.config = config;

            Initialize();
        }

        /// <summary>
        /// Unreadable JSON is discarded by clearing the config value. The finally block guarantees
        /// an empty, usable list when parsing throws or yields null.
        /// </summary>
        private void Initialize()
        {
            try
            {
                videoRecordingWithTaggingSettings = JSON.Instance.ToObject<VideoRecordingWithTaggingSettings>(config.VideoRecordingWithTaggingSettings);
                ClearSettings();
            }
            catch
            {
                config.VideoRecordingWithTaggingSettings = string.Empty;
            }
            finally
            {
                if (videoRecordingWithTaggingSettings == null)
                {
                    videoRecordingWithTaggingSettings = new VideoRecordingWithTaggingSettings();
                }
            }
            CheckIfNeedToChangeForAll();
        }
        
        private string GetFullSettingsAsJson(VideoRecordingWithTaggingSettings settings)
        {
            return JSON.Instance.ToJSON(settings);
        }


        /// <summary>
        /// Runs only when this session already has recent encoding profiles, so a first start
        /// leaves the stored GPU flags unchanged.
        /// </summary>
        private void CheckIfNeedToChangeForAll()
        {
            if (EncodingProfilesDataModel.Instance.Video.RecentProfilesInCurrentSession.Count > 0)
            {
                ChangeSettingForAll(nameof(VideoSourceSettings.IsUsingGPUEncodingEnabled), EncodingProfilesDataModel.Instance.Video.SelectedProfile.IsGpuEncodingSupported);
            }
        }

        /// <summary>
        /// Only the GPU setting name has an effect. Any other name re-saves the JSON unchanged.
        /// </summary>
        public void ChangeSettingForAll(string settingName, bool value)
        {
            if (settingName == "IsUsingGPUEncodingEnabled")
            {
                ChangeGPUSettingForAll(value);
            }
            config.VideoRecordingWithTaggingSettings = GetFullSettingsAsJson(videoRecordingWithTaggingSettings);
        }

        private void ChangeGPUSettingForAll(bool value)
        {
            foreach (VideoSourceSettings videoSourceSettings in videoRecordingWithTaggingSettings.Settings)
            {
                videoSourceSettings.IsUsingGPUEncodingEnabled = value;
            }
        }

        /// <summary>
        /// A null name is treated as empty. A known source returns the stored object itself, so
        /// edits to it change the list even before a save. An unknown source gets a fresh object
        /// that is not added to the list until it is passed to SetPropertiesForSource.
        /// </summary>
        public VideoSourceSettings GetVideoRecordingWithTaggingSettingsAsObject(string sourceName)
        {
            sourceName = sourceName == null ? string.Empty : sourceName;
            foreach (VideoSourceSettings settings in videoRecordingWithTaggingSettings.Settings)
            {
                if (settings.SourceName.Equals(sourceName))
                {
                    return settings;
                }
            }
            return new VideoSourceSettings { SourceName = sourceName };
        }

        /// <summary>
        /// A source whose settings report changes is updated in place when its name is already
        /// stored, and appended otherwise. A source that reports no changes is removed rather than
        /// stored. For example, passing unchanged settings for a stored source deletes its entry
        /// and saves the shorter list.
        /// </summary>
        public void SetPropertiesForSource(VideoSourceSettings changedSettings)
        {
            sourceSettings = changedSettings;
            if (changedSettings.IsChanged())
            {
                bool isExistingSource = false;
                foreach (VideoSourceSettings settings in videoRecordingWithTaggingSettings.Settings)
                {
                    if (settings.SourceName.Equals(changedSettings.SourceName))
                    {
                        CopySettings(changedSettings, settings);
                        isExistingSource = true;
                        break;
                    }
                }
                if (!isExistingSource)
                {
                    videoRecordingWithTaggingSettings.Settings.Add(changedSettings);
                }
            }
            else
            {
                RemoveSettings(changedSettings);
            }
            config.VideoRecordingWithTaggingSettings = GetFullSettingsAsJson(videoRecordingWithTaggingSettings);
        }

        private void RemoveSettings(VideoSourceSettings changedSettings)
        {
            for (int i = 0; i < videoRecordingWithTaggingSettings.Settings.Count; i++)
            {
                if (videoRecordingWithTaggingSettings.Settings[i].SourceName.Equals(changedSettings.SourceName))
                {
                    videoRecordingWithTaggingSettings.Settings.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// The source name is not copied because the two entries already match by name.
        /// </summary>
        private void CopySettings(VideoSourceSettings from, VideoSourceSettings to)
        {
            to.IsRunningWithForcedFullHDEnabled = from.IsRunningWithForcedFullHDEnabled;
            to.IsRecordingSubtitlesEnabled = from.IsRecordingSubtitlesEnabled;
            to.IsHighRecordingSpeedEnabled = from.IsHighRecordingSpeedEnabled;
            to.IsUsingGPUEncodingEnabled = from.IsUsingGPUEncodingEnabled;
            to.IsFrameRateAutodetectEnabled = from.IsFrameRateAutodetectEnabled;
            to.IsRecordingVideoAsAudioEnabled = from.IsRecordingVideoAsAudioEnabled;
            to.IsExpertOptionsEnabled = from.IsExpertOptionsEnabled;
        }

        private void ClearSettings()
        {
            // The index advances only when nothing was removed, because RemoveAt shifts the next
            // entry into the same slot. For example, names "", "" and "A" leave just A.
            for (int a = 0; a < (videoRecordingWithTaggingSettings?.Settings.Count ?? 0);)
            {
                if (string.IsNullOrEmpty(videoRecordingWithTaggingSettings.Settings[a].SourceName))
                {
                    videoRecordingWithTaggingSettings.Settings.RemoveAt(a);
                }
                else
                {
                    a++;
                }
            }
        }
    }
}
