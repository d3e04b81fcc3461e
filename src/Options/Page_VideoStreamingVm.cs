/*
 * View model for the video capture and streaming options: recording framerate, output and download
 * resolution, simultaneous recordings, ad detection, auto-tagging and subtitle languages. The
 * constructor wires commands, a filtered view of all neutral cultures and a listener on
 * encoding-profile changes. OnLoadSettings must run before binding, since it wraps each stored
 * value in a ResettableValue whose handler writes changes back to a config singleton or
 * OptionsBridge. Preferred subtitle languages live both as a CultureInfo collection and as
 * comma-separated text, kept in step with the help of the modifyingLanguages flag. Two error flags
 * pair the capture session's reported performance issue with the chosen profile or resolution.
 */
using System.Collections.Generic;
using ManagedConfig;
using ManagedInterfaces;
using System.Windows.Input;
using TormeraComponents;
using TormeraComponents.Utils;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Windows.Data;
using BelsaTra.Utils;
using EncodingProfiles;
using CytaRo.EncodingProfiles;
using System;
using CaptureConfig = ManagedConfig.CaptureConfig;
using System.Linq;

namespace CytaRo.Options
{
	public class Page_VideoStreamingVm : PageBaseVm
	{
		bool isOutputFormatError;
		public bool ShowCaptureVideoSpecificControls { get; private set; }


		public Page_VideoStreamingVm(bool showCaptureVideoSpecificControls)
		{
			CustomizeConverterCommand = new RelayCommand(OnCustomizeConverter);
			CustomizeAdsCommand = new RelayCommand(OnCustomizeAds);
			SetIsRecordingFramerateAutoCommand = new RelayCommand<bool>(OnSetIsRecordingFramerateAutoCommand);

			// Recomputes the output format error whenever the encoding profile data model reports
			// a selection change.
			EncodingProfilesDataModel.Instance.OnEncodingProfileSelectionChanged += (_) => UpdateOutputFormatError();

			// Items are filtered through PassLanguageFilter against languageFilter; the view is
			// refreshed when the filter text changes and after the preferred languages are
			// reloaded.
			var allLanguagesView = new ListCollectionView(LanguageHelper.AllNeutralCultures);
			allLanguagesView.Filter = o => PassLanguageFilter(o as CultureInfo);
			this.AllLanguagesView = allLanguagesView;
			RemoveSubtitleLanguageCommand = CmfCommandFactory.CreateArrayCommand<CultureInfo>(RemoveLanguage);

			ShowCaptureVideoSpecificControls = showCaptureVideoSpecificControls;
		}

		public bool IsOutputFormatError { get => isOutputFormatError; set => SetAndNotify(ref (isOutputFormatError), value); }

		bool isResolutionError;
		public bool IsResolutionError { get => isResolutionError; set => SetAndNotify(ref (isResolutionError), value); }

		List<string> outputResolutions;
		public List<string> OutputResolutions { get => outputResolutions; set => SetAndNotify(ref outputResolutions, value); }

		ResettableValue<string> selectedOutputResolution;
		public ResettableValue<string> SelectedOutputResolution { get => selectedOutputResolution; set => SetAndNotify(ref selectedOutputResolution, value); }
		/// <summary>
		/// Localized label that stands for resolution 0. GetOutputResolutionFromString turns it
		/// into 0, and OnLoadSettings turns a stored 0 back into this label.
		/// </summary>
		string noLimitSelectedResolution = GUIUtils.GetStringResource("optionsWindow_VideoStreaming_noLimit");

		List<CaptureConfig.PreferredVideoResolution> preferredDownloadResolutions;
		public List<CaptureConfig.PreferredVideoResolution> PreferredDownloadResolutions { get => preferredDownloadResolutions; set => SetAndNotify(ref preferredDownloadResolutions, value); }

		ResettableValue<CaptureConfig.PreferredVideoResolution> selectedPreferredDownloadResolution;
		public ResettableValue<CaptureConfig.PreferredVideoResolution> SelectedPreferredDownloadResolution { get => selectedPreferredDownloadResolution; set => SetAndNotify(ref selectedPreferredDownloadResolution, value); }

		ResettableValue<int> nrOfSimultaneousRecordings;
		public ResettableValue<int> NrOfSimultaneousRecordings { get => nrOfSimultaneousRecordings; set => SetAndNotify(ref nrOfSimultaneousRecordings, value); }

		ResettableValue<bool> isRecordingFramerateModeAuto;
		public ResettableValue<bool> IsRecordingFramerateModeAuto { get => isRecordingFramerateModeAuto; set => SetAndNotify(ref isRecordingFramerateModeAuto, value); }

		List<double> recordingFramerates;
		public List<double> RecordingFramerates { get => recordingFramerates; set => SetAndNotify(ref recordingFramerates, value); }

		ResettableValue<double> selectedRecordingFramerate;
		public ResettableValue<double> SelectedRecordingFramerate { get => selectedRecordingFramerate; set => SetAndNotify(ref selectedRecordingFramerate, value); }

		ResettableValue<bool> isAdDetectionDisabled;
		public ResettableValue<bool> IsAdDetectionDisabled { get => isAdDetectionDisabled; set => SetAndNotify(ref isAdDetectionDisabled, value); }

		ResettableValue<int> minimumAdDetectionValue;
		public ResettableValue<int> MinimumAdDetectionValue { get => minimumAdDetectionValue; set => SetAndNotify(ref minimumAdDetectionValue, value); }

		ResettableValue<bool> isAutoTaggingEnabled;
		public ResettableValue<bool> IsAutoTaggingEnabled { get => isAutoTaggingEnabled; set => SetAndNotify(ref isAutoTaggingEnabled, value); }

		public ObservableCollection<CultureInfo> PreferredLanguages { get; } = new ObservableCollection<CultureInfo>();
		ResettableValue<string> preferredLanguagesText;
		public ResettableValue<string> PreferredLanguagesText { get => preferredLanguagesText; set => SetAndNotify(ref preferredLanguagesText, value); }

		public ListCollectionView AllLanguagesView { get; }

		string languageFilter;
		public string LanguageFilter
		{
			get => languageFilter;
			set
			{
				// Refreshes only when SetAndNotify reports a change, so setting the same text does
				// not re-filter the list.
				if (SetAndNotify(ref languageFilter, value))
					AllLanguagesView.Refresh();
			}
		}

		public ICommand RemoveSubtitleLanguageCommand { get; }

		/// <summary>
		/// Null items are rejected before LanguageHelper.PassFilter is applied with the current
		/// filter text.
		/// </summary>
		private bool PassLanguageFilter(CultureInfo culture) { if (culture == null) return false; return LanguageHelper.PassFilter(culture, languageFilter); }

		/// <summary>
		/// While this is true, OnPreferredLanguagesTextChanged saves the text but skips
		/// ReloadLanguages, so the collection just edited is not rebuilt from LanguageHelper.
		/// </summary>
		bool modifyingLanguages;
		/// <summary>
		/// Null or already listed cultures are ignored. The text is regenerated from the
		/// three-letter codes, for example adding German to English gives "eng, deu".
		/// </summary>
		public void AddLanguage(CultureInfo cultureInfo)
		{
			if (cultureInfo != null && !PreferredLanguages.Contains(cultureInfo))
			{
				modifyingLanguages = true;
				PreferredLanguages.Add(cultureInfo);
				// Writes through the field, so OnLoadSettings must already have created
				// preferredLanguagesText.
				preferredLanguagesText.Value = string.Join(", ", PreferredLanguages.Select(c => c.ThreeLetterISOLanguageName));
				modifyingLanguages = false;
			}
		}

		/// <summary>
		/// Mirror of AddLanguage: a culture not in the list is ignored; otherwise it is removed and
		/// the text is regenerated under the same flag.
		/// </summary>
		public void RemoveLanguage(CultureInfo cultureInfo)
		{
			if (cultureInfo != null && PreferredLanguages.Contains(cultureInfo))
			{
				modifyingLanguages = true;
				PreferredLanguages.Remove(cultureInfo);
				preferredLanguagesText.Value = string.Join(", ", PreferredLanguages.Select(c => c.ThreeLetterISOLanguageName));
				modifyingLanguages = false;
			}
		}

		ResettableValue<bool> storeSubtitlesAsSrtFile;
		public ResettableValue<bool> StoreSubtitlesAsSrtFile { get => storeSubtitlesAsSrtFile; set => SetAndNotify(ref storeSubtitlesAsSrtFile, value); }

		ResettableValue<bool> embedSubtitles;
		public ResettableValue<bool> EmbedSubtitles { get => embedSubtitles; set => SetAndNotify(ref embedSubtitles, value); }

		public ICommand CustomizeConverterCommand { get; }

		private void OnCustomizeConverter()
		{
			// The dialog saves the chosen profile to the config when it is closed with OK.
			ChangeEncodingProfile.SelectVideoProfile(allowOriginalFormat: true);
		}

		public ICommand CustomizeAdsCommand { get; }

		private void OnCustomizeAds()
		{
			CaptureVideoSettingsDialog.Execute();
		}

		public ICommand SetIsRecordingFramerateAutoCommand { get; }
		/// <summary>
		/// Only updates the wrapped value; persisting the mode is left to
		/// OnRecordingFramerateModeChanged.
		/// </summary>
		private void OnSetIsRecordingFramerateAutoCommand(bool obj)
		{
			IsRecordingFramerateModeAuto.Value = obj;
		}

		public override void OnLoadSettings()
		{
			RecordingFramerates = new List<double> { 23.98, 24, 25, 29.97, 50, 60 };

			IsRecordingFramerateModeAuto = new ResettableValue<bool>(OptionsBridge.GetVideoFPSAutodetection(), true, OnRecordingFramerateModeChanged);
			// The stored fps is snapped onto RecordingFramerates by SelectFramerate, so the
			// selection always matches a list entry; the second value is 25.
			SelectedRecordingFramerate = new ResettableValue<double>(SelectFramerate(RecordingFramerates, OptionsBridge.GetVideoFps()), 25, OnSelectedRecordingFramerateChanged);

			NrOfSimultaneousRecordings = new ResettableValue<int>(PostProcessingConfig.Instance.MaxSimultaneousEncodings_Video, 2, OnNrOfSimultaneousRecordingsChanged);

			OutputResolutions = new List<string> { noLimitSelectedResolution, "480p", "576p", "720p", "1080p" };
			var optionsValue = OptionsBridge.GetVideoResolution();
			// Builds the label the list uses: 720 becomes "720p" and 0 becomes the no-limit label.
			// A stored value such as 900 gives "900p", which is not among OutputResolutions.
			var optionsResolution = optionsValue == 0 ? noLimitSelectedResolution : $"{optionsValue}p";
			// The second value is the first list entry, the no-limit label.
			SelectedOutputResolution = new ResettableValue<string>(optionsResolution, OutputResolutions.FirstOrDefault(), OnSelectedOutputResolutionChanged);

			// Choices come from the values of DownloadQuality.DefaultPreferredResolutionValues,
			// with High1080p as the second value.
			PreferredDownloadResolutions = new List<ManagedConfig.CaptureConfig.PreferredVideoResolution>(DownloadQuality.DefaultPreferredResolutionValues.Values);
			SelectedPreferredDownloadResolution = new ResettableValue<ManagedConfig.CaptureConfig.PreferredVideoResolution>(CaptureConfig.Instance.PreferredDownloadResolution, CaptureConfig.PreferredVideoResolution.High1080p, OnSelectedPrefferedDownloadResolutionChanged);

			IsAdDetectionDisabled = new ResettableValue<bool>(MetaWebConfig.Instance.AvoidAutoRecordVideoCaptureAdvertisements, true, OnIsAdDetectionDisabledChanged);
			MinimumAdDetectionValue = new ResettableValue<int>(MetaWebConfig.Instance.VideoCaptureAdvertisementMaxDuration, 35, OnMinimumAdDetectionValueChanged);

			IsAutoTaggingEnabled = new ResettableValue<bool>(FinalizeConfig.Instance.AutoTagMovies, true, OnIsAutoTaggingEnabledChanged);
			IsShowWebAddressEnabled = new ResettableValue<bool>(CaptureConfig.Instance.ShowWebAddressForVideoWebView2, false, OnIsShowWebAddressEnabledChanged);

			// ReloadLanguages must follow this line, because it builds the collection that
			// AddLanguage and RemoveLanguage later edit alongside this text.
			PreferredLanguagesText = new ResettableValue<string>(CaptureConfig.Instance.PreferredSubtitleLanguages, "", OnPreferredLanguagesTextChanged);
			ReloadLanguages();

			StoreSubtitlesAsSrtFile = new ResettableValue<bool>(CaptureConfig.Instance.StoreSubtitlesAsSrtFile, true, (value) => CaptureConfig.Instance.StoreSubtitlesAsSrtFile = value);
			EmbedSubtitles = new ResettableValue<bool>(CaptureConfig.Instance.EmbedSubtitles, true, (value) => CaptureConfig.Instance.EmbedSubtitles = value);

			// Runs last because UpdateResolutionError reads selectedOutputResolution.Value, which
			// is only set above.
			UpdateOutputFormatError();
			UpdateResolutionError();
		}

		/// <summary>
		/// The collection is cleared and refilled from LanguageHelper.PreferredLanguages, then the
		/// all-languages view is refreshed.
		/// </summary>
		private void ReloadLanguages()
		{
			PreferredLanguages.Clear();
			LanguageHelper.PreferredLanguages.ForEach(PreferredLanguages.Add);
			AllLanguagesView.Refresh();
		}

		private void OnMinimumAdDetectionValueChanged(int obj)
		{
			ManagedConfig.MetaWebConfig.Instance.VideoCaptureAdvertisementMaxDuration = obj;
		}

		private void OnIsAdDetectionDisabledChanged(bool obj)
		{
			ManagedConfig.MetaWebConfig.Instance.AvoidAutoRecordVideoCaptureAdvertisements = obj;
		}

		private void OnNrOfSimultaneousRecordingsChanged(int obj)
		{
			PostProcessingConfig.Instance.MaxSimultaneousEncodings_Video = obj;
		}

		private void OnSelectedOutputResolutionChanged(string obj)
		{
			// The label is converted back to a number before saving, and the resolution error is
			// re-evaluated for the new choice.
			OptionsBridge.SetVideoResolution(this.GetOutputResolutionFromString(obj));
			UpdateResolutionError();
		}

		private void OnSelectedPrefferedDownloadResolutionChanged(ManagedConfig.CaptureConfig.PreferredVideoResolution obj)
		{
			ManagedConfig.CaptureConfig.Instance.PreferredDownloadResolution = obj;
		}

		private void OnRecordingFramerateModeChanged(bool obj)
		{
			OptionsBridge.SetVideoFPSAutodetection(obj);
		}

		private void OnSelectedRecordingFramerateChanged(double obj)
		{
			OptionsBridge.SetVideoFps(obj);
		}

		private void OnIsAutoTaggingEnabledChanged(bool obj)
		{
			ManagedConfig.FinalizeConfig.Instance.AutoTagMovies = obj;
		}

		private void OnIsShowWebAddressEnabledChanged(bool obj)
		{
			// The flag is written both to the capture config and to the live capture video
			// settings instance.
			ManagedConfig.CaptureConfig.Instance.ShowWebAddressForVideoWebView2 = obj;
			TormeraCapture.Video.CaptureVideoSettings.Instance.ShowWebAddressForWebView2 = obj;
		}

		/// <summary>
		/// Always saves the text. Outside AddLanguage and RemoveLanguage, it also rebuilds the
		/// collection so the list follows text changed from elsewhere.
		/// </summary>
		private void OnPreferredLanguagesTextChanged(string text)
		{
			ManagedConfig.CaptureConfig.Instance.PreferredSubtitleLanguages = text;
			if (!modifyingLanguages) ReloadLanguages();
		}

		/// <summary>
		/// An exact match wins first, then any entry within 0.02, otherwise 25. For example, 23.976
		/// is 0.004 from 23.98 and gives 23.98, while 30 is 0.03 from 29.97 and gives 25.
		/// </summary>
		private double SelectFramerate(IEnumerable<double> fList, double fr1)
		{
			foreach (var frRef in fList)
				if (frRef == fr1)
					return frRef;

			foreach (var frRef in fList)
				if (Math.Abs(frRef - fr1) <= 0.02)
					return frRef;
			return 25;
		}

		/// <summary>
		/// The no-limit label gives 0; otherwise the digits before the first "p" are parsed, so
		/// "1080p" gives IndexOf 4, then "1080", then 1080.
		/// </summary>
		private int GetOutputResolutionFromString(string input)
		{
			int returnInt = 0;
			if (input != noLimitSelectedResolution)
				returnInt = Int32.Parse(input.Substring(0, input.IndexOf("p")));
			return returnInt;
		}

		private void UpdateOutputFormatError()
		{
			// True only when the capture session reports a performance issue and the selected
			// video profile's name differs from the one recommended for video capture.
			IsOutputFormatError = TormeraComponents.MainWndStatus.Instance.CaptureSession_PerformanceIssue
				&& EncodingProfilesDataModel.Instance.Video.SelectedProfile.Name != ManagedConfig.EncodingProfilesConfig.Instance.ProfileRecomendedForVideoCapture;
		}

		private void UpdateResolutionError()
		{
			// Resolution recorded by the capture session when video failed; the chosen resolution
			// is compared against it.
			var resolutionNeededForSmoothVideoCapture = TormeraComponents.MainWndStatus.Instance.CaptureSession_ResolutionWhenVideoFailed;
			var optionResolution = this.GetOutputResolutionFromString(selectedOutputResolution.Value);

			// Example: if the recorded resolution is 720 and a performance issue is reported,
			// choosing 720p, 1080p or no limit sets the error, while 576p clears it.
			IsResolutionError = TormeraComponents.MainWndStatus.Instance.CaptureSession_PerformanceIssue
				&& (optionResolution == 0
					|| optionResolution >= resolutionNeededForSmoothVideoCapture);
		}
	}
}
