/*
 * Code-behind for the external recording control. Once a VideoRecordingController arrives as
 * DataContext, it hands the command menu the capture data model and registers its timer control
 * with the controller. After that it handles the links that close hints, the frame-rate change
 * flow and the performance monitor toggle. Setup runs only once: the DataContextChanged handler is
 * removed after the first controller, so later DataContext changes are ignored. The Loaded and
 * frame-rate handlers use the stored controller, so they depend on that setup having run first.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Documents;
using TormeraCapture.Video.ViewModel.VideoRecording;
using Capture;
using ManagedConfig;
using CaptureCore;
using TormeraComponents;

namespace CytaRo.TabCapture.Video.View.VideoRecording
{
    /// <summary>
    /// Interaction logic for ExternalVideoRecordingControl.xaml
    /// </summary>
    public partial class ExternalVideoRecordingControl
    {
        /// <summary>
        /// Null until Init receives a controller; CommandMenuVideoMiniWindow_Loaded and
        /// Hyperlink_ChangeFrameRate_Click dereference it.
        /// </summary>
        private VideoRecordingController recordingController;

        public ExternalVideoRecordingControl()
        {
            this.InitializeComponent();
            this.DataContextChanged += this.Control_DataContextChanged;
        }

        /// <summary>
        /// A DataContext of another type reaches Init as null, which does nothing and leaves this
        /// handler attached for the next change.
        /// </summary>
        private void Control_DataContextChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext != null)
            {
                this.Init(this.DataContext as VideoRecordingController);
            }
        }

        private void Init(VideoRecordingController recordingController)
        {
            if (recordingController != null)
            {
                // Detaching here makes setup run only for the first controller.
                this.DataContextChanged -= this.Control_DataContextChanged;
                this.recordingController = recordingController;

                // In queued mode the captured-items list loses its context menu.
                if (recordingController.AdditionalOptionsManager.IsQueuedMode)
                {
                    this.listCapturedItems.ContextMenu = null;
                }

                this.commandMenuVideoMiniWindow.CaptureDataModel = recordingController.CaptureDataModel;
                // Registers this control's timer with the controller through its UI controls
                // holder.
                recordingController.UIControlsHolder.VideoRecordingTimer = this.videoRecordingTimerControl;
            }
        }

        /// <summary>
        /// Assumes the sender is a CommandMenuVideoMiniWindow. It sets the capture data model again
        /// and registers the menu's own DataContext as its only related item.
        /// </summary>
        private void CommandMenuVideoMiniWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            CommandMenuVideoMiniWindow commandMenu = sender as CommandMenuVideoMiniWindow;

            // set dataContext
            commandMenu.CaptureDataModel = this.recordingController.CaptureDataModel;

            // join commandMenu with videoWindowUI
            commandMenu.SetRelatedItems(new List<object>{ commandMenu.DataContext });
        }

        /// <summary>
        /// Hides the "already running" hint on the captured item bound to the clicked link; links
        /// bound to anything else do nothing.
        /// </summary>
        private void Hyperlink_CloseVideoWasAlreadyRunningHint_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;
            if (hyperlink != null)
            {
                if (hyperlink.DataContext is CapturedItem capturedItem)
                {
                    capturedItem.hideHint_VideoWasAlreadyRunningWhenRecordingStarted();
                }
            }
        }

        /// <summary>
        /// Closing the frame-rate hint also hides the item's "already running" hint, so both
        /// disappear together.
        /// </summary>
        private void Hyperlink_CloseFrameRateHint_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;
            if (hyperlink != null)
            {
                if (hyperlink.DataContext is CapturedItem capturedItem)
                {
                    capturedItem.CoreItem.hideFrameRateDifferentThenInOptionsHint();
                    capturedItem.hideHint_VideoWasAlreadyRunningWhenRecordingStarted();
                }
            }
        }

        /// <summary>
        /// Flow: record a frame-rate mismatch incident, show the dialog, and on confirmation store
        /// the item's frame rate as the configured VideoFPS, then delete the captured item through
        /// the session's item saver.
        /// </summary>
        private void Hyperlink_ChangeFrameRate_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            //open dialog "change recording frame rate"
            Hyperlink hyperlink = sender as Hyperlink;
            if (hyperlink != null)
            {
                if (hyperlink.DataContext is CapturedItem capturedItem)
                {
                    // report incident
                    UserDataEvents.SaveVideo_Incident(UserDataEvents.SaveVideoIncidentType.FrameRateMismatched, capturedItem.CoreItem.MetaWebId, this.recordingController.ActualVideoSession.Id, null);

                    ChangeRecordingFrameRateDialog dialog = new ChangeRecordingFrameRateDialog(capturedItem.CoreItem);
                    var result = dialog.ShowDialog();
                    // A null dialog result counts as cancel, so the configuration and the item
                    // stay unchanged.
                    if (result.GetValueOrDefault(false))
                    {
                        //set new frame rate in options
                        CaptureConfig.Instance.VideoFPS = capturedItem.CoreItem.ItemFrameRate;

                        //delete existing capture item and capture another file
                        this.recordingController.ActualVideoSession.ItemSaver.DeleteItem(true, capturedItem, false);
                    }
                }
            }
        }

        /// <summary>
        /// Flips the flag that shows or hides the performance monitor; when failure simulation is
        /// on, it first sets the fake error state.
        /// </summary>
        private void PerformanceMonitorButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (VideoSession.SimulateVideoFailureOnPerformanceButton)
            {
                VideoRecordingFeedback.FAKE_ERROR_STATE = true;
            }

            MainWndStatus.Instance.CaptureSessionWindows_ShowPerformanceMonitor = !MainWndStatus.Instance.CaptureSessionWindows_ShowPerformanceMonitor;
        }
    }
}
