/*
 * Popup for subtitle options typed as RecordingSubtitleOption. It also takes language choices from
 * a LanguagesSwitchUserControl.
 */
using System.Windows;
using System.Windows.Controls;
using TormeraCapture.Video.Model.VideoRecording;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording
{
    public partial class VideoRecordingSubtitlesPopup: RecordingOptionPopup
    {
        public VideoRecordingSubtitlesPopup()
        {
            InitializeComponent();
        }

        protected override void OptionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SelectionChanged<RecordingSubtitleOption>(sender, e);
        }

        /// <summary>
        /// Copies the switch's SelectedLanguagesText into the bound option's LanguageValue. It then
        /// reports the option through IncludedOptionSelected, which forwards it only when
        /// DataContext is a RecordingOptionViewer of RecordingSubtitleOption. A null option value
        /// is skipped. Unlike a list pick, this path leaves the popup open.
        /// </summary>
        private void LanguagesSwitchUserControl_SelectedLanguagesChanged(object sender, System.EventArgs e)
        {
            if (sender is CytaRo.Common.LanguagesSwitchUserControl switchControl)
            {
                if (switchControl.DataContext is TormeraCapture.Shared.AudioVideoRecording.Model.RecordingOption<RecordingSubtitleOption> recordingOption)
                {
                    var option = recordingOption.Value;

                    if (option != null)
                    {
                        option.LanguageValue = switchControl.SelectedLanguagesText;

                        this.IncludedOptionSelected(recordingOption);
                    }
                }
            }
        }
    }
}
