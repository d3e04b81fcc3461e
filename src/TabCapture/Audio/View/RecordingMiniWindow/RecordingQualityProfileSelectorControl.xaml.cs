/*
 * Lets the user pick a recording quality profile for the current audio session with a slider whose
 * integer positions line up with equal-width title and description columns. Setup runs as a chain
 * of one-shot handlers. A matching DataContext triggers Init, which swaps the DataContext for a
 * QualityProfilesViewModel. The first usable SizeChanged then builds the columns and subscribes to
 * encoding profile changes, and Loaded sets the slider range and starting position from saved
 * settings. Each accepted slider position is written to the sound recording and the session info,
 * while a refused one moves the slider back to the last accepted index.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BelsaTra.Utils;
using TormeraComponents;
using Capture;
using System.Windows.Input;
using ManagedInterfaces;

namespace CytaRo.TabCapture.Audio.View.RecordingMiniWindow;

public partial class RecordingQualityProfileSelectorControl : UserControl {
	private SoundRecordingWithTaggingAudioSession audioSession;

	private SiteHintPlayerApp player;

	private TormeraCapture.Audio.ViewModel.RecordingSession.AudioSiteHintSettings settings;

	private QualityProfilesViewModel qualityProfilesViewModel;

	/// <summary>
	/// Width of one profile's column: the selector width divided by the profile count, set in
	/// SetSizes.
	/// </summary>
	private double blockWidth;

	private double sliderWidth;

	/// <summary>
	/// Array index of the last accepted profile, or -1 before InitSliderPosition runs. While it is
	/// -1, a refused switch leaves the slider where it was moved.
	/// </summary>
	private int selectedSliderIndex = -1;

	public RecordingQualityProfileSelectorControl() {
		InitializeComponent();
		DataContextChanged += Control_DataContextChanged;
	}

	private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
		// The handler is removed before Init runs because Init replaces DataContext, which would
		// otherwise raise this event again.
		if (DataContext != null && DataContext is CytaRo.TabCapture.Audio.ViewModel.RecordingMiniWindow.RecordingWithTaggingMiniWindowViewModel recordingWithTaggingViewModel) {
			DataContextChanged -= Control_DataContextChanged;
			if (Init(recordingWithTaggingViewModel)) {
				// Layout handlers are wired only when Init finds quality profiles. Otherwise
				// mainGrid keeps its XAML visibility and the control goes no further.
				mainGrid.Visibility = Visibility.Visible;
				Loaded += Control_Loaded;
				SizeChanged += Control_SizeChanged;
			}
		}
	}

	private void Control_Loaded(object sender, RoutedEventArgs e) {
		// Unloaded is wired only once the view model exists and the control is loaded.
		if (IsLoaded && qualityProfilesViewModel != null) {
			Loaded -= Control_Loaded;
			Unloaded += Control_Unloaded;
			InitSliderPosition();
		}
	}

	/// <summary>
	/// Removes the subscription to the shared EncodingProfilesDataModel.Instance event that
	/// Control_SizeChanged added.
	/// </summary>
	private void Control_Unloaded(object sender, RoutedEventArgs e) {
		EncodingProfilesDataModel.Instance.OnEncodingProfileSelectionChanged -= EncodingProfiles_OnEncodingProfileSelectionChanged;
		Unloaded -= Control_Unloaded;
	}

	private void Control_SizeChanged(object sender, SizeChangedEventArgs e) {
		// Keeps listening until a width change lets CreateUI find a positive selector width and a
		// non-empty profile list. Only then is it detached and the profile selection event
		// subscribed, so that event never rebuilds the columns before their sizes exist.
		if (qualityProfilesViewModel != null && e.WidthChanged) {
			if (e.NewSize.Width > 0.0 && CreateUI()) {
				SizeChanged -= Control_SizeChanged;
				EncodingProfilesDataModel.Instance.OnEncodingProfileSelectionChanged += EncodingProfiles_OnEncodingProfileSelectionChanged;
			}
		}
	}

	private void EncodingProfiles_OnEncodingProfileSelectionChanged(global::ConversionSettings.Profile selectedProfile) {
		// Only audio profile changes are handled. The labels are rebuilt because the descriptions
		// come from the equivalent encoding profiles, and the current selection is reapplied so
		// the session's redefined encoding profile name follows the change.
		if (selectedProfile.IsAudio) {
			qualityProfilesViewModel.UpdateCurrentEncodingModeSettings();
			AddTitlesAndDescriptions();
			SwitchProfile(qualityProfilesViewModel.GetProfile(selectedSliderIndex));
		}
	}

	/// <summary>
	/// Returns false and leaves every field null when the session has no quality profiles. The
	/// handlers that check qualityProfilesViewModel for null then do nothing.
	/// </summary>
	private bool Init(CytaRo.TabCapture.Audio.ViewModel.RecordingMiniWindow.RecordingWithTaggingMiniWindowViewModel recordingWithTaggingViewModel) {
		SoundRecordingWithTaggingAudioSession recordingWithTaggingAudioSession = recordingWithTaggingViewModel.RecordingWithTaggingAudioSession;
		if (recordingWithTaggingAudioSession.CurrentSessionInfo.HasQualityProfiles) {
			audioSession = recordingWithTaggingAudioSession;
			settings = recordingWithTaggingViewModel.SettingsManager.ExtractSettings(recordingWithTaggingAudioSession.CurrentSessionInfo.GroupName, false);
			player = audioSession.CurrentSessionInfo.PlayerApp;
			qualityProfilesViewModel = new QualityProfilesViewModel(audioSession.CurrentSessionInfo.QualityProfiles, true);
			base.DataContext = qualityProfilesViewModel;
			return true;
		}
		return false;
	}

	private bool CreateUI() {
		if (selectorControl.ActualWidth <= 0.0 || qualityProfilesViewModel.QualityProfiles == null || qualityProfilesViewModel.QualityProfiles.Count <= 0) {
			return false;
		}
		SetSizes();
		AddTitlesAndDescriptions();
		return true;
	}

	private void SetSizes() {
		double actualWidth = selectorControl.ActualWidth;
		double count = qualityProfilesViewModel.QualityProfiles.Count;
		// Example: a 300-wide selector with 3 profiles gives blockWidth 100 and a slider 300 - 100
		// + 10 = 210 wide, one column narrower than the panels plus 10.
		blockWidth = actualWidth / count;
		sliderWidth = actualWidth - blockWidth + 10.0;
		titlePanel.Width = actualWidth;
		descriptionPanel.Width = actualWidth;
		profileSelectorSlider.Width = sliderWidth;
	}

	private void SetSliderParameters() {
		// Setting Maximum to Count - 1 makes each integer slider value a profile array index.
		profileSelectorSlider.Maximum = qualityProfilesViewModel.QualityProfiles.Count - 1;
	}

	/// <summary>
	/// Rebuilds both panels from scratch, with one title and one description per profile in list
	/// order, so column i sits above slider value i. Each block is 1 narrower than blockWidth, so
	/// all Count blocks fit in the panel width.
	/// </summary>
	private void AddTitlesAndDescriptions() {
		Style titleStyle = GUIUtils.GetResource("TormeraTextBlockFont_Regular_Title", null) as Style;
		Style descriptionStyle = GUIUtils.GetResource("TormeraTextBlockFont_Regular_Description", null) as Style;
		titlePanel.Children.Clear();
		descriptionPanel.Children.Clear();
		foreach (RecordingQualityProfile qualityProfile in qualityProfilesViewModel.QualityProfiles) {
			global::ConversionSettings.Profile equivalentEncodingProfile = AbstractProfileGenerator.GetEquivalentEncodingProfile(qualityProfile, addIfAbsent: true);
			titlePanel.Children.Add(new TextBlock {
				Style = titleStyle,
				Width = blockWidth - 1.0,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center,
				TextAlignment = TextAlignment.Center,
				Text = qualityProfilesViewModel.GetRecordingQualityProfileTitle(qualityProfile)
			});
			descriptionPanel.Children.Add(new TextBlock {
				Style = descriptionStyle,
				Width = blockWidth - 1.0,
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center,
				TextAlignment = TextAlignment.Center,
				Text = qualityProfilesViewModel.GetRecordingQualityProfileDescription(equivalentEncodingProfile)
			});
		}
	}

	private void ProfileSelectorSlider_PreviewMouseUp(object sender, MouseButtonEventArgs e) {
		int truncatedIndex = (int)profileSelectorSlider.Value;
		// Rounds the released value to the nearest index: 1.4 gives 1 and 1.5 gives 2. Without the
		// NEO_PROFILES feature, index 0 is used instead.
		int roundedIndex = ((profileSelectorSlider.Value - (double)truncatedIndex < 0.5) ? truncatedIndex : (truncatedIndex + 1));
		if (!TormeraComponents.TormeraKernelBase.FeaturesValidator.isFeatureAllowed(EnumTormeraFeatures.NEO_PROFILES, true, Window.GetWindow(this))) {
			roundedIndex = 0;
		}
		SetSliderPosition(roundedIndex);
	}

	/// <summary>
	/// Called once from Control_Loaded. The saved QualityProfileId is mapped to a profile and then
	/// to its array index, or to 0 without NEO_PROFILES. selectedSliderIndex is set first, so a
	/// refused switch snaps back to this index. If even the starting profile is refused, the
	/// capture session is stopped.
	/// </summary>
	private void InitSliderPosition() {
		SetSliderParameters();
		string id = qualityProfilesViewModel.GetProfile(settings.QualityProfileId).Id;
		int profileIndex = qualityProfilesViewModel.GetProfileArrayIndex(id);
		if (!TormeraComponents.TormeraKernelBase.FeaturesValidator.isFeatureAllowed(EnumTormeraFeatures.NEO_PROFILES, false)) {
			profileIndex = 0;
		}
		selectedSliderIndex = profileIndex;
		if (!SetSliderPosition(profileIndex)) {
			audioSession?.stopCaptureSession();
		}
	}

	/// <summary>
	/// An out-of-range index returns false and changes nothing. Otherwise the slider moves first
	/// and the switch is checked afterwards, and a refusal restores the last accepted index.
	/// Example: with 1 accepted, dropping on 3 and then declining the restart leaves the slider on
	/// 1.
	/// </summary>
	private bool SetSliderPosition(int newArrayIndex) {
		if (newArrayIndex >= 0 && newArrayIndex <= qualityProfilesViewModel.QualityProfiles.Count - 1) {
			profileSelectorSlider.Value = newArrayIndex;
			RecordingQualityProfile recordingQualityProfile = qualityProfilesViewModel.GetProfile(newArrayIndex);
			if (CanSwitchRecordingQualityProfile(newArrayIndex, recordingQualityProfile)) {
				SwitchProfile(recordingQualityProfile);
				selectedSliderIndex = newArrayIndex;
				return true;
			}
			if (selectedSliderIndex != -1) {
				profileSelectorSlider.Value = selectedSliderIndex;
			}
			return false;
		}
		return false;
	}

	/// <summary>
	/// The switch has two gates. First, an encoding profile must exist for the quality profile, and
	/// a message is shown when it does not. Second, the player must be ready, which may show a
	/// modal dialog and restart the player.
	/// </summary>
	private bool CanSwitchRecordingQualityProfile(int newProfileArrayIndex, RecordingQualityProfile recordingQualityProfile) {
		if (AbstractProfileGenerator.GetEquivalentEncodingProfile(recordingQualityProfile, addIfAbsent: true) == null) {
			TormeraComponents.TaskDialogs.TaskDialog.ShowMessage(GUIUtils.GetStringResource("Capture_ProfileAbsent_Text"), null);
			return false;
		}
		return IsPlayerReady(selectedSliderIndex, newProfileArrayIndex, recordingQualityProfile);
	}

	private bool IsPlayerReady(int currentProfileIndex, int targetProfileIndex, RecordingQualityProfile targetRecordingQualityProfile) {
		// The dialog appears only when the player needs a restart between the two indexes and
		// either studio quality is off or the target rate exceeds the current studio rate.
		// Example: studio quality on at 48000 with a 44100 target skips the dialog, while a 96000
		// target shows it.
		bool isRestartNeeded = player.IsRestartNeededForRecordingQualityProfile(currentProfileIndex, targetProfileIndex);
		bool isStudioQualityRecordingEnabled = audioSession.SoundRecording.IsStudioQualityRecordingEnabled;
		bool isSampleRateHigher = (uint)targetRecordingQualityProfile.SampleRate > audioSession.SoundRecording.StudioQualitySampleRate;
		if (isRestartNeeded && (!isStudioQualityRecordingEnabled | isSampleRateHigher)) {
			RestartAudioPlayerDialog restartAudioPlayerDialog = new RestartAudioPlayerDialog(audioSession.CurrentSessionInfo.GroupName);
			Window window = Window.GetWindow(this);
			// Falls back to the application's main window when this control has no window or its
			// window isn't loaded.
			restartAudioPlayerDialog.Owner = ((window != null && window.IsLoaded) ? window : Application.Current.MainWindow);
			restartAudioPlayerDialog.ShowDialog();
			if (restartAudioPlayerDialog.ResultAction == RestartAudioPlayerDialog.RestartAudioPlayerDialogAction.Restart) {
				// The order matters: the player is closed, studio quality is set to the target
				// rate, and then the player is relaunched. Any dialog result other than Restart
				// refuses the switch.
				PlayerAction.ClosePlayerApp(player, false);
				SetStudioQuality(bEnabled: true, (uint)targetRecordingQualityProfile.SampleRate);
				PlayerAction.LaunchPlayerApp(player, false);
			} else {
				return false;
			}
		}
		return true;
	}

	private void SwitchProfile(RecordingQualityProfile recordingQualityProfile) {
		global::ConversionSettings.Profile equivalentEncodingProfile = AbstractProfileGenerator.GetEquivalentEncodingProfile(recordingQualityProfile, addIfAbsent: true);
		// With no equivalent encoding profile, the session gets an empty name.
		string redefinedAudioProfileName = ((equivalentEncodingProfile != null) ? equivalentEncodingProfile.Name : string.Empty);
		SetRedefinedAudioRecordingParameters(recordingQualityProfile, redefinedAudioProfileName);
	}

	private void SetRedefinedAudioRecordingParameters(RecordingQualityProfile recordingQualityProfile, string redefinedAudioProfileName) {
		// Nothing is written when CurrentSessionInfo is null.
		if (audioSession.CurrentSessionInfo != null) {
			audioSession.SoundRecording.RecordingQualityProfileId = recordingQualityProfile.Id;
			audioSession.SoundRecording.RecordingQualityProfileTitle = recordingQualityProfile.Title;
			audioSession.CurrentSessionInfo.RedefinedAudioEncodingProfileName = redefinedAudioProfileName;
		}
	}

	private void SetStudioQuality(bool bEnabled, uint uiSampleRate) {
		// Only an active sound recording is changed, and disabling keeps the previous
		// StudioQualitySampleRate. If the recording is inactive, IsPlayerReady still restarts the
		// player without changing the rate.
		if (audioSession.SoundRecording.IsActive) {
			audioSession.SoundRecording.IsStudioQualityRecordingEnabled = bEnabled;
			if (bEnabled) {
				audioSession.SoundRecording.StudioQualitySampleRate = uiSampleRate;
			}
		}
	}
}
