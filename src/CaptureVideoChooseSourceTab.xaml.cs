/*
 * Hosts the video capture tab, where the user picks how a video is captured, sees the sources and
 * downloads, and opens extra recording tools. SetDataModel must run before any handler except the
 * visibility handler, because the other handlers read dataModel or chooseSourceViewModel without a
 * null check. SetDataModel builds the choose-source view model and the tools popup, passes them to
 * the child controls and sets the data contexts. Every method button and the last-method button go
 * through StartSession, which gets a session from the view model and records the session info.
 * Showing the tab starts the opened-sources listener and hiding it stops the listener.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Diagnostics;
using TormeraComponents;
using BelsaTra.Utils;
using BelsaTra.RSControls;
using CytaRo.TabCapture.Video.ViewModel;
using Capture;
using ManagedInterfaces;
using Microsoft.Win32;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for CaptureVideoChooseSourceTab.xaml
    /// </summary>
    public partial class CaptureVideoChooseSourceTab : UserControl
    {
        /// <summary>
        /// Null until SetDataModel runs; UserControl_IsVisibleChanged checks for that before doing
        /// anything.
        /// </summary>
        private ICaptureDataModel dataModel = null;
 
        /// <summary>
        /// One instance, shared by both child views and the popup, so they all see the same
        /// selection step and video sites factory.
        /// </summary>
        private ChooseVideoSourceViewModel chooseSourceViewModel = null;
        private ContextMenu commandMenu = null;
        /// <summary>
        /// The session that GetVideoSession returned for the last started method; null when the
        /// view model gave none.
        /// </summary>
        private CaptureSession selectionPanelVideoSession;
        
        /// <summary>
        /// Created once per SetDataModel call; opening and closing only change its flags and never
        /// recreate it.
        /// </summary>
        private VideoOtherToolsForRecordingPopup videoOtherToolsForRecordingPopup;

        public CaptureVideoChooseSourceTab()
        {
            InitializeComponent();
            // The menu is taken from this control's resources, so the resource key must match the
            // XAML; a resource of another type gives null.
            commandMenu = GUIUtils.GetResource("commandMenu", this.Resources) as ContextMenu;
            buttonOpenCommandMenu.attachContextMenu(commandMenu);
        }

        public void SetDataModel(ICaptureDataModel model, BrowserSelectionViewModel browserSelectionViewModel)
        {
            dataModel = model;
            
            chooseSourceViewModel = new ChooseVideoSourceViewModel(model.VideoDataModel, model.DomainRecognizer, browserSelectionViewModel);
            videoOtherToolsForRecordingPopup = new VideoOtherToolsForRecordingPopup(model.VideoDataModel, chooseSourceViewModel);
            // However the popup closes, the toggle button is unchecked so that its state matches
            // the popup.
            videoOtherToolsForRecordingPopup.Closed += delegate(object a, EventArgs b) { otherRecordingToolsButton.IsChecked = false; }; 

            captureVideoSorcesViewControl.SetViewModelParameters(dataModel, chooseSourceViewModel);
            captureVideoDownloadingItemControl.SetViewModelParameters(dataModel, chooseSourceViewModel);

            searchFieldControl.SetViewModelParameters(model, TormeraTabs.CaptureVideo);
            browserSelectionControl.SetViewModelParameters(browserSelectionViewModel);

            // The tab as a whole binds to the video model, but the tools area and the search panel
            // bind to the choose-source view model instead.
            DataContext = model.VideoDataModel;
            otherRecordingToolsArea.DataContext = chooseSourceViewModel;
            parentOfSearchControlPanel.DataContext = chooseSourceViewModel;
        }

        /// <summary>
        /// Example: with 0 filtered items the button is collapsed; with 1 or more items it is
        /// shown.
        /// </summary>
        private void CheckForRecordingPageButtonVisibility()
        {
            if (dataModel.VideoDataModel.FilteredItems.Count > 0)
            {
                recordingPageButton.Visibility = Visibility.Visible;
            }
            else
            {
                recordingPageButton.Visibility = Visibility.Collapsed;
            }
        }
        private void recordingPageButton_Click(object sender, RoutedEventArgs e)
        {
            dataModel.VideoDataModel.SetNormalSubmodeView(CaptureVideoNormalSubmode.DownloadingView);
        }

        private void StartSession(CaptureSessionInfo sessionInfo)
        {
            selectionPanelVideoSession = chooseSourceViewModel.GetVideoSession(sessionInfo.Method);
            // Only SaveAll and PickVideo ask for a second audio track; both screen-recording
            // methods pass false.
            bool secondAudioTrack = (sessionInfo.Method == CaptureSessionMethod.SaveAll) || (sessionInfo.Method == CaptureSessionMethod.PickVideo);
            if (selectionPanelVideoSession != null)
            {
                // LastSessionInfo is kept only for a method that produced a session; otherwise it
                // is reset to null.
                chooseSourceViewModel.VideoSitesFactory.LastSessionInfo = sessionInfo;
                selectionPanelVideoSession.startCaptureSession(sessionInfo, secondAudioTrack);
            }
            else
            {
                chooseSourceViewModel.VideoSitesFactory.LastSessionInfo = null;
            }
        }

        private void PickVideoSession_SessionStarted(object sender, RoutedEventArgs e)
        {
            // The four method handlers differ only in the method; both flags are always false.
            StartSession(CaptureSessionInfo.getMethodSessionInfo(CaptureSessionMethod.PickVideo, false, false));
        }

        private void SaveAllVideoSession_SessionStarted(object sender, RoutedEventArgs e)
        {
            StartSession(CaptureSessionInfo.getMethodSessionInfo(CaptureSessionMethod.SaveAll, false, false));
        }

        private void RecordScreenAutoVideoSession_SessionStarted(object sender, RoutedEventArgs e)
        {
            StartSession(CaptureSessionInfo.getMethodSessionInfo(CaptureSessionMethod.RecordScreenAuto, false, false));            
        }

        private void RecordScreenManualVideoSession_SessionStarted(object sender, RoutedEventArgs e)
        {
            StartSession(CaptureSessionInfo.getMethodSessionInfo(CaptureSessionMethod.RecordScreenManual, false, false));            
        }
 
        private void MoreInfoHyperlink_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            if (link != null)
            {
                try
                {
                    // Opens the link's address through the shell; a failure such as a missing
                    // handler is logged and not rethrown.
                    Process.Start(link.NavigateUri.ToString());
                }
                catch (Exception ex)
                {
                    Logger.Instance().WriteLog(LogLevels.Errors, "Error in VideoSessionSelectionPopup.MoreInfoHyperlink_Click()" + ex.Message);
                }
            }            
        }

        private void Method_Click(object sender, RoutedEventArgs e)
        {
            // Returns the selection to the list of methods.
            chooseSourceViewModel.CurrentVideoSelectionStep = VideoSelectionStep.Methods;
        }

        private void linkReportProblem_Click(object sender, RoutedEventArgs e)
        {
            // The incident carries the last selected session id and a fixed source tag; it is
            // saved before the modal help dialog opens.
            string vendorId = dataModel.VideoDataModel.LastSelectedSessionId;
            Dictionary<string, string> problem = new Dictionary<string, string> { { "Source", "VideoSessionSelectionPopup.HadProblems" } };
            UserDataEvents.SaveVideo_Incident(UserDataEvents.SaveVideoIncidentType.ProblemReport, -1, vendorId, problem);

            var settings = ProblemHelpingDialogDataModel.Create(null, dataModel.VideoDataModel) ;
            new ProblemHelpingDialog(settings).ShowDialog();
        }

        private void LastMethod_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                // The last-method button carries its CaptureSessionInfo as its DataContext; any
                // other sender, or a context of another type, does nothing.
                CaptureSessionInfo sessionInfo = (sender as Button).DataContext as CaptureSessionInfo;
                if (sessionInfo != null)
                {
                    StartSession(sessionInfo);
                }
            }
        }

        private void buttonSettings_Click(object sender, RoutedEventArgs e)
        {
            CaptureVideoSettingsDialog.Execute();
        }

        private void otherRecordingToolsButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Mouse-down toggles the popup: an open popup is closed, and a closed one opens only
            // when the video model says recording can start.
            if (IsVideoOtherToolsForRecordingPopupOpen())
            {
                CloseVideoOtherToolsForRecordingPopup();
            }
            else if (dataModel.VideoDataModel.CanStartRecording())
            {
                OpenVideoOtherToolsForRecordingPopup();
            }
        }

        private void otherRecordingToolsButton_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Runs on every release, so the popup, once open, is set to close on the next outside
            // click and not kept pinned.
            CloseVideoOtherToolsForRecordingPopup();
        }


        private bool IsVideoOtherToolsForRecordingPopupOpen()
        {
            return videoOtherToolsForRecordingPopup.IsOpen;
        }

        private void OpenVideoOtherToolsForRecordingPopup()
        {
            videoOtherToolsForRecordingPopup.PlacementTarget = otherRecordingToolsButton;
            videoOtherToolsForRecordingPopup.Placement = PlacementMode.Custom;
            videoOtherToolsForRecordingPopup.CustomPopupPlacementCallback += GUIUtils.placePopupBelowTarget;
            videoOtherToolsForRecordingPopup.IsOpen = true;
            // StaysOpen is true so that the popup survives the press that opened it; the mouse-up
            // handler sets it back to false.
            videoOtherToolsForRecordingPopup.StaysOpen = true;
            otherRecordingToolsButton.IsChecked = true;
        }

        private void CloseVideoOtherToolsForRecordingPopup()
        {
            // IsOpen stays true here; with StaysOpen false, WPF closes the popup when it loses
            // focus, and the Closed handler then unchecks the button.
            otherRecordingToolsButton.ReleaseMouseCapture();
            videoOtherToolsForRecordingPopup.StaysOpen = false;
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (dataModel != null && chooseSourceViewModel != null)
            {
                // The event can fire before SetDataModel, so nothing happens until both objects
                // exist.
                bool visible = (sender as UserControl).IsVisible;
                if (visible)
                {
                    // A null or empty search URL gives an empty query, so a query left over from
                    // before is not reused.
                    if (!String.IsNullOrEmpty(dataModel.VideoDataModel.SearchUrl))
                    {
                        chooseSourceViewModel.VideoSitesFactory.SearchQuery = dataModel.VideoDataModel.SearchUrl;
                    }
                    else
                    {
                        chooseSourceViewModel.VideoSitesFactory.SearchQuery = String.Empty;
                    }
                    // The listener runs only while the tab is visible: it starts on show and stops
                    // on hide.
                    chooseSourceViewModel.VideoSitesFactory.StartStopOpenedSourcesListener(true);
                }
                else
                {
                    chooseSourceViewModel.VideoSitesFactory.StartStopOpenedSourcesListener(false);
                }
            }
        }
    }
}
