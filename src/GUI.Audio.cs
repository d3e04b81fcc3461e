/*
 * Two modal task dialogs for the audiobook burning flow. Each is built from localized string
 * resources, owned by the main window, and mapped to a small Result enum. The first asks one
 * question and turns the pressed command button into a result. The second shows numbered
 * instructions and stays open until the user presses its stop button or other code calls Close. A
 * timer callback polls the shared IsClosing flag and presses the button itself, so Show can tell
 * the two endings apart.
 */
using Capture;
using BelsaTra;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ManagedInterfaces;
using Converter;

namespace CytaRo
{
    public class AudiobookBurntOrRecordedDialog
    {
        public enum Result
        {
            Cancel,
            Burnt,
            Recorded
        }
        public AudiobookBurntOrRecordedDialog()
        {
        }
        public Result Show()
        {
            var options = TaskDialogInterop.TaskDialogOptions.Default;
            options.Owner = System.Windows.Application.Current.MainWindow;
            options.Title = GUIUtils.GetStringResource("Command_BurnAudiobooks");
            options.MainInstruction = GUIUtils.GetStringResource("AudiobookBurntOrRecordedDialog_MainInstruction");
            options.CommonButtons = TaskDialogInterop.TaskDialogCommonButtons.Cancel;
            options.CommandButtons = new string[] { String.Format(GUIUtils.GetStringResource("AudiobookBurntOrRecordedDialog_Burnt"), GUIUtils.GetStringResource("AudiobookWizard_VirtualWriter_name")), GUIUtils.GetStringResource("AudiobookBurntOrRecordedDialogRecorded") };
            var res = TaskDialogInterop.TaskDialog.Show(options);

            // Command button results are zero-based indexes into CommandButtons, so 0 means the
            // first (burnt) entry and any other index means the second. A null result means the
            // dialog was closed through Cancel or the close box.
            return res.CommandButtonResult != null ? ((int)res.CommandButtonResult == 0 ? Result.Burnt : Result.Recorded) : Result.Cancel;
        }
    }

    public class AudiobookHowToCreateAndBurnPlaylistInItunesDialog
    {
        private bool burnOnly;
        /// <summary>
        /// Set by Close and read both by the timer callback and after Show returns; it is the only
        /// thing that tells a programmatic close apart from the user's stop.
        /// </summary>
        private bool IsClosing { get; set; }

        public enum Result
        {
            Cancel,
            Continue
        }

        public AudiobookHowToCreateAndBurnPlaylistInItunesDialog(bool burnOnly)
        {
            this.burnOnly = burnOnly;
            IsClosing = false;
        }

        public void Close()
        {
            IsClosing = true;
            // Show blocks until the dialog closes, so Close normally runs while Show is waiting.
            // The wait spans about two ticks of the task dialog timer, which Win32 raises roughly
            // every 200 ms, giving the callback a chance to see the flag.
            System.Threading.Thread.Sleep(400);
        }

        public Result Show()
        {
            var options = TaskDialogInterop.TaskDialogOptions.Default;
            options.Owner = System.Windows.Application.Current.MainWindow;
            options.Title = GUIUtils.GetStringResource("Command_BurnAudiobooks");
            options.MainInstruction = GUIUtils.GetStringResource("AudiobookHowToCreateAndBurnPlaylistInItunesDialog_MainInstruction");
            options.Content = GetContent();
            options.CustomButtons = new string[] { GUIUtils.GetStringResource("Command_Stop") };
            options.EnableCallbackTimer = true;
            options.Callback = Callback;

            TaskDialogInterop.TaskDialog.Show(options);

            // The stop button closes the dialog with IsClosing still false, giving Cancel; a close
            // forced through Close sets the flag first, giving Continue.
            return IsClosing ? Result.Continue : Result.Cancel;
        }

        /// <summary>
        /// Builds the numbered step list. With burnOnly false the steps are open 1, create playlist
        /// 2, go to playlists 3, burn 4, settings 5. With burnOnly true the create step is left out
        /// and the rest become 1 to 4.
        /// </summary>
        private string GetContent()
        {
            string content = string.Empty;
            int step = 0;

            content += burnOnly ? String.Format(GUIUtils.GetStringResource("AudiobookHowToCreateAndBurnPlaylistInItunesDialog_Content_BurnOnly"), GUIUtils.GetStringResource("AudiobookWizard_VirtualWriter_name")) : String.Format(GUIUtils.GetStringResource("AudiobookHowToCreateAndBurnPlaylistInItunesDialog_Content"), GUIUtils.GetStringResource("AudiobookWizard_VirtualWriter_name"));

            content += "\n\n" + GUIUtils.GetStringResource("AudiobookHowToCreateAndBurnPlaylistInItunesDialog_Header");

            content += "\n\n" + NextStep(ref step) + GUIUtils.GetStringResource("AudiobookHowToCreateAndBurnPlaylistInItunesDialog_Step_OpenItunes");
            // Only the chosen branch of the conditional runs, so NextStep is not called when the
            // step is skipped and the numbering stays gapless.
            content += burnOnly ? String.Empty : "\n\n" + NextStep(ref step) + GUIUtils.GetStringResource("AudiobookHowToCreateAndBurnPlaylistInItunesDialog_Step_CreatePlaylist");
            content += "\n\n" + NextStep(ref step) + GUIUtils.GetStringResource("AudiobookHowToCreateAndBurnPlaylistInItunesDialog_Step_GoToPlaylists");
            content += burnOnly ? "\n\n" + NextStep(ref step) + String.Format(GUIUtils.GetStringResource("AudiobookHowToCreateAndBurnPlaylistInItunesDialog_Step_BurnPlaylist_BurnOnly"), GUIUtils.GetStringResource("AudiobookWizard_BurnPlaylistName")) : "\n\n" + NextStep(ref step) + GUIUtils.GetStringResource("AudiobookHowToCreateAndBurnPlaylistInItunesDialog_Step_BurnPlaylist");

            content += "\n\n" + NextStep(ref step) + String.Format(GUIUtils.GetStringResource("AudiobookHowToCreateAndBurnPlaylistInItunesDialog_Step_BurningSettings"), GUIUtils.GetStringResource("AudiobookWizard_VirtualWriter_name"));

            content += "\n\n" + GUIUtils.GetStringResource("AudiobookHowToCreateAndBurnPlaylistInItunesDialog_Footer");
            return content;
        }

        /// <summary>
        /// Pre-increments the shared counter and returns the label, so step 0 yields "1. " and
        /// leaves step at 1.
        /// </summary>
        string NextStep(ref int step)
        {
            return string.Format("{0}. ", ++step);
        }

        private bool Callback(TaskDialogInterop.IActiveTaskDialog dialog, TaskDialogInterop.VistaTaskDialogNotificationArgs args, object callbackData)
        {
            bool res = false;
            switch (args.Notification)
            {
                case TaskDialogInterop.VistaTaskDialogNotification.Timer:
                    // Index 0 is the only custom button, the stop button. Pressing it from code
                    // closes the dialog, and Show then reports Continue because the flag is
                    // already set.
                    if (IsClosing)
                        dialog.ClickCustomButton(0);
                    break;
            }

            return res;
        }
    }
}
