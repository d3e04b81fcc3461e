/*
 * Lets the user pick a recording speed in a modal dialog and applies the choice to an audio
 * recording controller. ShowRecordingSpeedSelectionDialog copies the option viewer's speeds and
 * current selection into a RecordingSpeedSelectionModel, which becomes the dialog's DataContext.
 * After the dialog closes it reads the model's SelectedRecordingSpeed, matches it to an option by
 * Speed, and calls OnOptionSelected only when the choice differs from the current one. The tagged
 * mini window instead binds the dialog to its own view model.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Capture;
using ManagedInterfaces;
using BelsaTra.RSControls;
using TormeraCapture.Shared.CaptureOperations;
using CytaRo.TabCapture.Audio.ViewModel.RecordingMiniWindow;

namespace CytaRo.TabCapture.Audio.View.RecordingMiniWindow
{
    public enum RecordingSpeedSelectionDialogAction
    {
        Okay,
        Cancel
    }

    /// <summary>
    /// Interaction logic for RecordingSpeedSelectionDialog.xaml
    /// </summary>
    public partial class RecordingSpeedSelectionDialog : WPFDialog
    {
        public RecordingSpeedSelectionDialog(RecordingSpeedSelectionModel recordingSpeedSelection,
            Window linkedMiniWindow)
        {
            this.InitializeComponent();

            // With no mini window to link to, the application's main window owns the dialog.
            this.Owner = linkedMiniWindow != null ? linkedMiniWindow : Application.Current.MainWindow;
            this.DataContext = recordingSpeedSelection;
        }

        /// <summary>
        /// The tagged recording mini window opens the dialog on its own view model (its session and
        /// switch options), owned by the mini window.
        /// </summary>
        public RecordingSpeedSelectionDialog(RecordingWithTaggingMiniWindowViewModel recordingWithTaggingViewModel,
            Window linkedMiniWindow)
            : this((RecordingSpeedSelectionModel)null, linkedMiniWindow)
        {
            // The chained constructor set DataContext to null; this replaces it with the tagged
            // view model.
            this.DataContext = recordingWithTaggingViewModel;
        }

        public static void ShowRecordingSpeedSelectionDialog(AudioRecordingController recordingController,
            Window owner = null)
        {
            AudioRecordingBaseOptionManager<TormeraRecordingSpeed> manager =
                recordingController.RecordingOptionsManager.RecordingSpeedOptionManager;

            var optionViewer = manager.RecordingOptionViewer;

            // The list holds each option's Value, so the dialog works on speeds and not on the
            // option objects themselves.
            List<TormeraRecordingSpeed> allSpeeds = optionViewer.RecordingOptions.Select(o => o.Value).ToList();
            TormeraRecordingSpeed selectedSpeed = optionViewer.SelectedRecordingOption.Value.Value;

            // The dialog edits this same object, so its SelectedRecordingSpeed is read back after
            // ShowDialog returns.
            var modelObject = new RecordingSpeedSelectionModel(allSpeeds, selectedSpeed);

            RecordingSpeedSelectionDialog recordingSpeedSelectionDialog =
                new RecordingSpeedSelectionDialog(modelObject, owner);

            recordingSpeedSelectionDialog.ShowDialog();
            // Only a true result applies a change; a null or false result leaves the current
            // selection as it was.
            if (recordingSpeedSelectionDialog.DialogResult.HasValue)
            {
                if (recordingSpeedSelectionDialog.DialogResult.Value)
                {
                    // Matching is by Speed, not by reference: if the picked speed has the same
                    // Speed as the second option, that option is chosen.
                    var option = optionViewer.RecordingOptions.FirstOrDefault(o =>
                        o.Value.Speed == modelObject.SelectedRecordingSpeed.Speed);

                    // A null option means no option has that Speed; an unchanged Speed skips
                    // OnOptionSelected.
                    if (option != null
                        && option.Value.Speed != optionViewer.SelectedRecordingOption.Value.Value.Speed)
                    {
                        optionViewer.OnOptionSelected(option);
                    }
                }
            }
        }

        /// <summary>
        /// Holds the speed list and the current pick for the dialog; each setter passes its
        /// property name as a string, so a renamed property needs its string changed too.
        /// </summary>
        public class RecordingSpeedSelectionModel : BindableObject
        {
            private List<TormeraRecordingSpeed> allRecordingSpeeds;
            private TormeraRecordingSpeed selectedRecordingSpeed;

            public List<TormeraRecordingSpeed> AllRecordingSpeeds
            {
                get { return this.allRecordingSpeeds; }
                set { this.SetAndNotify(ref this.allRecordingSpeeds, value, "AllRecordingSpeeds"); }
            }

            public TormeraRecordingSpeed SelectedRecordingSpeed
            {
                get { return this.selectedRecordingSpeed; }
                set { this.SetAndNotify(ref this.selectedRecordingSpeed, value, "SelectedRecordingSpeed"); }
            }

            public RecordingSpeedSelectionModel(List<TormeraRecordingSpeed> allRecordingSpeeds,
                TormeraRecordingSpeed selectedRecordingSpeed)
            {
                this.AllRecordingSpeeds = allRecordingSpeeds;
                this.SelectedRecordingSpeed = selectedRecordingSpeed;
            }
        }
    }
}
