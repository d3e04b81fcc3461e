/*
 * Code-behind for the conversion parameters editor. It reaches its business logic and view model
 * by casting the base class members. Construction builds the UI and asks the preview logic to
 * refresh the improved items. After loading, it watches IsAudioMode so that the encoding profile
 * control receives the business-logic profile manager. The GPU check box calls enable and disable
 * on the business logic, and the tick is reset when enabling reports that the GPU is unavailable.
 */
using TormeraComponents;
using System;
using System.Windows;
using BelsaTra.RSControls;
using System.Windows.Controls;
using ImproveFiles;
using CytaRo.ParamsEditors.VideoImprover;
using BelsaTra.Utils;
using CytaRo.EncodingProfiles;
using MediaManager;
using ImproveFiles.Convert;
using ManagedInterfaces;

namespace CytaRo.ParamsEditors.Convert
{
    /// <summary>
    /// Interaction logic for ConvertParamsEditor.xaml
    /// </summary>
    public partial class ConvertParamsEditor : ParamsEditorBase {
        /// <summary>
        /// Both accessors cast with `as`, so they return null if the base holds some other type.
        /// </summary>
        ImproveFiles.Convert.ParamsEditorBs Bs => BusinessLogic as ImproveFiles.Convert.ParamsEditorBs;
        ImproveFiles.Convert.ParamsEditorVm Vm => base.Vm as ImproveFiles.Convert.ParamsEditorVm;

        public ConvertParamsEditor(ImprovementJob job)
            : base(job) {

            InitializeComponent();
            // refresh with current settings
            Bs.PreviewBs.UpdateImprovedItems();
        }

        void OnLoaded(object sender, RoutedEventArgs e) {
            // The subscription is made before the direct call so that later toggles are caught.
            // The direct call handles the value that is already set at load.
            Vm.IfPropertyChanged(OnIsAudioModeChanged, nameof(ImproveFiles.Convert.ParamsEditorVm.IsAudioMode));
            OnIsAudioModeChanged();
        }

        void OnIsAudioModeChanged() {
            if (Vm.IsAudioMode) {
                // The manager is assigned only while it is null. Leaving audio mode later does not
                // clear it.
                if (encodingProfileControl.ProfileManager == null)
                    encodingProfileControl.ProfileManager = Bs.ProfileManager;
            }
        }

        private void SwitchGPUEncoding_Checked(object sender, RoutedEventArgs e) {
            var available = Bs.EnableGpu();
            // A false result means the GPU could not be enabled, so the tick is undone.
            if (!available)
                UIDispatcher.BeginInvoke(() => {
                    // InvalidateProperty makes WPF re-evaluate IsChecked from its value sources,
                    // which drops the user's tick. The call is queued through BeginInvoke, so it
                    // runs after this Checked handler has returned.
                    gpuCheckBox.InvalidateProperty(CheckBox.IsCheckedProperty);
                });
        }

        private void SwitchGPUEncoding_Unchecked(object sender, RoutedEventArgs e) {
            Bs.DisableGpu();
        }
    }
}
