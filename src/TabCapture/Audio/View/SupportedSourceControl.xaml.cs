/*
 * Shows one supported capture source and lets the user open it. The host sets SessionInfo,
 * Browsers and ExistsInMultiGroup. The app link launches the session's player app. A browser link
 * wraps its SiteHintBrowser in a CompatibleBrowser and starts it at the session's site URL with
 * the capture audio enabler. A running, sandboxable browser that is not already running without a
 * sandbox gets a restart dialog first, and starts only when the user picks Restart.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Capture;
using TormeraCapture.Shared.Browsers;
using BelsaTra.RSControls;

namespace CytaRo.TabCapture.Audio.View
{
    /// <summary>
    /// Interaction logic for SupportedSourceControl.xaml
    /// </summary>
    public partial class SupportedSourceControl : UserControl
    {
        public static readonly DependencyProperty ExistsInMultiGroupProperty =
            DependencyProperty.Register("ExistsInMultiGroup",
            typeof(bool),
            typeof(SupportedSourceControl),
            new System.Windows.UIPropertyMetadata(false));

        /// <summary>
        /// Has no default value, so it stays null until the host sets it; both click handlers
        /// dereference it.
        /// </summary>
        public static readonly DependencyProperty SessionInfoProperty =
            DependencyProperty.Register("SessionInfo",
            typeof(CaptureSessionInfo),
            typeof(SupportedSourceControl));

        public static readonly DependencyProperty BrowsersProperty =
            DependencyProperty.Register("Browsers",
            typeof(List<SiteHintBrowser>),
            typeof(SupportedSourceControl));

        public bool ExistsInMultiGroup
        {
            get { return (bool)GetValue(ExistsInMultiGroupProperty); }
            set { SetValue(ExistsInMultiGroupProperty, value); }
        }

        public CaptureSessionInfo SessionInfo
        {
            get { return (CaptureSessionInfo)GetValue(SessionInfoProperty); }
            set { SetValue(SessionInfoProperty, value); }
        }

        public List<SiteHintBrowser> Browsers
        {
            get { return (List<SiteHintBrowser>)GetValue(BrowsersProperty); }
            set { SetValue(BrowsersProperty, value); }
        }

        public SupportedSourceControl()
        {
            this.InitializeComponent();
        }

        private void StartAppLink_Click(object sender, RoutedEventArgs e)
        {
            // Does nothing when the session has no player app.
            if (this.SessionInfo.HasPlayerApp)
            {
                this.SessionInfo.PlayerApp.Launch();
            }
        }

        private void StartBrowserLink_Click(object sender, RoutedEventArgs e)
        {
            // The click is ignored unless the sender is a Hyperlink whose DataContext is a
            // SiteHintBrowser.
            Hyperlink link = sender as Hyperlink;
            if (link != null)
            {
                SiteHintBrowser siteHintBrowser = link.DataContext as SiteHintBrowser;
                if (siteHintBrowser != null)
                {
                    CompatibleBrowser browser = new CompatibleBrowser(siteHintBrowser);

                    this.StartBrowser(browser);
                }
            }
        }

        private void StartBrowser(CompatibleBrowser browser)
        {
            // Only this combination needs a restart; a stopped browser, a browser that cannot be
            // sandboxed, or one already running without a sandbox starts directly below.
            if (browser.IsRunning
                && browser.IsSandboxable
                && !browser.IsRunningWithNoSandbox)
            {
                // Offer to restart the browser with / without capture audio option
                RestartBrowserWithCaptureAudioOptionsDialog dlg =
                    new RestartBrowserWithCaptureAudioOptionsDialog(this.SessionInfo.SiteName, browser)
                    {
                        Owner = Application.Current.MainWindow
                    };

                dlg.ShowDialog();
                // ResultAction stays Cancel unless OK was pressed, so closing the dialog starts
                // nothing.
                if (dlg.ResultAction == RestartBrowserWithCaptureAudioOptionsAction.Restart)
                {
                    // IsRunning is read again here, so a browser closed while the dialog was open
                    // is started without a restart.
                    browser.Start(this.SessionInfo.SiteUrl, restart: browser.IsRunning, addCaptureAudioEnabler: true);
                }
            }
            else
            {
                browser.Start(this.SessionInfo.SiteUrl, restart: false, addCaptureAudioEnabler: true);
            }
        }
    }
}
