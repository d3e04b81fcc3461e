/*
 * Opens a modal dialog that edits an audio encoding profile. The profile becomes the dialog's
 * DataContext, and the radio-button and check-box handlers write the chosen bit-rate mode, channel
 * mode, VBR flag and WMA same-settings flag straight into it. OK closes the dialog only after the
 * profile name passes the audio-profile name check. EditProfile creates the window, picks its
 * owner and turns the dialog result into a plain bool.
 */
using System.Windows.Controls;
using EncodingProfiles;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using TormeraComponents;
using TormeraComponents.TaskDialogs;

namespace CytaRo.EncodingProfiles
{
    /// <summary>
    /// Interaction logic for EditAudioProfileWindow.xaml
    /// </summary>
    public partial class EditAudioProfileWindow: WPFDialog
    {
        public AudioEncodingProfileInfoManaged Vm { get; }
        #region Constructors
        public EditAudioProfileWindow(AudioEncodingProfileInfoManaged audioProfile)
        {
            InitializeComponent();
            Vm = audioProfile;

            DataContext = Vm;
        }
        #endregion

        #region Static Functions

        public static bool EditProfile(AudioEncodingProfileInfoManaged audioProfile)
        {
            EditAudioProfileWindow editAVProfileWindow = new EditAudioProfileWindow(audioProfile);
            Window mainWindow = Application.Current.MainWindow;
            // The owner is ChangeEncodingProfile.LastInstance when that window exists and is
            // visible; otherwise it is the application's main window.
            editAVProfileWindow.Owner = ChangeEncodingProfile.LastInstance?.IsVisible == true ? ChangeEncodingProfile.LastInstance : mainWindow ?? mainWindow;

            // ShowDialog returns a nullable bool, so a cancelled dialog (false) and a null result
            // both give false.
            return editAVProfileWindow.ShowDialog() == true;
        }

        #endregion

        #region Events Handling
        private void Attribute_ModeSelection_Changed(object sender, RoutedEventArgs e)
        {
            RadioButton selectedModeButton = sender as RadioButton;
            if (selectedModeButton != null)
            {
                BitRateType type;
                // The mode value is carried in the button's DataContext, so a button bound to
                // anything other than a BitRateType is ignored.
                if (selectedModeButton.DataContext is BitRateType)
                {
                    type = (BitRateType)selectedModeButton.DataContext;
                    // Only the button that has just become checked writes its mode, so an
                    // unchecked button in the same group cannot overwrite the selection.
                    if (selectedModeButton.IsChecked == true)
                    {
                        Vm.AudioBitRateType = type;
                    }
                }
            }
        }

        private void Channels_ModeSelection_Changed(object sender, RoutedEventArgs e)
        {
            RadioButton selectedModeButton = sender as RadioButton;
            if (selectedModeButton != null)
            {
                AudioChannelsType type;
                if (selectedModeButton.DataContext is AudioChannelsType)
                {
                    type = (AudioChannelsType)selectedModeButton.DataContext;
                    if (selectedModeButton.IsChecked == true)
                    {
                        Vm.AudioChannelsType = type;
                    }
                }
            }
        }

        private void Attribute_VBRSelection_Changed(object sender, RoutedEventArgs e)
        {
            CheckBox vbrCheckBox = sender as CheckBox;
            // Changes from a check box that is not visible leave IsVBR untouched.
            if (vbrCheckBox != null && vbrCheckBox.IsVisible)
            {
                Vm.IsVBR = vbrCheckBox.IsChecked == true;
            }
        }
        private void Attribute_WMASameSettingsSelection_Changed(object sender, RoutedEventArgs e)
        {
            CheckBox vbrCheckBox = sender as CheckBox;
            // Skipped when the profile has no WMA settings.
            if (vbrCheckBox != null && vbrCheckBox.IsVisible && Vm.WMAInfo is not null)
            {
                Vm.WMAInfo.UseSameSettings = vbrCheckBox.IsChecked == true;
            }
        }
        #endregion

        protected override void OnOk()
        {

            // Passing true checks for a name clash among audio profiles only; if validation fails,
            // the dialog stays open.
            if (EncodingProfileHelpers.ValidateData(Vm.ProfileName, true))
                base.OnOk();
        }
    }
}
