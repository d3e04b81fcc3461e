/*
 * Code-behind for a popup where the user picks how to capture video: a manual or automatic method,
 * a screen recording mode, the last used method or a site hint. Each choice becomes a
 * CaptureSessionInfo passed to StartSession. When a target element was given, StartSession hands
 * the info to the Video tab through a navigation command; otherwise it asks the view model for a
 * session and starts it here. The view model is initialized each time the popup opens, and the
 * selection handlers close the popup afterwards.
 */
namespace CytaRo
{
    using System;
    using System.Diagnostics;
    using System.Windows.Controls.Primitives;

    using Capture;

    using ManagedInterfaces;

    using BelsaTra.Utils;

    using BelsaTra.RSControls;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;

    /// <summary>
    /// Interaction logic for VideoSessionSelectionPopup.xaml
    /// </summary>
    public partial class VideoSessionSelectionPopup
    {
        private IInputElement target;

        private ICaptureVideoDataModel _dataModel;

        private VideoSessionSelectionPopupModel _viewModel;

        /// <summary>
        /// This property contains video session that was selected and started as a result of this popup being displayed.
        /// </summary>
        private CaptureSession _videoSession;

        /// <summary>
        /// With no target the popup starts sessions itself; with a target, a selection only
        /// navigates and VideoSession stays unset.
        /// </summary>
        public VideoSessionSelectionPopup(ICaptureVideoDataModel captureVideoDataModel, IInputElement target = null)
        {
            this.target = target;
            _dataModel = captureVideoDataModel;
            _viewModel = new VideoSessionSelectionPopupModel(captureVideoDataModel);
            InitializeComponent();
            DataContext = _viewModel;
        }

        private void Popup_Opened(object sender, EventArgs e)
        {
            _viewModel.Init();
        }


        public CaptureSession VideoSession
        {
            get { return _videoSession; }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            IsOpen = false;
        }

        /// <summary>
        /// The four method buttons differ only in the CaptureSessionMethod passed, and both flags
        /// are false in each.
        /// </summary>
        private void PickVideoSession_SessionStarted(object sender, RoutedEventArgs e)
        {
            StartSession(CaptureSessionInfo.getMethodSessionInfo(CaptureSessionMethod.MANUAL, false, false));
            IsOpen = false;
        }

        private void SaveAllVideoSession_SessionStarted(object sender, RoutedEventArgs e)
        {
            StartSession(CaptureSessionInfo.getMethodSessionInfo(CaptureSessionMethod.AUTOMATIC, false, false));
            IsOpen = false;
        }

        private void RecordScreenAutoVideoSession_SessionStarted(object sender, RoutedEventArgs e)
        {
            StartSession(CaptureSessionInfo.getMethodSessionInfo(CaptureSessionMethod.SCREEN_RECORD, false, false));
            IsOpen = false;
        }

        private void RecordScreenManualVideoSession_SessionStarted(object sender, RoutedEventArgs e)
        {
            StartSession(CaptureSessionInfo.getMethodSessionInfo(CaptureSessionMethod.SCREEN_PICKER, false, false));
            IsOpen = false;
        }




        /// <summary>
        /// Returning early on the target path leaves LastSessionInfo untouched.
        /// </summary>
        private void StartSession(CaptureSessionInfo sessionInfo)
        {

            if (target != null)
            {
                BroadcastCommands.executeNavigateToTabItemCommand(TormeraTabViews.Video, sessionInfo, target);
                return;
            }
            _videoSession = _viewModel.GetVideoSession(sessionInfo.Method);
            // The save-all flag is true only for AUTOMATIC and MANUAL; SCREEN_RECORD and
            // SCREEN_PICKER start with false.
            var allVideosSaver = ((sessionInfo.Method == CaptureSessionMethod.AUTOMATIC) || (sessionInfo.Method == CaptureSessionMethod.MANUAL));
            // LastSessionInfo is set only when a session was obtained and started, and it is
            // cleared when the view model had none for the method.
            if (_videoSession != null)
            {
                _viewModel.Sites.LastSessionInfo = sessionInfo;
                _videoSession.startCaptureSession(sessionInfo, allVideosSaver);
                return;
            }
            _viewModel.Sites.LastSessionInfo = null;

        }

        /// <summary>
        /// Opens the link's URI through Process.Start; any failure is logged and swallowed, so the
        /// click does not throw.
        /// </summary>
        private void MoreInfoHyperlink_Click(object sender, RoutedEventArgs e)
        {
            var link = sender as Hyperlink;
            if (link != null)
            {
                try
                {
                    Process.Start(link.NavigateUri.ToString());
                }
                catch (Exception ex)
                {
                    Logger.Instance().WriteLog(LogLevels.LogError, "Error in VideoSessionSelectionPopup.MoreInfoHyperlink_Click()" + ex.Message);
                }
            }
        }

        private void Method_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.CurrentVideoSelectionStep = VideoSelectionStep.Methods;
        }



        /// <summary>
        /// Requires the data model to be a CommonAudioVideoDataModel, because the cast throws
        /// InvalidCastException otherwise. The incident is recorded with -1 and the last selected
        /// session id before the modal problem dialog opens.
        /// </summary>
        private void linkReportProblem_Click(object sender, RoutedEventArgs e)
        {
            string videoSessionId = ((CommonAudioVideoDataModel)_dataModel).LastSelectedSessionId;

            var additionalDetails = new System.Collections.Generic.Dictionary<string, string>
            {
                {"Source", "VideoSessionSelectionPopup.HadProblems"}
            };
            TormeraComponents.UserDataEvents.SaveVideo_Incident(TormeraComponents.UserDataEvents.SaveVideoIncidentType.REPORT_PROBLEM, -1, videoSessionId, additionalDetails);

            var problemReportModel = ProblemHelpingDialogDataModel.Create(null, _dataModel);
            new ProblemHelpingDialog(problemReportModel).ShowDialog();
        }

        /// <summary>
        /// The session info comes from the button's DataContext, and the popup closes even when
        /// none is found.
        /// </summary>
        private void LastMethod_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                var sessionInfo = ((Button)sender).DataContext as CaptureSessionInfo;
                if (sessionInfo != null)
                {
                    StartSession(sessionInfo);
                }
            }
            IsOpen = false;
        }

        /// <summary>
        /// The site hint control raises this event with the chosen CaptureSessionInfo as the
        /// original source.
        /// </summary>
        private void SiteHintControl_SiteHintSelected(object sender, RoutedEventArgs e)
        {
            var sessionInfo = e.OriginalSource as CaptureSessionInfo;
            if (sessionInfo!= null)
            {
                StartSession(sessionInfo);
            }
            IsOpen = false;
        }

        private void showMoreSites_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.Sites.ShowAllSites();
        }
    }
}
