/*
 * Edits the automatic audio recording settings in a modal dialog, working on a view model copy so
 * the stored configuration changes only on OK. Execute reads the capture audio config, fills
 * CaptureAudioSettingsViewModel, shows the dialog owned by the main window and copies four values
 * back when ShowDialog returns true. AutoRecordSoundcardCapture_Visible only controls display and
 * is never written back.
 */
using System.Windows;
using System.Windows.Controls;
using ManagedInterfaces;
using BelsaTra.RSControls;

namespace CytaRo
{
    public partial class CaptureAudioSettingsDialog : WPFWindow
    {
        public static void Execute(bool isSoundCaptureAllowed)
        {
            var captureAudioConfig = RSConfigWrapper.Instance.getCaptureAudioConfig();
            var viewModel = new CaptureAudioSettingsViewModel
            {
                AutoRecordMp3Links = captureAudioConfig.AutoRecordMp3Links,
                AutoRecordSoundcardCapture = captureAudioConfig.AutoRecordSoundcardCapture,
                AutoRecordSoundcardCapture_Visible = isSoundCaptureAllowed,
                SoundcardCaptureAdvertisementMaxDuration = captureAudioConfig.SoundcardCaptureAdvertisementMaxDuration,
                AvoidAutoRecordSoundcardCaptureAdvertisements = captureAudioConfig.AvoidAutoRecordSoundcardCaptureAdvertisements,
            };

            var dialog = new CaptureAudioSettingsDialog
            {
                Owner = System.Windows.Application.Current.MainWindow,
                DataContext = viewModel
            };

            // Cancelling or closing the window any other way leaves the config unchanged.
            if (dialog.ShowDialog() == true)
            {
                captureAudioConfig.AutoRecordMp3Links = viewModel.AutoRecordMp3Links;
                captureAudioConfig.AutoRecordSoundcardCapture = viewModel.AutoRecordSoundcardCapture;
                captureAudioConfig.SoundcardCaptureAdvertisementMaxDuration = viewModel.SoundcardCaptureAdvertisementMaxDuration;
                captureAudioConfig.AvoidAutoRecordSoundcardCaptureAdvertisements = viewModel.AvoidAutoRecordSoundcardCaptureAdvertisements;
            }
        }

        public CaptureAudioSettingsDialog()
        {
            InitializeComponent();
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a modal window closes it and makes ShowDialog return true.
            this.DialogResult = true;
        }
    }

    public class CaptureAudioSettingsViewModel
    {
        public CaptureAudioSettingsViewModel()
        {
            // These defaults apply only when the model is created without an initializer; Execute
            // overwrites every property.
            this.AutoRecordSoundcardCapture = true;
            this.AutoRecordSoundcardCapture_Visible = true;
            this.SoundcardCaptureAdvertisementMaxDuration = 35;
            this.AvoidAutoRecordSoundcardCaptureAdvertisements = true;
        }

        public bool AutoRecordMp3Links {get; set;}

        public bool AutoRecordSoundcardCapture { get; set; }

        public bool AutoRecordSoundcardCapture_Visible { get; set; }

        public int SoundcardCaptureAdvertisementMaxDuration { get; set; }

        public bool AvoidAutoRecordSoundcardCaptureAdvertisements { get; set; }
    }
}
