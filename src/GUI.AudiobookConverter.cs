/*
 * Four more task dialogs for the audiobook burning flow. Each is modal, owned by the main window,
 * and reports a Result enum that falls back to Cancel when the matching button was not pressed.
 * One shows an animated marquee while burning runs and closes itself on a timer tick once Close
 * has set its flag. Another keeps its continue button disabled until a periodic check through the
 * converter environment finds the required player installed, then presses that button itself;
 * links in its text are handed to Process.Start. The remaining two only map a pressed button to a
 * result.
 */
using System;
using Capture;
using BelsaTra;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Threading;
using ManagedInterfaces;
using Converter;
using Microsoft.Win32.TaskScheduler;
using VH = Common.HelperServices.VostokHelper;

namespace CytaRo
{
    public class AudiobookItunesBurningStartedDialog
    {
        /// <summary>
        /// Raised by Close and polled on each timer tick; it alone decides whether Show returns
        /// Continue.
        /// </summary>
        private bool IsClosing { get; set; }

        public enum Result
        {
            Cancel,
            Continue
        }

        public AudiobookItunesBurningStartedDialog()
        {
            IsClosing = false;
        }

        public void Close()
        {
            IsClosing = true;
            // Gives the timer callback time to notice the flag and close the dialog before the
            // caller goes on.
            System.Threading.Thread.Sleep(400);
        }

        public Result Show()
        {
            var options = TaskDialogInterop.TaskDialogOptions.Default;
            options.Owner = System.Windows.Application.Current.MainWindow;
            options.Title = GUIUtils.GetStringResource("Command_BurnAudiobooks");
            options.MainInstruction = GUIUtils.GetStringResource("AudiobookItunesBurningStartedDialog_MainInstruction");
            options.Content = GUIUtils.GetStringResource("AudiobookItunesBurningStartedDialog_Content");
            options.CommonButtons = TaskDialogInterop.TaskDialogCommonButtons.Close;
            options.ShowProgressBar = true;
            options.EnableCallbackTimer = true;
            options.Callback = Callback;

            TaskDialogInterop.TaskDialog.Show(options);

            // Closing with the Close button leaves the flag false, so only a close forced through
            // Close gives Continue.
            return IsClosing ? Result.Continue : Result.Cancel;
        }

        private bool Callback(TaskDialogInterop.IActiveTaskDialog dialog, TaskDialogInterop.VistaTaskDialogNotificationArgs args, object callbackData)
        {
            bool res = false;
            switch (args.Notification)
            {
                case TaskDialogInterop.VistaTaskDialogNotification.Created:
                    // Switches the bar to marquee style and starts it with a 100 ms animation
                    // interval, since no progress position is ever set.
                    dialog.SetMarqueeProgressBar(true);
                    dialog.SetProgressBarMarquee(true, 100);
                    break;

                case TaskDialogInterop.VistaTaskDialogNotification.Timer:
                    if (IsClosing)
                        dialog.ClickCommonButton(0);
                    break;
            }

            return res;
        }
    }

    class AudiobookItunesJustInstalledDialog
    {
        /// <summary>
        /// Only chooses between two content texts; it changes neither the buttons nor the result
        /// mapping.
        /// </summary>
        private bool filesAlreadyAdded = false;

        public enum Result
        {
            Cancel,
            Continue
        }

        public AudiobookItunesJustInstalledDialog(bool filesAlreadyAdded)
        {
            this.filesAlreadyAdded = filesAlreadyAdded;
        }

        public Result Show()
        {
            var options = TaskDialogInterop.TaskDialogOptions.Default;
            options.Owner = System.Windows.Application.Current.MainWindow;
            options.Title = GUIUtils.GetStringResource("Command_BurnAudiobooks");
            options.MainInstruction = GUIUtils.GetStringResource("AudiobookItunesJustInstalledDialog_MainInstruction");
            options.Content = filesAlreadyAdded ? GUIUtils.GetStringResource("AudiobookItunesJustInstalledDialog_Content_FilesAlreadyAdded") : GUIUtils.GetStringResource("AudiobookItunesJustInstalledDialog_Content");
            options.CustomButtons = new string[] { GUIUtils.GetStringResource("IDS_Continue"), GUIUtils.GetStringResource("IDS_Cancel") };
            var res = TaskDialogInterop.TaskDialog.Show(options);

            // Custom button 0 is Continue and 1 is Cancel. Pressing Cancel or closing the dialog
            // any other way gives no index 0, so both give Cancel.
            return (res.CustomButtonResult != null && (int)res.CustomButtonResult == 0) ? Result.Continue : Result.Cancel;
        }
    }

    class AudiobookItunesMustBeInstalledDialog
    {
        private string itunesDownloadUrl;
        private IConverterServiceEnvironment environment;
        /// <summary>
        /// Counts timer ticks between installation checks. It is reset in Show so that a reused
        /// dialog starts a fresh cycle.
        /// </summary>
        private int timerCount = 0;

        public enum Result
        {
            Cancel,
            Continue
        }

        public AudiobookItunesMustBeInstalledDialog(string itunesDownloadUrl, IConverterServiceEnvironment environment)
        {
            this.itunesDownloadUrl = itunesDownloadUrl;
            this.environment = environment;
        }

        public Result Show()
        {
            timerCount = 0;

            var options = TaskDialogInterop.TaskDialogOptions.Default;
            options.Owner = System.Windows.Application.Current.MainWindow;
            options.Title = GUIUtils.GetStringResource("Command_BurnAudiobooks");
            options.MainInstruction = GUIUtils.GetStringResource("AudiobookItunesMustBeInstalledDialog_MainInstruction");
            // The URL fills both the link target and the visible text of the anchor.
            options.Content = string.Format(GUIUtils.GetStringResource("AudiobookItunesMustBeInstalledDialog_Content"), string.Format("<a href=\"{0}\">{1}</a>", itunesDownloadUrl, itunesDownloadUrl));
            options.CustomButtons = new string[] { GUIUtils.GetStringResource("IDS_Continue"), GUIUtils.GetStringResource("IDS_Cancel") };
            options.EnableCallbackTimer = true;
            options.Callback = Callback;
            var res = TaskDialogInterop.TaskDialog.Show(options);

            return (res.CustomButtonResult != null && (int)res.CustomButtonResult == 0) ? Result.Continue : Result.Cancel;
        }

        private bool Callback(TaskDialogInterop.IActiveTaskDialog dialog, TaskDialogInterop.VistaTaskDialogNotificationArgs args, object callbackData)
        {
            bool res = false;
            switch (args.Notification)
            {
                case TaskDialogInterop.VistaTaskDialogNotification.Created:
                    // Continue stays disabled until the player is detected, so until then the user
                    // can only cancel or follow the link.
                    dialog.SetCustomButtonEnabledState(0, false);

                    break;
                case TaskDialogInterop.VistaTaskDialogNotification.HyperlinkClicked:
                    LaunchUrl(args.Hyperlink);
                    break;

                case TaskDialogInterop.VistaTaskDialogNotification.Timer:
                    timerCount++;
                    // The check runs on every fifth tick, about once a second with the task
                    // dialog's roughly 200 ms timer, so the installation probe is skipped on most
                    // ticks.
                    if (timerCount == 5)
                    {
                        timerCount = 0;
                        if (environment.IsPlayerInstalled(ConverterPlayer.ITunes))
                        {
                            // Re-enables and then presses Continue, closing the dialog with custom
                            // result 0 so Show returns Continue without a user click.
                            dialog.SetCustomButtonEnabledState(0, true);
                            dialog.ClickCustomButton(0);
                        }
                    }
                    break;
            }

            return res;
        }

        /// <summary>
        /// Hands the URL to Process.Start. Any exception is logged rather than rethrown, so a
        /// failed launch leaves the dialog open and polling.
        /// </summary>
        private void LaunchUrl(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Logger.Instance().WriteLog(LogLevels.Error, "Error in AudiobookItunesMustBeInstalledDialog.LaunchUrl()" + ex.Message);
            }
        }
    }

    /// <summary>
    /// Asks who created the playlist to burn. Command button 0 is Tormera and 1 is the user.
    /// </summary>
    public class AudiobookPlaylistCreatedByTormeraOrByUserDialog
    {
        public enum Result
        {
            Cancel,
            ByTormera,
            ByUser
        }

        public AudiobookPlaylistCreatedByTormeraOrByUserDialog()
        {
        }

        public Result Show()
        {
            var options = TaskDialogInterop.TaskDialogOptions.Default;
            options.Owner = System.Windows.Application.Current.MainWindow;
            options.Title = GUIUtils.GetStringResource("Command_BurnAudiobooks");
            options.MainInstruction = GUIUtils.GetStringResource("AudiobookPlaylistCreatedByTormeraOrByUserDialog_MainInstruction");
            options.FooterIcon = TaskDialogInterop.VistaTaskDialogIcon.Warning;
            options.FooterText = GUIUtils.GetStringResource("AudiobookPlaylistCreatedByTormeraOrByUserDialog_Footer");
            options.CommonButtons = TaskDialogInterop.TaskDialogCommonButtons.Cancel;
            options.CommandButtons = new string[] { GUIUtils.GetStringResource("AudiobookPlaylistCreatedByTormeraOrByUserDialog_ByTormera"), GUIUtils.GetStringResource("AudiobookPlaylistCreatedByTormeraOrByUserDialog_ByUser") };
            var res = TaskDialogInterop.TaskDialog.Show(options);

            // A null command result means Cancel or the close box; otherwise index 0 maps to the
            // first result and any other index to ByUser.
            return res.CommandButtonResult != null ? ((int)res.CommandButtonResult == 0 ? Result.ByTormera : Result.ByUser) : Result.Cancel;
        }
    }
}
