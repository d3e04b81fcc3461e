/*
 * Modal dialog for choosing a local player plugin's recording speed, backed by a
 * PluginSpeedSelectionDialogViewModel built from that plugin. The OK and Cancel overrides record
 * the outcome, and the Closed handler applies and saves the chosen speed only when the outcome is
 * Okay. A speed above 1 on a plugin that has speed limits triggers a warning, and cancelling the
 * warning falls back to normal speed before saving.
 */
using CytaRo.Plugins.Model;
using CytaRo.Plugins.ViewModel;
using CytaRo.TabCapture.Audio.View;
using Capture;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Plugins.View
{
    /// <summary>
    /// Interaction logic for PluginSpeedSelectionDialog.xaml
    /// </summary>
    public partial class PluginSpeedSelectionDialog : WPFDialog
    {
        public PluginSpeedSelectionDialogViewModel SpeedSelectionViewModel { get; private set; }

        /// <summary>
        /// Starts as Cancel, so the dialog counts as cancelled unless OnOk runs before it closes.
        /// </summary>
        public PluginSpeedSelectionDialogAction ResultAction { get; private set; } = PluginSpeedSelectionDialogAction.Cancel;

        public PluginSpeedSelectionDialog(ILocalPlayerPluginManaged plugin)
        {
            InitializeComponent();
            SpeedSelectionViewModel = new PluginSpeedSelectionDialogViewModel(plugin);

            GUIUtils.SetWindowOwner_MainWnd(this);
            DataContext = SpeedSelectionViewModel;
        }

        private void Control_Closed(object sender, EventArgs e)
        {
            if (this.ResultAction == PluginSpeedSelectionDialogAction.Okay)
            {
                SaveSelectedSpeedValue();
            }
        }

        private void SaveSelectedSpeedValue()
        {
            ILocalPlayerPluginManaged plugin = this.SpeedSelectionViewModel.SpeedSelectionModel.Plugin;
            if (plugin != null)
            {
                 var pluginsViewModel = PluginDialogsManager.Instance.PluginsViewModel;
                 RecordingSpeed recordingSpeed = SpeedSelectionViewModel.SpeedSelectionModel.SelectedRecordingSpeed;
                // For example, a chosen speed of 2 on a plugin found by name in the speed-limit
                // lookup shows the warning. Speed 1, or a plugin that is not found, skips it.
                if (recordingSpeed != null && recordingSpeed.Speed > 1 && pluginsViewModel.MultiPluginsViewModel.GetPluginWithSpeedLimitsByName(plugin.PluginName) != null)
                {
                    var highSpeedWarningDialog = new HighSpeedWarningDialog();
                    highSpeedWarningDialog.ShowWarningDialog(plugin, true);
                    if (highSpeedWarningDialog.ResultAction == HighSpeedWarningDialog.HighSpeedWarningDialogAction.Cancel)
                    {
                        SpeedSelectionViewModel.SelectNormalSpeed();
                    }
                }
                // Runs after any fallback to normal speed and before SavePluginConfig. The plugin
                // therefore already holds the final speed and recommended flag when its config is
                // saved and the multi-plugin view is updated.
                SpeedSelectionViewModel.SetNewPluginSettings();

                pluginsViewModel.BusinessLogicBridge.SavePluginConfig(SpeedSelectionViewModel.SpeedSelectionModel.Plugin.GetPluginId());
                pluginsViewModel.MultiPluginsViewModel.Update();
            }
        }

        /// <summary>
        /// The null check covers selection events raised during InitializeComponent, before the
        /// constructor assigns the view model.
        /// </summary>
        private void SpeedSelector_ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.SpeedSelectionViewModel?.Update();
        }

        private void SpeedSelector_RadioButton_Click(object sender, RoutedEventArgs e)
        {
            this.SpeedSelectionViewModel?.Update();
        }

        protected override void OnOk()
        {
            this.ResultAction = PluginSpeedSelectionDialogAction.Okay;
            base.OnOk();
        }

        protected override void OnCancel()
        {
            this.ResultAction = PluginSpeedSelectionDialogAction.Cancel;
            base.OnCancel();
        }
    }
}
