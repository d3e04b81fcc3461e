/*
 * Asks the user, through a warning task dialog owned by the main window, whether to keep recording
 * to video files despite a RAM warning, and reports the choice. The static entry point skips the
 * dialog when the config's don't-show flag is set; otherwise it shows the dialog, stores the
 * verification checkbox in the config and logs the choice and the flag as an incident.
 */
using ManagedInterfaces;
using BelsaTra.Utils;
using System.Collections.Generic;
using System.Windows;

namespace CytaRo
{
    //
    // Dialog that tells the user that more RAM is need to be more reliable in
    // recording to video movie files.
    //
    public class AverageRamForVideoRecordingDialog
    {        
        public enum Result
        {
            Cancel,
            Continue
        }
        
        /// <summary>
        /// Receives the don't-show flag when the user ticks the verification checkbox.
        /// </summary>
        private ICaptureVideoConfig Config = null;

        public AverageRamForVideoRecordingDialog(ICaptureVideoConfig config)
        {
            Config = config;
        }

        public Result Show()
        {
            TaskDialogInterop.TaskDialogOptions options = TaskDialogInterop.TaskDialogOptions.Default;

            options.Owner = Application.Current.MainWindow;
            options.Title = Application.Current.MainWindow.Title;            
            options.MainIcon = TaskDialogInterop.VistaTaskDialogIcon.Warning;
            options.MainInstruction = GUIUtils.GetStringResource("AverageRamForVideoRecordingDialog_MainInstruction");
            options.Content = GUIUtils.GetStringResource("AverageRamForVideoRecordingDialog_Content");                        
            options.VerificationText = GUIUtils.GetStringResource("IDS_DontShowAgain_Text");
            // Button order matters: Continue is custom button 0 and Cancel is 1, which Show maps
            // back below.
            options.CustomButtons = new string[] { GUIUtils.GetStringResource("IDS_Continue"), GUIUtils.GetStringResource("IDS_Cancel") };

            var result = TaskDialogInterop.TaskDialog.Show(options);                       
            // Comparing with true means an unset value leaves the config untouched; the flag is
            // only ever set here, never cleared.
            if (result.VerificationChecked == true)
                Config.DontShowAverageRamForVideoRecordingDialog = true;                       

            // Only button 0 means Continue; Cancel or any other outcome, such as dismissing the
            // dialog, yields Cancel.
            return (result.CustomButtonResult == 0) ? Result.Continue : Result.Cancel;
        }

        //
        // This function can only be called by a user thread. Because ICaptureVideoConfig functions
        // are user thread call only.
        //        
        public static bool ShowAverageRamForVideoRecordingDialog(ICaptureVideoConfig config)
        {
            // A suppressed dialog counts as permission to continue and logs nothing.
            if (config.DontShowAverageRamForVideoRecordingDialog == true)
                return true;

            AverageRamForVideoRecordingDialog dialog = new AverageRamForVideoRecordingDialog(config);

            // Sets up dialog and displays it.            
            AverageRamForVideoRecordingDialog.Result result = dialog.Show();

            bool allowContinue = (result == AverageRamForVideoRecordingDialog.Result.Continue);

            // Built after Show, so DontShowAgain records the value including any checkbox change
            // just made.
            Dictionary<string, string> dict = new Dictionary<string, string>()
            {
                { "Continue", allowContinue.ToString() },
                { "DontShowAgain", config.DontShowAverageRamForVideoRecordingDialog.ToString() }
            };

            TormeraComponents.UserDataEvents.SaveVideo_Incident(TormeraComponents.UserDataEvents.SaveVideoIncidentType.InfoAverageRamForVideoRecordingDialogShown, -1, null, dict);

            return allowContinue;
        }
    }
}
