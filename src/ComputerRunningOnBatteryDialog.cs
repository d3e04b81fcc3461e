using System.Windows;
using BelsaTra.Utils;
using TaskDialogInterop;

namespace CytaRo
{
    /// <summary>
    /// Dialog shown when the computer is running on battery.
    /// </summary>
    public class ComputerRunningOnBatteryDialog
    {
        /// <summary>
        /// Public constructor for ComputerRunningOnBatteryDialog.
        /// </summary>
        public ComputerRunningOnBatteryDialog()
        {
        }

        /// <summary>
        /// Indicates the action choosen in the ComputerRunningOnBatteryDialog dialog box.
        /// </summary>
        public enum Result
        {
            /// <summary>
            /// These values do not match the custom button indexes, where Continue is 0. Do not
            /// cast between them.
            /// </summary>
            Cancel = 0,	/*!< Indicates clicking on Cancel button.   */
            Continue = 1 /*!< Indicates clicking on Continue button.  */
        }

        /// <summary>
        /// Shows ComputerRunningOnBatteryDialog as a popup method.
        /// </summary>

        public Result Show()
        {
            TaskDialogOptions DialogOptions = TaskDialogOptions.Default;
            DialogOptions.Owner = Application.Current.MainWindow;
            DialogOptions.Title = Application.Current.MainWindow.Title;
            DialogOptions.MainIcon = VistaTaskDialogIcon.Warning;
            DialogOptions.MainInstruction = GUIUtils.GetStringResource("ComputerRunningOnBatteryDialog_MainInstruction");
            DialogOptions.Content = GUIUtils.GetStringResource("ComputerRunningOnBatteryDialog_Content");
            // Button order fixes the result index: Continue is 0 and Cancel is 1. Reordering this
            // array changes what Show returns.
            DialogOptions.CustomButtons = new string[] { GUIUtils.GetStringResource("ComputerRunningOnBatteryDialog_Continue"), GUIUtils.GetStringResource("ComputerRunningOnBatteryDialog_Cancel") };
            TaskDialogResult res = TaskDialog.Show(DialogOptions);

            // Anything but index 0 counts as Cancel. That includes closing the dialog with no
            // custom button result.
            if (res.CustomButtonResult.HasValue && res.CustomButtonResult.Value == 0)
                return Result.Continue;
            else
                return Result.Cancel;
        }
        
        /// <summary>
        /// Shows ComputerRunningOnBatteryDialog as a popup and returns the result without explicitly specifying the ComputerRunningOnBatteryDialog object.
        /// </summary>

        public static bool ShowComputerRunningOnBatteryDialog()
        {
            ComputerRunningOnBatteryDialog dialog = new ComputerRunningOnBatteryDialog();
            ComputerRunningOnBatteryDialog.Result res = dialog.Show();
            // The result is true only when the user picked Continue.
            return res == Result.Continue;
        }
    }
}
