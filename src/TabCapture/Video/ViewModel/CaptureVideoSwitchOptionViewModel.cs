/*
 * Switches the recording options of a video session on the VideoRecordingBase taken from the
 * session's data model. Some switches first show a dialog: the Firefox full-HD add-on prompt, the
 * GPU-capable encoding profile prompt, the subtitles versus high-speed warning and the
 * expert-options reset. Each public entry point checks CanChangeRecordingSettings, runs one switch
 * and then calls SaveAndLogSettings. That method stores the settings under the session's group
 * name, logs them and refreshes the info box. In preselect mode the dialogs and the saving are
 * skipped, and the flag is passed on to most VideoRecordingBase switch calls.
 * ApplySavedRecordingSettings replays stored settings in a fixed order.
 */
using System.Windows;
using TormeraComponents;
using TormeraComponents.TaskDialogs;
using CytaRo.EncodingProfiles;
using CytaRo.TabCapture.Shared.ViewModel;
using CytaRo.TabCapture.Video.Model;
using CytaRo.TabCapture.Video.View;
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;
using static Capture.VideoRecordingBase;
using ManagedConfig;
using TormeraCapture.Shared.Browsers;
using TormeraCapture.Shared.SiteHintSettings;
using Capture;
using BelsaTra.Utils;
using TaskDialogSimpleResult = TaskDialogInterop.TaskDialogSimpleResult;

namespace CytaRo.TabCapture.Video.ViewModel
{
	public class CaptureVideoSwitchOptionViewModel
    {
		private VideoSession videoSession;
		private VideoRecordingBase videoRecording;
		private CompatibleBrowsersViewModel compatibleBrowsers;
		private VideoSiteHintsSettingsManager settingsManager;
		private VideoInfoBoxController infoBox;
		private Window parentWindow;
		private bool preselectOption;
		/// <summary>
		/// The session's group name, read once in the constructor. It is the key used to extract
		/// and log this source's saved settings.
		/// </summary>
		private string sourceName = string.Empty;

		public CaptureVideoSwitchOptionViewModel(VideoSession videoSession, CompatibleBrowsersViewModel compatibleBrowsers, VideoSiteHintsSettingsManager settingsManager,
			VideoInfoBoxController infoBox, Window parentWindow, bool preselectOption)
		{
			this.videoSession = videoSession;
			this.videoRecording = videoSession.DataModel.VideoDataModel.VideoRecording;
			this.compatibleBrowsers = compatibleBrowsers;
			this.settingsManager = settingsManager;
			this.infoBox = infoBox;
			this.parentWindow = parentWindow;
			this.preselectOption = preselectOption;
			this.sourceName = this.videoSession.CurrentSessionInfo.GroupName;
		}

		/// <summary>
		/// Returns false with no change when the session cannot change settings or the option is
		/// not handled. In preselect mode saveChanges is false, so only the info box is refreshed
		/// on success.
		/// </summary>
		public bool SwitchOptionState(VideosSessionRecordingOption recordingOptions, bool newValue = false)
        {
			if (this.videoSession.CanChangeRecordingSettings)
			{
				bool result = false;
				bool saveChanges = !this.preselectOption;

				switch (recordingOptions)
				{
					case VideosSessionRecordingOption.ForceFullHD:
						result = this.SwitchForceFullHD(newValue);
						break;
					case VideosSessionRecordingOption.RecordSurroundSound:
						result = this.SwitchRecordSurroundSound(newValue);
						break;
					case VideosSessionRecordingOption.HighSpeedRecording:
						result = this.SwitchHighSpeedRecordingState(newValue);
						break;
					case VideosSessionRecordingOption.GPUEncoding:
						result = this.SwitchGPUEncoding(newValue);
						break;
					case VideosSessionRecordingOption.AdvancedSplitting:
						result = this.SwitchAdvancedSplitting(newValue);
						break;
					case VideosSessionRecordingOption.FrameRate:
						result = this.SwitchFrameRate(newValue);
						break;
                    case VideosSessionRecordingOption.RecordVideoAsAudio:
                        result = this.SwitchRecordVideoAsAudio(newValue);
                        break;
					case VideosSessionRecordingOption.ExpertOptions:
						// Passing false for applyAfterStartup lets a user toggle trigger the
						// reset-to-defaults confirmation.
						result = this.SwitchExpertOptions(newValue, false);
						break;
					default:
						return false;
				}

				this.SaveAndLogSettings(result, saveChanges);
				return result;
			}

			return false;
		}

		/// <summary>
		/// Handles only HighSpeedRecording; other options return false before anything is saved.
		/// With save false the caller skips saving, but a successful change still refreshes the
		/// info box.
		/// </summary>
		public bool SwitchOptionValue(VideosSessionRecordingOption recordingOptions,  double newDoubleValue = 0, bool newBoolValue = false, bool save = true)
		{
			if (this.videoSession.CanChangeRecordingSettings)
			{
				bool result = false;
				bool saveChanges = !this.preselectOption && save;

				if (recordingOptions == VideosSessionRecordingOption.HighSpeedRecording)
                {
					result = this.SwitchHighSpeedRecordingValue(newDoubleValue);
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

		/// <summary>
		/// Saving needs three things: no preselect, a successful switch and saveChanges. The
		/// preselect check matters for SwitchSubtitleState, which passes saveChanges as true. Every
		/// successful switch refreshes the info box, even in preselect mode.
		/// </summary>
		private void SaveAndLogSettings(bool operationResult, bool saveChanges)
        {
			if (!this.preselectOption && operationResult && saveChanges)
			{
				VideoSiteHintSettings sourceSettings = this.settingsManager.ExtractSettings(this.sourceName);
				this.settingsManager.SaveRecordingSettings(
					sourceSettings,
					this.videoRecording,
					compatibleBrowsers.SelectedBrowser?.Id ?? string.Empty);
				this.settingsManager.LogSelectedCaptureSettings(this.videoSession.Type, this.sourceName);
			}

			if (operationResult)
            {
				this.infoBox.RefreshVideoInfoBox(
					this.videoRecording.IsForceFullHDEnabled,
					this.videoRecording.IsHighRecordingSpeedEnabled,
					this.videoRecording.IsRecordingSurroundSoundEnabled);
			}
		}

		/// <summary>
		/// The add-on prompt appears only outside preselect, when enabling, when the selected
		/// browser id is "Firefox" and when the add-on is not yet marked installed. Cancel aborts
		/// with false. Any other close action marks the add-on installed, so the prompt is not
		/// shown again, and then continues.
		/// </summary>
		private bool SwitchForceFullHD(bool newValue)
		{
			if (!this.preselectOption
				&& newValue
				&& compatibleBrowsers.SelectedBrowser.Id.Equals("Firefox")
				&& !this.settingsManager.SettingsStorage.FirefoxForceFullHDAddonInstalled)
			{
				InstallAddonDialog dialog = new InstallAddonDialog(
					compatibleBrowsers.SelectedBrowser.AddonNameForFullHD,
					compatibleBrowsers.SelectedBrowser.AddonUrlForFullHD)
				{
					Owner = this.parentWindow != null && this.parentWindow.IsLoaded
						? this.parentWindow
						: Application.Current.MainWindow
				};
				dialog.ShowDialog();

				if (dialog.ResultAction == InstallAddonDialog.InstallAddonDialogCloseAction.Cancel)
                {
					return false;
                }

				this.settingsManager.SettingsStorage.FirefoxForceFullHDAddonInstalled = true;
			}

			return this.videoRecording.SwitchForceFullHD(this.preselectOption, newValue);
		}

		private bool SwitchRecordSurroundSound(bool newValue)
        {
			return this.videoRecording.SwitchRecordSurroundSound(this.preselectOption, newValue);
		}

		/// <summary>
		/// saveChanges is passed as true here, but SaveAndLogSettings still skips saving in
		/// preselect mode.
		/// </summary>
		public bool SwitchSubtitleState(SubtitleModes subtitleMode, string subtitleLanguages)
		{
			if (this.videoSession.CanChangeRecordingSettings)
			{
				bool result = this.SwitchSubtitleStateInternally(subtitleMode, subtitleLanguages);
				this.SaveAndLogSettings(result, true);
				return result;
			}

			return false;
		}

		private bool SwitchSubtitleStateInternally(SubtitleModes subtitleMode, string subtitleLanguages)
        {
			// Because && short-circuits, the subtitle switch never runs when the user declines the
			// coexistence warning.
			return this.CanSubtitlesAndHighSpeedRecordingСoexist(subtitleMode == SubtitleModes.Enabled, this.videoRecording.IsHighRecordingSpeedEnabled)
				&& this.videoRecording.SwitchRecordSubtitles(this.preselectOption, subtitleMode, subtitleLanguages);
		}

		private bool SwitchAdvancedSplitting(bool newValue)
        {
			return this.videoRecording.SwitchAdvancedSplitting(this.preselectOption, newValue);
		}

		private bool SwitchHighSpeedRecordingState(bool newValue)
        {
			// Mirrors the subtitle case: the new high-speed value is checked against the current
			// subtitle mode.
			return this.CanSubtitlesAndHighSpeedRecordingСoexist(this.videoRecording.SubtitleMode == SubtitleModes.Enabled, newValue)
				&& this.videoRecording.SwitchHighSpeedRecordingState(this.preselectOption, newValue);
		}

		/// <summary>
		/// True with no dialog in preselect mode, when subtitles and high speed are not both on, or
		/// when the selected browser needs no subtitle workaround. Otherwise the Yes/No answer
		/// decides.
		/// </summary>
		private bool CanSubtitlesAndHighSpeedRecordingСoexist(bool isRecordingSubtitlesEnabled, bool isHighRecordingSpeedEnabled)
        {
			return this.preselectOption
				|| !(isRecordingSubtitlesEnabled && isHighRecordingSpeedEnabled)
				|| !this.compatibleBrowsers.SelectedBrowser.IsSubtitleCaptureRequireWorkaround
				|| DialogHelper.ShowYesNoDialog(
					GUIUtils.GetStringResource("TabDashboard_SwitchSaveVideo_Text"),
					GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_SubtitlesAndHighSpeedSettingsCoexistence_Text"),
					null, null, parentWindow: this.parentWindow);
		}

		private bool SwitchHighSpeedRecordingValue(double newValue)
        {
			return this.videoRecording.SwitchHighSpeedRecordingValue(this.preselectOption, newValue);
		}

		/// <summary>
		/// The dialog can lead to a profile change. Afterwards support is checked again, so closing
		/// the dialog any way while the profile still lacks GPU support returns false.
		/// </summary>
		private bool SwitchGPUEncoding(bool newValue)
		{
			if (!this.preselectOption
				&& newValue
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
					ChangeEncodingProfile.SelectVideoProfile(false, this.parentWindow);
                }

				if (!EncodingProfilesDataModel.Instance.Video.SelectedProfile.IsGpuEncodingSupported)
                {
					return false;
                }
			}

			// Outside preselection, hardware acceleration is switched first. The recording flag
			// follows only if that switch succeeded.
			bool result = this.preselectOption || EncodingHardwareAcceleration.SwitchGPUHardwareAcceleration(newValue);

			if (result)
			{
				result = this.videoRecording.SwitchGPUEncoding(this.preselectOption, newValue);
			}

			return result;
		}

		private bool SwitchFrameRate(bool newValue)
        {
			return this.videoRecording.SwitchFrameRate(newValue);
		}

        private bool SwitchRecordVideoAsAudio(bool newValue)
        {
            return this.videoRecording.SwitchRecordVideoAsAudio(this.preselectOption, newValue);
        }

		/// <summary>
		/// A reset prompt appears only for a user toggle that turns expert mode off while some
		/// option differs from its default. Declining sets the flag back to true and returns false.
		/// Confirming applies the defaults before clearing the flag. With applyAfterStartup the
		/// flag is set directly and the method returns true.
		/// </summary>
		private bool SwitchExpertOptions(bool newValue, bool applyAfterStartup)
		{
			if (!applyAfterStartup && this.NeedToSetDefaultOptions(newValue))
			{
				if (TaskDialog.ShowMessage(
					GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_ExpertOptions_WarningMessage_Text", "This will reset to default values. Are you sure?"),
					owner: this.parentWindow) != TaskDialogSimpleResult.Yes)
				{
					this.videoRecording.IsExpertOptionsEnabled = true;
					return false;
				}

				this.SetDefaultRecordingOptionsForNotExperts();
			}

            this.videoRecording.IsExpertOptionsEnabled = newValue;
			return true;
		}

		/// <summary>
		/// True only when turning expert mode off while some option differs from its default. That
		/// covers GPU encoding not matching the profile's support, advanced splitting off,
		/// video-as-audio on (each only where the recording can use it), and FPS autodetection
		/// turned off. Example: CanUseAdvancedSplitting true with splitting disabled gives true.
		/// </summary>
		private bool NeedToSetDefaultOptions(bool newValue)
		{
			if (!newValue)
			{
				bool isGpuEncodingSupported = EncodingProfilesDataModel.Instance.Video.SelectedProfile.IsGpuEncodingSupported;

				if (     (this.videoRecording.CanUseGPUEncoding && this.videoRecording.IsUsingGPUEncodingEnabled != isGpuEncodingSupported)
					|| (this.videoRecording.CanUseAdvancedSplitting && !this.videoRecording.IsAdvancedSplittingEnabled)
                    || (this.videoRecording.CanRecordVideoAsAudio && this.videoRecording.IsRecordingVideoAsAudioEnabled)
					|| ManagedConfig.CaptureConfig.Instance.VideoHookingAutodetectFPS == false)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Sets each value that NeedToSetDefaultOptions checks back to its default. GPU encoding is
		/// switched to exactly the profile's support value, so the GPU-profile dialog in
		/// SwitchGPUEncoding cannot appear here. The private switches are called directly, so
		/// nothing is saved per step.
		/// </summary>
		private void SetDefaultRecordingOptionsForNotExperts()
		{
			this.SwitchGPUEncoding(EncodingProfilesDataModel.Instance.Video.SelectedProfile.IsGpuEncodingSupported);
			this.SwitchAdvancedSplitting(true);
			this.SwitchFrameRate(true);
            this.SwitchRecordVideoAsAudio(false);
		}

		/// <summary>
		/// Settings are fixed first and then replayed. Subtitles are applied before high speed, so
		/// the high-speed coexistence check sees the subtitle mode just restored. Expert options
		/// come last with applyAfterStartup true, so no reset prompt appears. Outside preselect the
		/// replay can still show the add-on, GPU-profile or coexistence dialogs. Settings are saved
		/// once at the end, and the info box is refreshed even when the session cannot change
		/// settings.
		/// </summary>
		public void ApplySavedRecordingSettings()
        {
			if (this.videoSession.CanChangeRecordingSettings)
			{
				VideoSiteHintSettings sourceSettings = this.settingsManager.ExtractSettings(this.sourceName);
				this.settingsManager.FixSavedSettings(sourceSettings, this.videoRecording);
				this.SwitchForceFullHD(sourceSettings.IsRunningWithForcedFullHDEnabled);
				this.SwitchRecordSurroundSound(sourceSettings.IsRecordingSurroundSoundEnabled);
				this.SwitchSubtitleStateInternally(
					sourceSettings.SubtitleMode,
					sourceSettings.SubtitleLanguage);
				this.SwitchHighSpeedRecordingState(sourceSettings.IsHighRecordingSpeedEnabled);
				this.SwitchHighSpeedRecordingValue(sourceSettings.AccurateSpeed);
				this.SwitchGPUEncoding(sourceSettings.IsUsingGPUEncodingEnabled);
				this.SwitchAdvancedSplitting(sourceSettings.IsAdvancedSplittingEnabled);
                this.SwitchRecordVideoAsAudio(sourceSettings.IsRecordingVideoAsAudioEnabled);
				this.SwitchExpertOptions(sourceSettings.IsExpertOptionsEnabled, true);
				if (!this.preselectOption)
                {
					this.settingsManager.SaveRecordingSettings(
						sourceSettings,
						this.videoRecording,
						compatibleBrowsers.SelectedBrowser?.Id ?? string.Empty);
					this.settingsManager.LogSelectedCaptureSettings(this.videoSession.Type, this.sourceName);
				}
			}

			this.infoBox.RefreshVideoInfoBox(
				this.videoRecording.IsForceFullHDEnabled,
				this.videoRecording.IsHighRecordingSpeedEnabled,
				this.videoRecording.IsRecordingSurroundSoundEnabled);
		}
	}
}
