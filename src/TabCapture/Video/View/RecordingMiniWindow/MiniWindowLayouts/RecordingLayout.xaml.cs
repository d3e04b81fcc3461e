/*
 * Code-behind for the view shown while recording. It binds to the
 * SaveVideosSessionMiniWindowViewModel from its first matching DataContext and works on that view
 * model's active session cast to CaptureSession. Init hands the session's data model to the
 * command menu and, in queued mode, removes the captured-items context menu. The handlers start or
 * stop a picked live stream, dismiss per-item hints, change the recording frame rate, open the
 * source site and toggle the performance monitor. Every handler reads baseViewModel, so each one
 * needs Init to have stored it.
 */
using TormeraComponents;
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;
using Capture;
using CaptureCore;
using ManagedConfig;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CytaRo.TabCapture.Video.View.RecordingMiniWindow.MiniWindowLayouts
{
    /// <summary>
    /// Interaction logic for RecordingLayout.xaml
    /// </summary>
    public partial class RecordingLayout : UserControl
    {
        //============Members==============//
        private SaveVideosSessionMiniWindowViewModel baseViewModel;

        //============Ctor==============//
        public RecordingLayout()
        {
            InitializeComponent();
            DataContextChanged += Control_DataContextChanged;
        }

        //============Event Handlers==============//
        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext != null) { Init(DataContext as SaveVideosSessionMiniWindowViewModel); }
        }

        //============Init==============//
        private void Init(SaveVideosSessionMiniWindowViewModel baseViewModel)
        {
            if (baseViewModel != null)
            {
                DataContextChanged -= Control_DataContextChanged;
                this.baseViewModel = baseViewModel;
                // In queued mode the captured-items list gets no right-click menu.
                if (baseViewModel.IsQueuedMode) { listCapturedItems.ContextMenu = null; }

                // The same data model is also assigned from the menu's Loaded handler.
                commandMenuVideoMiniWindow.CaptureDataModel = ((CaptureSession)baseViewModel.ActiveVideoSession).DataModel;
            }
        }

        private void CommandMenuVideoMiniWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Each menu instance receives the session data model and its own DataContext as its
            // only related item.
            var menu = sender as CommandMenuVideoMiniWindow;
            menu.CaptureDataModel = ((CaptureSession)baseViewModel.ActiveVideoSession).DataModel;
            menu.SetRelatedItems(new List<object> { menu.DataContext });
        }

        private void OpenSourceInDefaultBrowser_Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // A null or empty SiteUrl skips the launch, and any exception from Process.Start is
            // caught and dropped.
            if (!(string.IsNullOrEmpty(((CaptureSession)baseViewModel.ActiveVideoSession).CurrentSessionInfo.SiteUrl)))
            {
                try
                {
                    System.Diagnostics.Process.Start(((CaptureSession)baseViewModel.ActiveVideoSession).CurrentSessionInfo.SiteUrl);
                }
                catch { }
            }
        }

        private void liveStreamingStartRecordButton_Click(object sender, RoutedEventArgs e)
        {
            // The picked session comes from the view model's VideoDataModel, not from
            // ActiveVideoSession.
            IPickVideoSession videoSession = baseViewModel.VideoDataModel.PickVideoSession;
            // This acts only in live-stream mode with a stream picked. The same button then stops
            // recording if the stream is recording and starts it otherwise.
            if(videoSession.WorkingInLiveStemingMode && videoSession.PickedLiveStreamingItemMonitor.HasPickedLiveSteming)
            {
                ((CaptureSession)videoSession).DataModel.DoActionForCaptureItem(videoSession.PickedLiveStreamingItemMonitor.PickedItem, videoSession.PickedLiveStreamingItemMonitor.IsLiveStemingRecording ? 
                    CapturedItemAction.forceStopRecording : CapturedItemAction.forceStartRecording);
                // Autorecording is switched off after either a manual start or a manual stop.
                videoRecordingTimerControl.EnableAutorecordingState(false);
            }
        }

        //============Hyperlinks==============//
        /// <summary>
        /// A video has been capturd at the same time so we can't capture this one.
        /// </summary>
        private void Hyperlink_CloseVideoWasAlreadyRunningHint_Click(object sender, RoutedEventArgs e)
        {
            // The hyperlink sits in an item template, so its DataContext is the CapturedItem it
            // belongs to. Any other context gives null, and nothing happens.
            CapturedItem capturedItem = (sender as Hyperlink).DataContext as CapturedItem;
            if (capturedItem != null)
            {
                capturedItem.hideHint_VideoWasAlreadyRunningWhenRecordingStarted();
            }
        }

        /// <summary>
        /// Hide hint.
        /// Hyperlink from ItemHints- inside DataTemplate. So we cannot use a border I had test this!!!
        /// </summary>
        private void Hyperlink_CloseFrameRateHint_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Hyperlink)
            {
                Hyperlink hyperlink = sender as Hyperlink;
                // As above, a DataContext that is not a CapturedItem leaves the hint untouched.
                CapturedItem capturedItem = hyperlink.DataContext as CapturedItem;
                if (capturedItem != null)
                {
                    capturedItem.CoreItem.hideFrameRateDifferentThenInOptionsHint();
                }

            }
        }

        /// <summary>
        /// Change frame rate.
        /// Hyperlink from ItemHints- inside DataTemplate. So we cannot use a border I had test this!!!
        /// </summary>
        private void Hyperlink_ChangeFrameRate_Click(object sender, RoutedEventArgs e)
        {
            CapturedItem capturedItem = (sender as Hyperlink).DataContext as CapturedItem;
            if (capturedItem != null)
            {
                // The SET_FPS incident is logged before the dialog opens, so it is recorded even
                // if the user cancels.
                UserDataEvents.SaveVideo_Incident(UserDataEvents.SaveVideoIncidentType.SET_FPS, capturedItem.CoreItem.MetaWebId, ((CaptureSession)baseViewModel.ActiveVideoSession).Id);

                ChangeRecordingFrameRateDialog dlg = new ChangeRecordingFrameRateDialog(capturedItem.CoreItem);
                if (dlg.ShowDialog() == true)
                {
                    // On confirmation, the item's chosen frame rate becomes the global VideoFPS
                    // setting. The item is then deleted from the session with forced list removal.
                    CaptureConfig.Instance.VideoFPS = capturedItem.CoreItem.ItemFrameRate;
                    ((CaptureSession)baseViewModel.ActiveVideoSession).ItemSaver.DeleteItem(forceListItemRemove: true, item: capturedItem, forceItemWasLinked: false);
                }
            }
        }

        //============Performance monitor==============//
        private void PerformanceMonitorButton_Click(object sender, RoutedEventArgs e)
        {
            // When the simulation flag is set, the button also raises the fake error flag before
            // toggling the monitor.
            if (VideoSession.SimulateVideoFailureOnPerformanceButton)
            {
                VideoRecordingFeedback.FAKE_ERROR_STATE = true;
            }
            // Flips the shared visibility flag, so each click shows or hides the performance
            // monitor.
            MainWndStatus.Instance.CaptureSessionWindows_ShowPerformanceMonitor = !MainWndStatus.Instance.CaptureSessionWindows_ShowPerformanceMonitor;
        }


    }
}
