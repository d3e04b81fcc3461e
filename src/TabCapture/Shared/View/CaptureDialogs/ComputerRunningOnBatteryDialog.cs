/*
 * Asks the user, in a warning task dialog built from string resources, whether to go on while the
 * computer runs on battery, and maps the pressed button to a Continue or Cancel result. The static
 * helper wraps this and turns the choice into a bool.
 */
using TormeraComponents.TaskDialogs;
using JetBrains.Annotations;

namespace CytaRo.TabCapture.Shared.View.CaptureDialogs
{
    public class ComputerRunningOnBatteryDialog
    {
        public enum Result
        {
            Cancel,
            Continue
        }

        public ComputerRunningOnBatteryDialog()
        {
        }

        [MustUseReturnValue("This method returns the user's choice.")]
        public Result Show()
        {
            TaskDialogOptions options = TaskDialogOptions.Default;
            options.MainIcon = TaskDialogIcon.Warning;
            options.MainInstruction = BelsaTra.Utils.GUIUtils.GetStringResource("ComputerRunningOnBatteryDialog_MainInstruction");
            options.Content = BelsaTra.Utils.GUIUtils.GetStringResource("ComputerRunningOnBatteryDialog_Content");
            // Button order matters: the first entry (index 0) is Continue, and Show relies on that
            // index.
            options.CustomButtons = new[] { BelsaTra.Utils.GUIUtils.GetStringResource("ComputerRunningOnBatteryDialog_Continue"), BelsaTra.Utils.GUIUtils.GetStringResource("ComputerRunningOnBatteryDialog_Cancel") };

            var result = TaskDialog.Show(options);
            // Index 0 gives Continue and any other index gives Cancel; closing the dialog without
            // a button also counts as Cancel.
            if (result.CustomButtonResult.HasValue)
            {
                return result.CustomButtonResult == 0 ? Result.Continue : Result.Cancel;
            }
            else //No button selected
            {
                return Result.Cancel;
            }
        }

        /// <summary>
        /// Shows the Computer running on battery dialog with "don't forget" message.
        /// </summary>
        /// <returns>true - if the electric power plug in message box is removed, false - if have to stop capturing</returns>
        public static bool ShowComputerRunningOnBatteryDialog()
        {
            ComputerRunningOnBatteryDialog computerRunningOnBatteryDialog = new ComputerRunningOnBatteryDialog();
            // True only when the user picked Continue.
            return computerRunningOnBatteryDialog.Show() == Result.Continue;
        }
    }
}
