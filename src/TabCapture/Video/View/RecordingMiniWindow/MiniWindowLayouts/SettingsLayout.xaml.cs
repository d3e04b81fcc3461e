/*
 * Code-behind for the mini window's recording-settings layout; it turns clicks on toggles and
 * subtitle controls into calls on SaveVideosSessionMiniWindowViewModel. Generic setting toggles
 * carry a Tag string, which is mapped to a VideosSessionRecordingOption and sent along with the
 * requested state. The subtitle switch, the radio buttons and the language picker go through
 * ChangeSubtitlesOption instead. The view model is taken from the first data context of that type.
 * The subtitle switch remembers the last active mode, so turning subtitles back on restores that
 * mode.
 */
using TormeraCapture;
using CytaRo.Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace CytaRo.TabCapture.Video.View.RecordingMiniWindow.MiniWindowLayouts
{
    /// <summary>
    /// Interaction logic for SettingsLayout.xaml
    /// </summary>
    public partial class SettingsLayout : UserControl
    {
        #region Locals
        ViewModel.RecordingMiniWindow.SaveVideosSessionMiniWindowViewModel baseViewModel;
        /// <summary>
        /// Starts as DownloadIntegrated, so re-enabling subtitles before they were ever disabled in
        /// this control uses that mode.
        /// </summary>
        Capture.VideoRecordingBase.SubtitleModes previousSubtitleMode = Capture.VideoRecordingBase.SubtitleModes.DownloadIntegrated;
        #endregion

        #region Constructor
        
        public SettingsLayout()
        {
            this.InitializeComponent();
            this.DataContextChanged += Control_DataContextChanged;
        }
        #endregion

        #region Logic
        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext != null)
            {
                Init(this.DataContext as ViewModel.RecordingMiniWindow.SaveVideosSessionMiniWindowViewModel);
            }

        }

        private void Init(ViewModel.RecordingMiniWindow.SaveVideosSessionMiniWindowViewModel baseViewModel)
        {
            if (baseViewModel != null)
            {
                this.DataContextChanged -= Control_DataContextChanged;
                this.baseViewModel = baseViewModel;
            }
        }


        /// <summary>
        /// Marking the preview event handled keeps the ToggleButton from toggling itself, so its
        /// checked state is left for the view model side to change.
        /// </summary>
        private void captureSettingToggleButton_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            SwitchSetting(sender as ToggleButton);
            e.Handled = true;
        }

        private void SwitchSetting(ToggleButton tb)
        {
            // Clicks are ignored when there is no view model, the button is disabled, or its Tag
            // is missing or empty.
            if (baseViewModel != null && tb != null && tb.IsEnabled && tb.Tag != null && !string.IsNullOrEmpty(tb.Tag.ToString()))
            {
                // The requested value is the opposite of the current checked state, because the
                // click itself is cancelled.
                bool isChecked = (!tb.IsChecked).Value;

                Model.VideosSessionRecordingOption opt = FromTagToRecordingOptionEnum(tb.Tag.ToString());

                baseViewModel.ChangeRecordingOption(opt, isChecked);
            }
        }

        /// <summary>
        /// Tags must match these strings exactly; any other text maps to Unknown, which is still
        /// passed on to ChangeRecordingOption.
        /// </summary>
        private Model.VideosSessionRecordingOption FromTagToRecordingOptionEnum(string tag)
        {
            switch (tag)
            {
                case "RecordSurroundSound": return Model.VideosSessionRecordingOption.RecordSurroundSound;
                case "RecordSubtitles": return Model.VideosSessionRecordingOption.RecordSubtitles;
                case "GPUEncoding": return Model.VideosSessionRecordingOption.GPUEncoding;
                case "FrameRate": return Model.VideosSessionRecordingOption.FrameRate;
                case "ForceFullHD": return Model.VideosSessionRecordingOption.ForceFullHD;
                case "RecordVideoAsAudio": return Model.VideosSessionRecordingOption.RecordVideoAsAudio;
                case "HighSpeedRecording": return Model.VideosSessionRecordingOption.HighSpeedRecording;
                case "AdvancedSplitting": return Model.VideosSessionRecordingOption.AdvancedSplitting;
                default: return Model.VideosSessionRecordingOption.Unknown;
            }
        }

        private void RecordSubtitlesSwitch_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // IsChecked true gives false (turn off) and false gives true (turn on); a null
            // IsChecked falls back to true, so it is treated as a request to turn subtitles on.
            bool recordSubtitlesValue = !(sender as ToggleButton).IsChecked ?? true;

            if (recordSubtitlesValue)
            {
                baseViewModel.ChangeSubtitlesOption(previousSubtitleMode, baseViewModel.VideoRecording.SubtitleLanguage);
            }
            else
            {
                // The current mode is saved before switching to DontRecord, so the next enable
                // restores it instead of the default.
                previousSubtitleMode = baseViewModel.VideoRecording.SubtitleMode;
                baseViewModel.ChangeSubtitlesOption(Capture.VideoRecordingBase.SubtitleModes.DontRecord, baseViewModel.VideoRecording.SubtitleLanguage);
            }

            // Stops the switch from toggling itself; its shown state depends on the view model
            // update.
            e.Handled = true;
        }

        /// <summary>
        /// Selects integrated download and keeps the current subtitle language; the event is not
        /// marked handled, so the radio button's own selection goes ahead.
        /// </summary>
        private void FindSubtitlesRadioButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            baseViewModel.ChangeSubtitlesOption(Capture.VideoRecordingBase.SubtitleModes.DownloadIntegrated, baseViewModel.VideoRecording.SubtitleLanguage);
        }

        /// <summary>
        /// Selects external download and keeps the current language, again leaving the radio
        /// button's own handling in place.
        /// </summary>
        private void RecordSubtitlesRadioButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            baseViewModel.ChangeSubtitlesOption(Capture.VideoRecordingBase.SubtitleModes.DownloadExternal, baseViewModel.VideoRecording.SubtitleLanguage);
        }

        private void LanguagesSwitchUserControl_SelectedLanguagesChanged(object sender, EventArgs e)
        {
            // Keeps the current subtitle mode and replaces only the language with the control's
            // selected languages text.
            baseViewModel.ChangeSubtitlesOption(baseViewModel.VideoRecording.SubtitleMode, (sender as LanguagesSwitchUserControl).SelectedLanguagesText);

        }
        #endregion
    }
}
