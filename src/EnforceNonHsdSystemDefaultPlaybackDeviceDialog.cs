/*
 * Shows a modal task dialog, owned by the application's main window, about the system default
 * playback device. It offers two custom buttons and handles a hyperlink in its content, which
 * opens the Windows Sound control panel while the dialog stays up. Enforce reports true only when
 * the user picks the first button.
 */
using TormeraComponents;

using BelsaTra.Utils;

using System;
using System.Windows;

namespace CytaRo
{
    public class EnforceNonHsdSystemDefaultPlaybackDeviceDialog
    {
        public enum Result
        {
            /// <summary>
            /// Show never returns OpenSettings; opening settings happens through the hyperlink
            /// callback instead.
            /// </summary>
            OpenSettings = 0,
            Changed = 1,
            Ignore = 2
        }

        public EnforceNonHsdSystemDefaultPlaybackDeviceDialog()
        {
        }

        /// <summary>
        /// Every outcome other than Changed, including dismissing the dialog without a button,
        /// yields false.
        /// </summary>
        static public bool Enforce()
        {
            EnforceNonHsdSystemDefaultPlaybackDeviceDialog dlg = new EnforceNonHsdSystemDefaultPlaybackDeviceDialog();
            EnforceNonHsdSystemDefaultPlaybackDeviceDialog.Result res = dlg.Show();
            if (res == EnforceNonHsdSystemDefaultPlaybackDeviceDialog.Result.Changed)
                return true;
            else
                return false;
        }

        public Result Show()
        {
            TaskDialogInterop.TaskDialogOptions Opts = TaskDialogInterop.TaskDialogOptions.Default;
            Opts.Owner = Application.Current.MainWindow;
            Opts.Title = GUIUtils.GetStringResource("EnforceNonHsdSystemDefaultPlaybackDeviceDialog_Title");
            Opts.MainInstruction = GUIUtils.GetStringResource("EnforceNonHsdSystemDefaultPlaybackDeviceDialog_MainInstructions");
            Opts.Content = GUIUtils.GetStringResource("EnforceNonHsdSystemDefaultPlaybackDeviceDialog_Content");
            Opts.Callback = Callback;
            Opts.CustomButtons = new[]
            { 
                GUIUtils.GetStringResource("EnforceNonHsdSystemDefaultPlaybackDeviceDialog_Choice_Changed"),
                GUIUtils.GetStringResource("EnforceNonHsdSystemDefaultPlaybackDeviceDialog_Choice_Ignore")
            };
            Opts.MainIcon = TaskDialogInterop.VistaTaskDialogIcon.Error;
            // Cancelling is not allowed, but a missing button result is still handled below.
            Opts.AllowDialogCancellation = false;

            TaskDialogInterop.TaskDialogResult tdr = TaskDialogInterop.TaskDialog.Show(Opts);
            // Button index 0 is the first custom button (Changed) and 1 the second (Ignore); null
            // or any other index also counts as Ignore.
            if (tdr.CustomButtonResult == null)
                return Result.Ignore;
            else if (tdr.CustomButtonResult == 0)
                return Result.Changed;
            else if (tdr.CustomButtonResult == 1)
                return Result.Ignore;
            else
                return Result.Ignore;
        }

        private bool Callback(TaskDialogInterop.IActiveTaskDialog dialog,
            TaskDialogInterop.VistaTaskDialogNotificationArgs args,
            object callbackData)
        {
            bool res = false;

            // Only hyperlink clicks are handled; every other notification leaves the result false.
            switch (args.Notification)
            {
                case TaskDialogInterop.VistaTaskDialogNotification.HyperlinkClicked:
                    OpenSystemSoundSettings();
                    res = true;
                    break;
            }

            return res;
        }

        private void OpenSystemSoundSettings()
        {
            // The number is appended as the last argument of the mmsys.cpl command: 0 when the OS
            // major version is 6 or higher, 2 otherwise.
            int n = 2;
            if (IsWinVistaOrLater())
                n = 0;

            string cmdString = String.Format("rundll32.exe shell32.dll,Control_RunDLL mmsys.cpl,,{0}", n);

            // WinExec starts the command in a shown window; its return value is not inspected.
            Kernel32.WinExec(cmdString, (uint)Win32Enums.WindowOptions.SW_SHOW);
        }

        static bool IsWinVistaOrLater()
        {
            return System.Environment.OSVersion.Version.Major >= 6;
        }
    }

}
