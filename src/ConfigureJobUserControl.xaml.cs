/*
 * Drives the job configuration panel from the ConfigJobVm found in DataContext. When loaded it
 * labels the execute and queue buttons from the number of selected parameters and files, and gives
 * the queue button the large action style in queue windows. It then shows either the upgrade
 * button or the normal button panel, depending on whether the features the selected jobs need are
 * allowed; the upgrade click asks the features validator again and re-checks. Each finishing
 * button closes the enclosing JobFrame, and execute-now first flags direct execution on the view
 * model.
 */
using TormeraComponents.Utils;
using TaskDialogInterop;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using TormeraComponents;
using TormeraComponents.TaskDialogs;
using ImproveFiles;
using ManagedInterfaces;
using BelsaTra.Utils;

namespace CytaRo
{
    using TaskDialog = TormeraComponents.TaskDialogs.TaskDialog;

    public partial class ConfigureJobUserControl : UserControl
    {
        public ConfigureJobUserControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Null when DataContext is not a ConfigJobVm; the overwrite checkbox handlers check for
        /// that before using it.
        /// </summary>
        public ConfigJobVm Vm => DataContext as ConfigJobVm;


        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var vm = Vm;

            // Exactly one selected parameter shows that job's name, for example "one job of type
            // X" gives X's job name; two or more get the generic improve label.
            executeNowButton.Content = vm.SelectedParams.Count == 1
                                           ? ImprovementsHelperGUI.GetJobName(vm.SelectedParams.First().Type, vm.JobParents)
                                           : GUIUtils.GetStringResource("ImprovementUC_Commands_Improve");

            // For example a FileCount of 3 fills the multi-file format string with 3, while 1 or 0
            // uses the single-file label.
            queueButton.Content = vm.FileCount > 1
                                      ? string.Format(GUIUtils.GetStringResource("ImprovementUC_ChooseImprovementWindow_QueueMulti_StringFormat"), vm.FileCount)
                                      : GUIUtils.GetStringResource("ImprovementUC_ChooseImprovementWindow_QueueSingle_Label");

            if (vm.Type == ConfigJobVm.WindowType.Queue)
            {
                queueButton.Style = GUIUtils.GetResource("Style_Button_Large_Action") as Style;
            }

            // Chooses the button set that matches the current license state before the user sees
            // the panel.
            updateLicenseDependingButtonsVisibility();
        }

        private void OverwriteCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (Vm == null)
                return;

            // If Overwrite is already true no confirmation is needed, so the check stays as it is.
            if (Vm.Overwrite)
                return;

            // The user must confirm the overwrite warning; only Yes sets Overwrite, and any other
            // answer leaves it false.
            var result = TaskDialog.Show(new TaskDialogOptions
            {
                MainIcon = TaskDialogIcon.Warning,
                MainInstruction = GUIUtils.GetStringResource("ImprovementUC_ChooseImprovementWindow_OverwritePrompt_MainInstruction"),
                Content = GUIUtils.GetStringResource("ImprovementUC_ChooseImprovementWindow_OverwritePrompt_Description"),
                CommonButtons = TaskDialogCommonButtons.YesNo
            }).Result;

            if (result == TaskDialogSimpleResult.Yes)
            {
                Vm.Overwrite = true;
            }

            // After 50 ms WPF re-evaluates IsChecked from its sources, so the box can fall back to
            // a value held elsewhere, such as a binding, after the user declines.
            DelayHelper.Delay(50, () => (sender as DependencyObject)?.InvalidateProperty(ToggleButton.IsCheckedProperty));
        }

        private void OverwriteCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (Vm != null)
                Vm.Overwrite = false;
        }
        
        private void executeNowButton_Click(object sender, RoutedEventArgs e)
        {
            // Set before Finish so the flag is already in place when the frame finishes.
            Vm.ClosedWithDirectExecutionRequested = true;
            Finish();
        }
        
        private void queueButton_Click(object sender, RoutedEventArgs e)
        {
            Finish();
        }
        
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            Finish();
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            Finish(false);
        }

        private void Finish(bool success = true)
        {
            // Walks up to the nearest JobFrame and passes the success flag; with no JobFrame
            // ancestor nothing happens. Cancel passes false, the other buttons true.
            GUIUtils.FindAncestor<JobFrame>(this)?.Finish(success);
        }

        private void upgradeToImproveButton_Click(object sender, RoutedEventArgs e)
        {
            var jobs = Vm.SelectedParams;
            var featuresValidator = TormeraKernelBase.FeaturesValidator;

            // Ultra is checked first, so a selection holding both Ultra and Standard jobs asks
            // only about Ultra. Here the second argument is true, while the visibility check
            // passes false.
            if (jobs.Any(p => p.Type.IsUltraFeature()))
            {
                featuresValidator.isFeatureAllowed(EnumTormeraFeatures.Ultra, true);
            }
            else if (jobs.Any(p => p.Type.IsStandardFeature()))
            {
                featuresValidator.isFeatureAllowed(EnumTormeraFeatures.Standard, true);
            }

            // Re-checks afterwards so the normal buttons come back if the feature is now allowed.
            updateLicenseDependingButtonsVisibility();
        }

        private void updateLicenseDependingButtonsVisibility()
        {
            var jobs = Vm.SelectedParams;
            var featuresValidator = TormeraKernelBase.FeaturesValidator;

            // For example one Standard job with Standard not allowed shows the upgrade button and
            // collapses the normal panel; a selection with neither Ultra nor Standard jobs always
            // gets the normal panel.
            if ((jobs.Any(p => p.Type.IsUltraFeature()) && !featuresValidator.isFeatureAllowed(EnumTormeraFeatures.Ultra, false)) ||
                (jobs.Any(p => p.Type.IsStandardFeature()) && !featuresValidator.isFeatureAllowed(EnumTormeraFeatures.Standard, false)))
            {
                upgradeToImproveButton.Visibility = Visibility.Visible;
                normalButtonsPanel.Visibility = Visibility.Collapsed;
            }
            else
            {
                upgradeToImproveButton.Visibility = Visibility.Collapsed;
                normalButtonsPanel.Visibility = Visibility.Visible;
            }
        }
    }
}
