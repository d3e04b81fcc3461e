/*
 * Window for a VideoRecordingOperation, shown either as a modal dialog owned by the main window or
 * as a topmost window with its own taskbar entry. A user close stops the operation if it has
 * started. CloseWindow detaches both handlers and closes only when no close is already in
 * progress. In non-dialog mode, the first qualifying size change centres the window on the saved
 * position.
 */
using System;
using System.Windows;
using TormeraCapture.Shared.Interfaces.MiniWindow;
using TormeraCapture.Video.ViewModel.VideoRecording;
using CytaRo.EncodingProfiles;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Video.View.VideoRecording
{
    /// <summary>
    /// Interaction logic for VideoRecordingWindow.xaml
    /// </summary>
    public partial class VideoRecordingWindow : WPFDialog, IAudioVideoRecordingWindow
    {
        /// <summary>
        /// Bounds passed to ShowWindow; the window is centred within them after its first
        /// qualifying resize.
        /// </summary>
        private Rect dialogPosition;
        private bool showAsDialog;
        /// <summary>
        /// Guard read by CloseWindow so it does not call Close again.
        /// </summary>
        private bool isClosing;

        public VideoRecordingWindow(VideoRecordingOperation videoRecordingOperation)
        {
            this.InitializeComponent();
            this.DataContext = videoRecordingOperation;
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.SizeChanged += this.Window_SizeChanged;
            this.Closing += this.Window_OnClosing;
        }

        private void Window_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Set first so a CloseWindow call made during this close does not call Close again.
            this.isClosing = true;
            // Detached so the recording operation is stopped once at most.
            this.Closing -= this.Window_OnClosing;
            if (this.DataContext is VideoRecordingOperation videoRecordingOperation && videoRecordingOperation.IsRecordingOperationStarted())
            {
                videoRecordingOperation.StopRecordingOperation();
            }
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Both width and height must differ from the saved rect. Example: Left 100, Width 800
            // and ActualWidth 600 give Left = 100 + 100 = 200. The handler then detaches, so only
            // one recentre happens.
            if (!this.showAsDialog && !this.dialogPosition.IsEmpty && this.dialogPosition.Width != this.ActualWidth && this.dialogPosition.Height != this.ActualHeight)
            {
                this.Left = this.dialogPosition.Left + (this.dialogPosition.Width - this.ActualWidth) / 2;
                this.Top = this.dialogPosition.Top + (this.dialogPosition.Height - this.ActualHeight) / 2;
                this.SizeChanged -= this.Window_SizeChanged;
            }
        }

        public void ShowWindow(bool asDialog, Rect dialogPosition)
        {
            this.dialogPosition = dialogPosition;
            this.showAsDialog = asDialog;
            // A dialog is owned by the main window and has no taskbar entry; a free window stays
            // on top and shows in the taskbar.
            this.Topmost = !asDialog;
            this.ShowInTaskbar = !asDialog;
            this.Owner = asDialog ? Application.Current.MainWindow : null;

            if (asDialog)
            {
                // Showing is queued through the dispatcher, so ShowWindow returns without waiting
                // for the modal dialog to close.
                UIDispatcher.BeginInvoke(new Action(() => base.ShowDialog()));
                return;
            }

            UIDispatcher.BeginInvoke(new Action(() => base.Show()));
        }

        public void CloseWindow()
        {
            // Detaching Closing first means a close started here does not stop the recording
            // operation through Window_OnClosing.
            this.Closing -= this.Window_OnClosing;
            this.SizeChanged -= this.Window_SizeChanged;
            if (!this.isClosing)
            {
                this.Close();
            }
        }

        public Rect GetWindowPosition()
        {
            // RestoreBounds gives the normal-state bounds even while the window is minimized or
            // maximized.
            return this.RestoreBounds;
        }

        public void CallEncodingProfileDialog(string targetSourceKey)
        {
            // Opens the video encoding profile selection, passing false and this window.
            ChangeEncodingProfile.SelectVideoProfile(false, this);
        }

        public void CallRecordingSpeedDialog(AudioRecordingController recordingController)
        {
        }

        public void CallRecordingSpeedDialog(VideoRecordingController recordingController)
        {
        }

        /// <summary>
        /// Returns null until the window is loaded and visible.
        /// </summary>
        public Window GetWindow()
        {
            if (!this.IsLoaded || !this.IsVisible)
            {
                return null;
            }

            return this;
        }
    }
}
