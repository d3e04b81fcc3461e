/*
 * Handles GPU encoding, and nothing else, for a screen-recording session. It keeps a cached copy
 * of the source's saved settings, keyed by the session's group name. Loading goes extract, then
 * clean, then apply, then save, and the cache is extracted again after every write. A save happens
 * only when the recording's GPU flag differs from the cached value. Unlike the video switcher
 * there is no preselect mode, so hardware acceleration is always switched.
 */
using System.Windows;
using TormeraComponents;
using CytaRo.EncodingProfiles;
using CytaRo.TabCapture.Video.Model;
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;
using Capture;
using static Capture.VideoRecordingBase;

namespace CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow
{
	public class RecordScreenSwitchOptionViewModel
	{
		private VideoSession videoSession;
		private VideoRecordingBase videoRecording;
		private VideoSiteHintsSettingsManager settingsManager;
		private Window parentWindow;
		/// <summary>
		/// Cached settings for sourceName, loaded only by ExtractNewSourceSettings.
		/// SwitchOptionState relies on ApplySavedRecordingSettings having filled this cache first.
		/// </summary>
		private VideoSiteHintSettings sourceSettings;
		private string sourceName = string.Empty;

		public RecordScreenSwitchOptionViewModel(VideoSession videoSession, VideoSiteHintsSettingsManager settingsManager,
			Window parentWindow)
		{
			this.videoSession = videoSession;
			this.videoRecording = videoSession.DataModel.VideoDataModel.VideoRecording;
			this.settingsManager = settingsManager;
			this.parentWindow = parentWindow;
			this.sourceName = this.videoSession.CurrentSessionInfo.GroupName;
		}

		/// <summary>
		/// Only GPUEncoding is handled. Any other option returns false with nothing saved.
		/// </summary>
		public bool SwitchOptionState(VideosSessionRecordingOption recordingOptions, bool newValue = false)
		{
			if (this.videoSession.CanChangeRecordingSettings)
			{
				bool result = false;
				bool saveChanges = true;

				if (recordingOptions == VideosSessionRecordingOption.GPUEncoding)
				{
					result = this.SwitchGPUEncoding(newValue);
				}
				else
				{
					return false;
				}

				this.SaveAndLogSettings(result, saveChanges);
				return result;
			}

			return false;
		}


		private void SaveAndLogSettings(bool operationResult, bool saveChanges)
		{
			if (operationResult && saveChanges)
			{
				this.SaveRecordingSettings();
			}
		}

		/// <summary>
		/// Hardware acceleration is switched on every call, and the recording flag is set only if
		/// that succeeds. The profile picker is opened without an owner window, unlike the other
		/// dialog here.
		/// </summary>
		private bool SwitchGPUEncoding(bool newValue)
		{
			if (newValue
				&& !EncodingProfilesDataModel.Instance.Video.SelectedProfile.IsGpuEncodingSupported)
			{
				ChangeEncodingProfileForGPUEncodingDialog dialog = new ChangeEncodingProfileForGPUEncodingDialog()
				{
					Owner = this.parentWindow != null && this.parentWindow.IsLoaded
						? this.parentWindow
						: Application.Current.MainWindow
				};
				dialog.ShowDialog();

				if (dialog.ResultAction == ChangeEncodingProfileForGPUEncodingDialog.ChangeEncodingProfileForGPUEncodingDialogCloseAction.ChangeProfile)
				{
					ChangeEncodingProfile.SelectVideoProfile(false);
				}

				if (!EncodingProfilesDataModel.Instance.Video.SelectedProfile.IsGpuEncodingSupported)
				{
					return false;
				}
			}

			bool result = EncodingHardwareAcceleration.SwitchGPUHardwareAcceleration(newValue);

			if (result)
			{
				this.videoRecording.IsUsingGPUEncodingEnabled.Value = newValue;
			}

			return result;
		}

		/// <summary>
		/// Runs only when the session can change settings. The cleaned saved value drives the GPU
		/// switch, and the save afterwards writes the setting only if the result differs from the
		/// cache.
		/// </summary>
		public void ApplySavedRecordingSettings()
		{
			if (this.videoSession.CanChangeRecordingSettings)
			{
				this.ExtractNewSourceSettings();
				this.CleanSavedSettings();
				this.SwitchGPUEncoding(this.sourceSettings.IsUsingGPUEncodingEnabled);
				this.SaveRecordingSettings();
			}
		}

		/// <summary>
		/// Clears a saved GPU flag that the recording cannot use or the current profile does not
		/// support. It then saves it and reloads the cache, so the following switch reads the
		/// cleaned value.
		/// </summary>
		private void CleanSavedSettings()
        {
			bool isGpuEncodingSupported = EncodingProfilesDataModel.Instance.Video.SelectedProfile.IsGpuEncodingSupported;
			this.sourceSettings.IsUsingGPUEncodingEnabled = this.SettingsComparer(
				this.videoRecording.CanUseGPUEncoding && isGpuEncodingSupported,
				this.sourceSettings.IsUsingGPUEncodingEnabled);
			this.settingsManager.SaveSettings(this.sourceSettings);
			this.ExtractNewSourceSettings();
		}

		/// <summary>
		/// Returns false only when the option is not possible but is set; otherwise it returns
		/// current. Examples: (false, true) gives false, (true, true) gives true, (false, false)
		/// gives false.
		/// </summary>
		private bool SettingsComparer(bool possibility, bool current)
        {
			return !possibility && current ? false : current;
		}

		/// <summary>
		/// Writes only on a difference, then refreshes the cache so the next comparison uses the
		/// stored value.
		/// </summary>
		private void SaveRecordingSettings()
        {
			if (this.AreRecordingSettingsChanged())
			{
				this.sourceSettings.IsUsingGPUEncodingEnabled = this.videoRecording.IsUsingGPUEncodingEnabled;
				this.settingsManager.SaveSettings(this.sourceSettings);
				this.ExtractNewSourceSettings();
			}
		}

		private bool AreRecordingSettingsChanged()
        {
			return !(this.sourceSettings.IsUsingGPUEncodingEnabled == this.videoRecording.IsUsingGPUEncodingEnabled);
		}

		private void ExtractNewSourceSettings()
        {
			// When the session cannot change settings, the cache keeps whatever it held before.
			if (this.videoSession.CanChangeRecordingSettings)
			{
				this.sourceSettings = this.settingsManager.ExtractSettings(this.sourceName);
			}
		}
	}
}
