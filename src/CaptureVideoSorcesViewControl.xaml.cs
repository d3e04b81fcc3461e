/*
 * Lists capture sources and starts a capture session for the one the user picks.
 * SetViewModelParameters supplies the view model that is used to find a session for the chosen
 * method and to record the last started session.
 */
namespace CytaRo
{
    using System.Windows;
    using System.Windows.Controls;
    using Capture;

    /// <summary>
    /// Interaction logic for CaptureVideoSorcesViewControl.xaml
    /// </summary>
    public partial class CaptureVideoSorcesViewControl : UserControl
    {
        #region Public methods

        public CaptureVideoSorcesViewControl()
        {
            this.InitializeComponent();
        }

        public void SetViewModelParameters(ICaptureDataModel dataModel, ChooseVideoSourceViewModel chooseSourceViewModel)
        {
            this.dataModel = dataModel;
            this.chooseSourceViewModel = chooseSourceViewModel;
            this.DataContext = chooseSourceViewModel;
        }
        #endregion

        #region Private and protected methods

        private void SiteInfoGroup_SiteInfoGroupSelected(object sender, RoutedEventArgs e)
        {
            // Selection events routed up from child elements are ignored unless they come from a
            // CaptureSessionInfoGroup.
            var siteInfoGroup = e.OriginalSource as CaptureSessionInfoGroup;

            if (siteInfoGroup != null)
            {
                // Groups with left and right sites start their left site here; other groups start
                // their center site.
                CaptureSessionInfo info = siteInfoGroup.HasLeftRightSites ? siteInfoGroup.LeftSite : siteInfoGroup.CenterSite;
                this.StartSession(info);
            }
        }


        private void StartSession(CaptureSessionInfo sessionInfo)
        {
            // Taking the information about desired session, ready to show it (open browser)
            this.videoSession = this.chooseSourceViewModel.GetVideoSession(sessionInfo.Method);
            // The window is hidden only for the SimpleBrowser and Chromium methods; every other
            // method keeps it shown.
            bool hideWindow = (sessionInfo.Method == CaptureSessionMethod.SimpleBrowser || sessionInfo.Method == CaptureSessionMethod.Chromium);

            if (this.videoSession != null)
            {
                this.chooseSourceViewModel.VideoSitesFactory.LastSessionInfo = sessionInfo;
                this.videoSession.startCaptureSession(sessionInfo, hideWindow);
            }
            else
            {
                // When the view model has no session for the method, nothing starts and
                // LastSessionInfo is reset, so it never points at a session that was not started.
                this.chooseSourceViewModel.VideoSitesFactory.LastSessionInfo = null;
            }
        }
       
        #endregion

        private CaptureSession videoSession;
        private ICaptureDataModel dataModel = null;
        private ChooseVideoSourceViewModel chooseSourceViewModel = null;


        private void showAllSourcesButton_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the search query is this handler's only effect.
            this.chooseSourceViewModel.VideoSitesFactory.SearchQuery = string.Empty;
        }
    }
}
