/*
 * Hosts the capture browser for video recording and switches the main window between wide and
 * normal tab layouts. The panel takes its view model from the first DataContext that is a
 * CaptureVideoBaseViewModel. Each time it becomes visible it either widens the tab, if recording
 * has started, or sets up the active session and creates the capture browser. Hiding the panel
 * restores the normal layout. Public methods let other code find, remove, add or navigate the
 * browser holder kept in browserHolderContainer.
 */
using TormeraCapture.Shared.InternalRecording;
using CytaRo.TabCapture.Shared;
using CytaRo.TabCapture.Shared.View.CaptureWebBrowser;
using CytaRo.TabCapture.Video.ViewModel;
using ManagedInterfaces;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View
{
    public partial class RecordingPreviewPanel : UserControl
    {
        private CaptureVideoBaseViewModel baseViewModel;
        /// <summary>
        /// Set by AddCaptureBrowserToView and reused when the panel is shown again during a
        /// recording, so the wide view keeps the same panel choice.
        /// </summary>
        private bool hideMOPanels;

        public RecordingPreviewPanel()
        {
            this.InitializeComponent();

            // Insert code required on object creation below this point.
            this.DataContextChanged += this.Control_DataContextChanged;
            this.IsVisibleChanged += this.Control_IsVisibleChanged;
        }

        /// <summary>
        /// A DataContext that is not a CaptureVideoBaseViewModel makes Init receive null, so the
        /// handler stays subscribed and waits for a later change.
        /// </summary>
        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext != null)
                this.Init(this.DataContext as CaptureVideoBaseViewModel);
        }


        private void Init(CaptureVideoBaseViewModel baseViewModel)
        {
            if (baseViewModel != null)
            {
                // Unsubscribing binds the panel to the first valid view model, and later
                // DataContext changes are ignored.
                this.DataContextChanged -= this.Control_DataContextChanged;
                this.baseViewModel = baseViewModel;
            }
        }

        private void Control_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Visibility changes that happen before a view model is bound are ignored.
            if (this.baseViewModel != null)
            {
                if (this.IsVisible)
                {

                    // During a recording the session and browser setup is skipped, and the view is
                    // only widened again with the remembered panel flag.
                    if (this.baseViewModel.InternalRecording.IsRecordingStarted())
                    {
                        this.MakeVideoTabWide(true, this.hideMOPanels);
                    }
                    else
                    {
                        this.AddCaptureBrowserToView();
                    }
                }
                else
                {
                    // Hiding always restores the normal layout, with the panels shown.
                    this.MakeVideoTabWide(false, false);
                }
            }

        }

        private void AddCaptureBrowserToView()
        {
            LogHelper.Info(nameof(RecordingPreviewPanel), nameof(AddCaptureBrowserToView), "Set active session");
            var internalRecording = this.baseViewModel.InternalRecording;
            // Init and SetActiveSession run before ActiveSessionInfo is read, because the session
            // info is read from the active session.
            internalRecording.Init();
            internalRecording.SetActiveSession();
            var sessionInfo = internalRecording.ActiveSessionInfo;

            if (sessionInfo != null)
            {
                LogHelper.Info(nameof(RecordingPreviewPanel), nameof(AddCaptureBrowserToView), "Selected SiteSourceKey is - " + (sessionInfo.SiteSourceKey ?? "Null"));

                LogHelper.Info(nameof(RecordingPreviewPanel), nameof(AddCaptureBrowserToView), "Make video tab wide");

                //show/hide axillary MO panels
                this.hideMOPanels = !internalRecording.ActiveSessionInfo.SupportDirectLinkDownload;

                this.MakeVideoTabWide(true, this.hideMOPanels);

                LogHelper.Info(nameof(RecordingPreviewPanel), nameof(AddCaptureBrowserToView), "Create capture browser");

                var browserHolder = this.browserHolder.GetBrowserHolder();
                // The holder from the browserHolder element is passed to PanelActivated before the
                // capture browser is created.
                internalRecording.BrowserHolders.PanelActivated(browserHolder);
                var internalBrowser = internalRecording.ActiveSessionInfo.InternalBrowser;
                var captureWebBrowser = internalRecording.CaptureBrowser as CaptureWebBrowser;
                var activeCaptureVideoData = this.baseViewModel.CaptureVideoDataModel.VideoRecording;

                //If we have a detected url this should be navigated to instead of the sites default.
                var siteUrlToBeLoadedToBrowser = string.IsNullOrEmpty(activeCaptureVideoData.DetectedSiteUrl) ? sessionInfo.SiteUrl : activeCaptureVideoData.DetectedSiteUrl;

                LogHelper.Info(nameof(RecordingPreviewPanel), nameof(this.AddCaptureBrowserToView), "Url to navigate is - " + siteUrlToBeLoadedToBrowser);

                InternalBrowserOperations.CreateCaptureBrowser(internalBrowser, captureWebBrowser, siteUrlToBeLoadedToBrowser, false);

                LogHelper.Info(nameof(RecordingPreviewPanel), nameof(AddCaptureBrowserToView), "Set navigation monitor");

                // The navigation monitor is attached only after the browser has been created.
                captureWebBrowser.SetNavigationMonitor(internalRecording.BrowserNavigation);
            }
            else
            {
                LogHelper.Info(nameof(RecordingPreviewPanel), nameof(AddCaptureBrowserToView), "InternalRecording does not contain the needed VideoSession or SessionInfo");
            }
        }

        private void MakeVideoTabWide(bool wide, bool hideMOPanels)
        {
            // Any exception is logged and swallowed, including the one thrown when the main window
            // is not a MainWnd, so the visibility handler never throws from here.
            try
            {
                LogHelper.Info(nameof(RecordingPreviewPanel), nameof(this.MakeVideoTabWide), $"Call {nameof(this.MakeVideoTabWide)}(wide={wide}, hideMOPanels={hideMOPanels})");

                (Application.Current.MainWindow as MainWnd).ActivateWideTabView(wide, hideMOPanels);
            }
            catch(Exception ex)
            {
                LogHelper.Error(nameof(RecordingPreviewPanel), nameof(this.MakeVideoTabWide), "An error occurred in MakeVideoTabWide(...) method. Error message: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns the first child implementing IInternalBrowserHolder, or null when there is none.
        /// </summary>
        public IInternalBrowserHolder GetBrowserHolder()
        {
            foreach (UIElement child in this.browserHolderContainer.Children)
            {
                if (child is IInternalBrowserHolder holder)
                    return holder;
            }

            return null;
        }

        /// <summary>
        /// Returns true whether or not a holder was found and removed.
        /// </summary>
        public bool CutBrowserHolder()
        {
            var browserHolder = this.GetBrowserHolder();
            if (browserHolder != null)
            {
                this.browserHolderContainer.Children.Remove(browserHolder as UIElement);
            }

            return true;
        }

        /// <summary>
        /// Appends without checking for an existing holder, and GetBrowserHolder returns the first
        /// match, so an earlier holder still takes precedence.
        /// </summary>
        public bool InsertBrowserHolder(UserControl browserHolder)
        {
            this.browserHolderContainer.Children.Add(browserHolder);

            return true;
        }

        /// <summary>
        /// Does nothing when the container holds no browser holder.
        /// </summary>
        public void NavigateToUrl(string url)
        {
            var browserHolder = this.GetBrowserHolder();
            browserHolder?.NavigateToUrl(url);
        }
    }
}
