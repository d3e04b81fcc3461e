/*
 * Options page for general settings. Its view model wires up commands that open a mixer
 * executable, a driver manager executable, the log folder, the home page, an about box and a
 * feedback prompt. It also holds the sound card choice and the extended logging switch.
 * OnLoadSettings reads the current values from OptionsBridge and wraps each one in a
 * ResettableValue with a default and a handler that writes a new value back through OptionsBridge.
 */
using TormeraComponents;
using TormeraComponents.Utils;
using ManagedConfig;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BelsaTra.Utils;

namespace CytaRo.Options
{
    public partial class Page_General : PageBase
    {
        public Page_General()
        {
            InitializeComponent();
        }
    }

    public class Page_GeneralVm : PageBaseVm
    {
        public Page_GeneralVm()
        {
            // The commands are built once here, so each one keeps the same handler for the life of
            // the view model. The feedback command captures Feedback.Instance at construction and
            // does not look it up again on each click.
            OpenMixerCommand = new ManagedInterfaces.RelayCommand(OnOpenMixer);
            AboutTormeraCommand = new ManagedInterfaces.RelayCommand(OnAboutTormera);
            VisitTormeraCommand = new ManagedInterfaces.RelayCommand(OnVisitTormera);
            OpenLogFolderCommand = new ManagedInterfaces.RelayCommand(OnOpenLogFolder);
            DriversManagerCommand = new ManagedInterfaces.RelayCommand(OnDriversManager);
            GiveFeedbackCommand = new ManagedInterfaces.RelayCommand(Feedback.Instance.TriggerUserTriggeredFeedback);
        }

        /// <summary>
        /// Starts as an empty list, so bindings read before OnLoadSettings find no items instead of
        /// null. SelectedSoundCard and IsExtendedLoggingEnabled stay null until OnLoadSettings
        /// runs.
        /// </summary>
        public List<string> SoundCards { get; private set; } = new List<string>();

        public ResettableValue<string> SelectedSoundCard { get; private set; }

        public ResettableValue<bool> IsExtendedLoggingEnabled { get; private set; }

        public ICommand OpenMixerCommand { get; }

        private void OnOpenMixer()
        {
            FilesUtils.openPath("sndvol.exe", false);
        }

        public ICommand AboutTormeraCommand { get; }

        private void OnAboutTormera()
        {
            AboutBox.showAbout();
        }

        public ICommand VisitTormeraCommand { get; }

        private void OnVisitTormera()
        {
            BrowsingHelper.openUrl(CommonConfig.Instance.TormeraHome, false);
        }

        public ICommand OpenLogFolderCommand { get; }

        private void OnOpenLogFolder()
        {
            FilesUtils.openPath(GlobalUtils.GetLogFolder(), false);
        }

        public ICommand DriversManagerCommand { get; }

        private void OnDriversManager()
        {
            FilesUtils.openPath("DriverManager.exe", false);
        }

        public ICommand GiveFeedbackCommand { get; }

        public override void OnLoadSettings()
        {
            SoundCards = OptionsBridge.GetSoundCardList();

            // The default sound card comes from the bridge, while extended logging below falls
            // back to a fixed true.
            SelectedSoundCard = new ResettableValue<string>(OptionsBridge.GetSelectedSoundCard(), OptionsBridge.GetDefaultSoundCard(), OnSelectedSoundCardChanged);

            IsExtendedLoggingEnabled = new ResettableValue<bool>(OptionsBridge.GetExtendedLoggingState(), true, OnIsExtendedLoggingEnabledChanged);
        }

        private void OnIsExtendedLoggingEnabledChanged(bool newValue)
        {
            OptionsBridge.SetExtendedLoggingState(newValue);
        }

        private void OnSelectedSoundCardChanged(string newValue)
        {
            OptionsBridge.SetSelectedSoundCard(newValue);
        }
    }
}
