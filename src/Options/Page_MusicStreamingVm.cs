/*
 * Backs the music streaming options page. It mirrors settings held in several config singletons
 * (finalize, stream recorder, post-processing, plugin manager, capture) as ResettableValue
 * wrappers, and offers two commands that open customization dialogs. The constructor only wires
 * the commands. Every wrapper and both choice lists are built in OnLoadSettings, so those
 * properties stay null until it has run. Each wrapper is built from the current config value, a
 * fixed literal and a change handler, and that handler copies the new value straight back into the
 * matching config property.
 */
using SolneTor;
using ManagedConfig;
using ManagedInterfaces;
using System.Collections.Generic;

namespace CytaRo.Options
{
    public partial class Page_MusicStreamingVm : PageBaseVm
    {
        public Page_MusicStreamingVm()
        {
            CustomizeConverterCommand = new RelayCommand(OnCustomizeConverter);
            CustomizeSavingCommand = new RelayCommand(OnCustomizeSaving);
        }

        public ResettableValue<bool> IsAddId3TagsEnabled { get; private set; }
        public ResettableValue<bool> IsAddLyricsEnabled { get; private set; }
        public ResettableValue<bool> IsNormalizeEnabled { get; private set; }
        public ResettableValue<bool> IsTrimSilenceEnabled { get; private set; }
        public ResettableValue<bool> IsApplyFadingForMissingPartsEnabled { get; private set; }
        public ResettableValue<bool> IsApplyFadingForNoMissingPartsEnabled { get; private set; }
        public ResettableValue<bool> IsCustomFadingEnabled { get; private set; }
        public ResettableValue<double> NormalizeValue { get; private set; }
        /// <summary>
        /// These are the choices offered for the download limit. OnLoadSettings fills them from
        /// PPQDataModel, and SelectedMaxDownloadsNumber holds the picked entry.
        /// </summary>
        public List<int> MaxDownloadsNumbers { get; private set; }
        public ResettableValue<int> SelectedMaxDownloadsNumber { get; private set; }
        /// <summary>
        /// These are the fixed choices for download retries, filled in OnLoadSettings.
        /// SelectedRetryDownloadCount holds the picked entry.
        /// </summary>
        public List<int> RetryDownloadCount { get; private set; }
        public ResettableValue<int> SelectedRetryDownloadCount { get; private set; }
        public ResettableValue<bool> HideNewRecordings { get; private set; }

        private ResettableValue<int> nrOfSimultaneousRecordings;
        /// <summary>
        /// Unlike the auto-properties above, replacing this wrapper raises a change notification
        /// through SetAndNotify. Bindings therefore see the instance that OnLoadSettings assigns.
        /// </summary>
        public ResettableValue<int> NrOfSimultaneousRecordings
        {
            get => nrOfSimultaneousRecordings;
            set => SetAndNotify(ref nrOfSimultaneousRecordings, value);
        }

        public System.Windows.Input.ICommand CustomizeConverterCommand { get; }
        private void OnCustomizeConverter()
        {
            // Opens the audio encoding profile dialog for both music capture source types, normal
            // capture and merged titles.
            EncodingProfiles.AudioEncodingProfileDialog.ShowAndChangeProfile(
                new List<SourceType>() {
                    SourceType.CaptureMusic_Normal,
                    SourceType.CaptureMusic_MergeTitles
                });
        }

        public System.Windows.Input.ICommand CustomizeSavingCommand { get; }
        private void OnCustomizeSaving()
        {
            CaptureAudioSettingsDialog.Execute(true);
        }

        public override void OnLoadSettings()
        {
            IsAddId3TagsEnabled = new ResettableValue<bool>(
                FinalizeConfig.Instance.InternetTagsInsertion, true, OnIsAddId3TagsEnabledChanged);
            IsAddLyricsEnabled = new ResettableValue<bool>(
                FinalizeConfig.Instance.AddLyrics, false, OnIsAddLyricsEnabledChanged);
            IsNormalizeEnabled = new ResettableValue<bool>(
                FinalizeConfig.Instance.Normalize, true, OnIsNormalizeEnabledChanged);
            NormalizeValue = new ResettableValue<double>(
                FinalizeConfig.Instance.NormalizeDb, 94, OnNormalizeValueChanged);
            IsTrimSilenceEnabled = new ResettableValue<bool>(
                StreamRecorderConfig.Instance.TrimSilence, true, OnIsTrimSilenceEnabledChanged);
            IsApplyFadingForMissingPartsEnabled = new ResettableValue<bool>(
                PostProcessingConfig.Instance.FadeBadCuts, true, OnIsApplyFadingForMissingPartsEnabledChanged);
            IsApplyFadingForNoMissingPartsEnabled = new ResettableValue<bool>(
                PostProcessingConfig.Instance.FadePerfectCuts, false, OnIsApplyFadingForNoMissingPartsEnabledChanged);
            IsCustomFadingEnabled = new ResettableValue<bool>(
                PostProcessingConfig.Instance.FadeUserDefined, false, OnIsCustomFadingEnabledChanged);
            // The show-web-address toggle starts from the capture config. Its handler writes to
            // two places, not one.
            IsShowWebAddressEnabled = new ResettableValue<bool>(
                CaptureConfig.Instance.ShowWebAddressForAudioWebView2, false, OnIsShowWebAddressEnabledChanged);

            // The allowed download limits come from the data model and are not fixed here. The
            // selected limit is stored separately in PostProcessingConfig.MaxDownloadLimit.
            MaxDownloadsNumbers = TormeraComponents.PPQDataModel.getDownloadLimitAllowedValues();
            // Enumerable.Range(1, 5) has start 1 and count 5, so it yields 1, 2, 3, 4 and 5.
            RetryDownloadCount = new List<int>(System.Linq.Enumerable.Range(1, 5));
            HideNewRecordings = new ResettableValue<bool>(
                PluginManagerConfig.Instance.RecordingByPlugins_HideNewRecordings, false, OnHideNewRecordingsChanged);
            NrOfSimultaneousRecordings = new ResettableValue<int>(
                PostProcessingConfig.Instance.MaxSimultaneousEncodings_Audio, 2, OnNrOfSimultaneousRecordingsChanged);
            SelectedMaxDownloadsNumber = new ResettableValue<int>(
                PostProcessingConfig.Instance.MaxDownloadLimit, 10, OnSelectedMaxDownloadsNumberChanged);
            // The retry count is read through OptionsBridge instead of a config singleton.
            // OnSelectedRetryDownloadCountChanged writes it back through the same bridge.
            SelectedRetryDownloadCount = new ResettableValue<int>(
                OptionsBridge.GetRetryDownloadCount(), 1, OnSelectedRetryDownloadCountChanged);
        }

        /// <summary>
        /// Each handler below runs when its wrapper reports a change, and it stores the new value
        /// in exactly one config property. The exceptions are the retry count, which goes through
        /// OptionsBridge, and the web address flag.
        /// </summary>
        private void OnSelectedMaxDownloadsNumberChanged(int obj)
        {
            PostProcessingConfig.Instance.MaxDownloadLimit = obj;
        }

        private void OnSelectedRetryDownloadCountChanged(int obj)
        {
            OptionsBridge.SetRetryDownloadCount(obj);
        }

        private void OnNrOfSimultaneousRecordingsChanged(int obj)
        {
            PostProcessingConfig.Instance.MaxSimultaneousEncodings_Audio = obj;
        }

        private void OnNormalizeValueChanged(double obj)
        {
            FinalizeConfig.Instance.NormalizeDb = obj;
        }

        private void OnIsAddId3TagsEnabledChanged(bool obj)
        {
            FinalizeConfig.Instance.InternetTagsInsertion = obj;
        }

        private void OnIsAddLyricsEnabledChanged(bool obj)
        {
            FinalizeConfig.Instance.AddLyrics = obj;
        }

        private void OnIsNormalizeEnabledChanged(bool obj)
        {
            FinalizeConfig.Instance.Normalize = obj;
        }

        private void OnIsTrimSilenceEnabledChanged(bool obj)
        {
            StreamRecorderConfig.Instance.TrimSilence = obj;
        }

        private void OnIsApplyFadingForMissingPartsEnabledChanged(bool obj)
        {
            PostProcessingConfig.Instance.FadeBadCuts = obj;
        }

        private void OnIsApplyFadingForNoMissingPartsEnabledChanged(bool obj)
        {
            PostProcessingConfig.Instance.FadePerfectCuts = obj;
        }

        private void OnIsCustomFadingEnabledChanged(bool obj)
        {
            PostProcessingConfig.Instance.FadeUserDefined = obj;
        }

        private void OnHideNewRecordingsChanged(bool obj)
        {
            PluginManagerConfig.Instance.RecordingByPlugins_HideNewRecordings = obj;
        }

        private void OnIsShowWebAddressEnabledChanged(bool obj)
        {
            CaptureConfig.Instance.ShowWebAddressForAudioWebView2 = obj;
            // The flag is written to CaptureConfig and also to the CaptureAudioSettings singleton,
            // so both hold the same value after every change.
            TormeraCapture.Audio.CaptureAudioSettings.Instance.ShowWebAddressForWebView2 = obj;
        }
    }
}
