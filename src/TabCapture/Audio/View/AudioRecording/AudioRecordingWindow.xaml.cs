/*
 * A recording window whose DataContext is the audio recording operation. It can be shown either
 * modal over the main window or as a free-standing topmost window. ShowWindow stores the mode and
 * a reference rectangle, and the first qualifying resize recenters the window on that rectangle.
 * Closing stops a started recording, while CloseWindow detaches both handlers first so a close
 * from code skips that stop. The window also serves as owner for the encoding profile and
 * recording speed dialogs.
 */
using TormeraCapture.Audio.ViewModel.RecordingSession;
using TormeraCapture.Shared.Interfaces.MiniWindow;
using CytaRo.EncodingProfiles;
using CytaRo.TabCapture.Audio.View.RecordingMiniWindow;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Linq;
using System.Windows;

namespace CytaRo.TabCapture.Audio.View.AudioRecording
{
    /// <summary>
    /// Interaction logic for AudioRecordingWindow.xaml
    /// </summary>
    public partial class AudioRecordingWindow : WPFDialog, IAudioVideoRecordingWindow
    {
        /// <summary>
        /// Rectangle that the non-modal window is centered on after its first real size change. It
        /// is set by ShowWindow.
        /// </summary>
        private Rect dialogPosition;
        private bool showAsDialog;
        /// <summary>
        /// Set when Closing fires, so that CloseWindow does not call Close on a window that is
        /// already closing.
        /// </summary>
        private bool isClosing;

        public AudioRecordingWindow(TormeraCapture.Audio.ViewModel.AudioRecording.AudioRecordingOperation audioRecordingOperation)
        {
            InitializeComponent();
            this.DataContext = audioRecordingOperation;
            this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            this.SizeChanged += Window_SizeChanged;
            this.Closing += Window_OnClosing;
        }

        protected void Window_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            isClosing = true;
            // The handler removes itself, so the stop logic runs at most once even if Closing is
            // raised again.
            this.Closing -= Window_OnClosing;
            if (this.DataContext is AudioRecordingOperation audioRecordingOperation)
                if (audioRecordingOperation.IsStarted)
                    audioRecordingOperation.StopRecordingOperation();
        }

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!showAsDialog)
                if (!dialogPosition.IsEmpty)
                    if (dialogPosition.Width != this.ActualWidth && dialogPosition.Height != this.ActualHeight)
                    {
                        this.Left = dialogPosition.Left + (dialogPosition.Width - this.ActualWidth) / 2;
                        this.Top = dialogPosition.Top + (dialogPosition.Height - this.ActualHeight) / 2;
                        this.SizeChanged -= Window_SizeChanged;
                    }
        }

        public void ShowWindow(bool asDialog, Rect dialogPosition)
        {
            this.dialogPosition = dialogPosition;
            this.showAsDialog = asDialog;
            this.Topmost = !asDialog;
            this.ShowInTaskbar = !asDialog;
            // Only the modal form has the main window as owner. The non-modal form is topmost and
            // appears in the taskbar instead.
            this.Owner = asDialog ? Application.Current.MainWindow : null;
            // Showing is queued on the UI dispatcher, so ShowWindow returns before the window
            // appears, and in the modal case before ShowDialog starts blocking.
            if (asDialog)
                UIDispatcher.BeginInvoke(() => this.ShowDialog());
            else
                UIDispatcher.BeginInvoke(() => this.Show());
        }

        public void CloseWindow()
        {
            // Handlers are removed first, so a close from code does not run Window_OnClosing and
            // its recording stop.
            this.Closing -= Window_OnClosing;
            this.SizeChanged -= Window_SizeChanged;
            if (!isClosing)
                this.Close();
        }

        public Rect GetWindowPosition()
        {
            return this.RestoreBounds;
        }

        public void CallEncodingProfileDialog(string targetSourceKey)
        {
            // An empty source type list is passed to the profile dialog.
            var targetTormeraTypes = new SolneTor.SourceType[0].ToList();
            AudioEncodingProfileDialog.ShowAndChangeProfile(targetTormeraTypes, targetSourceKey, this);
        }

        public void CallRecordingSpeedDialog(TormeraCapture.Audio.ViewModel.AudioRecording.AudioRecordingController recordingController)
        {
            UIDispatcher.BeginInvoke(() => RecordingSpeedSelectionDialog.ShowRecordingSpeedSelectionDialog(recordingController, this));
        }

        public void CallRecordingSpeedDialog(TormeraCapture.Video.ViewModel.VideoRecording.VideoRecordingController recordingController)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns null until the window is both loaded and visible, so a non-null result is a
        /// window already on screen.
        /// </summary>
        public Window GetWindow()
        {
            if (!this.IsLoaded || !this.IsVisible)
                return null;
            return this;
        }
    }
}
