/*
 * Adapts the WebView2-based browser base class to the capture browser interface. Most public
 * methods forward to base members. It also stores a command line and a script that is re-run after
 * every completed navigation, and exposes a host object to page script. It forwards URL and
 * history changes to an optional navigation monitor, which can be attached, detached, reset and
 * restarted after browsing data is cleared.
 */
using TormeraCapture.Shared.InternalRecording;
using CytaRo.Common.Chromium;
using TormeraCapture.Shared.Interfaces;
using TormeraCapture.Shared.WebView2;
using ManagedInterfaces;
using System;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;

namespace CytaRo.TabCapture.Shared.View.CaptureWebBrowser
{
    /// <summary>
    /// WebView2 control
    /// </summary>
    public class CaptureWebBrowser : TormeraWebBrowser, ICaptureBrowser
    {
        /// <summary>
        /// Optional; every use is null-checked, so the browser works with no monitor attached.
        /// </summary>
        private IBrowserNavigation urlMonitor;
        private string commandLine = string.Empty;
        /// <summary>
        /// Script re-run after each completed navigation; set by SetJSCode or CreateCaptureBrowser.
        /// </summary>
        private string jsCode = string.Empty;
        /// <summary>
        /// Exposed to page script under the name "captureEventsBinding" after each completed
        /// navigation.
        /// </summary>
        private WebView2CaptureEventsBindings captureEventsBinding = new WebView2CaptureEventsBindings();

        #region Constructor

        public CaptureWebBrowser() : base(WebBrowserType.Capture, false) { }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clears the bindings' state and stops and resets the monitor; the monitor is started
        /// again in ClearBrowsingDataCompleted.
        /// </summary>
        public void Reset()
        {
            captureEventsBinding.Reset();
            urlMonitor?.Stop();
            urlMonitor?.Reset();
        }

        public bool IsCaptureBrowserCreated()
        {
            return IsBrowserCreated();
        }

        public bool IsBrowserInitializationCompleted()
        {
            return InitializationState == WebBrowserInitializationState.Completed;
        }

        public bool AnyBrowsersCreated()
        {
            return ActiveWebView2Storage.Instance.HasItemsInBag();
        }

        public bool AreCommandLineArgumentsEquals(string commandLineArguments)
        {
            return AreCurrentCommandLineArgumentsEquals(commandLineArguments);
        }

        /// <summary>
        /// The command line and script are stored before creation, so the first completed
        /// navigation already runs the new script.
        /// </summary>
        public async Task CreateCaptureBrowser(string commandLine, string jsCode, string url = null)
        {
            SetCommandLine(commandLine);
            SetJSCode(jsCode);

            await CreateBrowser(commandLine, url);
        }

        /// <summary>
        /// Leaves any script stored earlier in place, so it still runs after navigations.
        /// </summary>
        public async Task CreateDefaultCaptureBrowser()
        {
            await CreateBrowser(string.Empty);
        }

        public async Task CloseCaptureBrowser(bool closeAll = false)
        {
            await CloseBrowser(closeAll);
        }

        public void SetCommandLine(string commandLine)
        {
            this.commandLine = commandLine;
        }

        public void SetJSCode(string jsCode)
        {
            this.jsCode = jsCode;
        }

        /// <summary>
        /// Runs the script once, now, without storing it and without awaiting the result; empty or
        /// null input is ignored.
        /// </summary>
        public void RunJSCode(string jsCode)
        {
            if (!string.IsNullOrEmpty(jsCode))
            {
                ExecuteScriptAsync(jsCode);
            }
        }

        public void NavigateToUrl(string url, bool isInitialNavigate = false)
        {
            NavigateTo(url, isInitialNavigate);
        }

        public string GetActualUrl()
        {
            return GetCurrentUrl();
        }

        public async Task<string> GetActualCookies(string url)
        {
            return await GetCookies(url);
        }

        public async Task<string> GetCurrentLocalStorageBase64()
        {
            // ExecuteScriptAsync returns a JSON-encoded result, so the Base64 string arrives
            // wrapped in double quotes. Base64 text contains no quotes, so trimming them leaves
            // the plain value.
            var localStorage = await ExecuteScriptAsync("btoa(JSON.stringify(localStorage))");
            return localStorage.Trim('\"');
        }

        public async Task<string> GetCurrentSessionStorageBase64()
        {
            // Same quote trimming as for local storage.
            var localStorage = await ExecuteScriptAsync("btoa(JSON.stringify(sessionStorage))");
            return localStorage.Trim('\"');
        }

        #endregion

        #region Events

        protected override void TormeraWebBrowser_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            base.TormeraWebBrowser_NavigationStarting(sender, e);
            // The starting URI reaches the monitor before the navigation finishes.
            NotifyUrlChanged(e.Uri);
        }

        protected override void TormeraWebBrowser_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            base.TormeraWebBrowser_NavigationCompleted(sender, e);

            // Registered before the stored script runs, so that script can reach the host object.
            AddHostObjectToScript("captureEventsBinding", captureEventsBinding);

            // Executes the custom JavaScript, if it exists.
            if (!string.IsNullOrEmpty(jsCode))
            {
                ExecuteScriptAsync(jsCode);
            }
        }

        /// <summary>
        /// Converts a missing source to an empty string so the monitor never receives null.
        /// </summary>
        protected override void TormeraWebBrowser_SourceChanged(object sender, CoreWebView2SourceChangedEventArgs e)
        {
            if (sender is Microsoft.Web.WebView2.Wpf.WebView2 webView)
            {
                NotifyUrlChanged(webView.Source?.ToString() ?? string.Empty);
            }
        }

        private void NotifyUrlChanged(string url)
        {
            urlMonitor?.NavigatingUrlChanged(url);
        }

        protected override void CoreWebView2_HistoryChanged(object sender, object e)
        {
            urlMonitor?.UpdateNavigationButtons();
        }
        #endregion Events

        #region URL Monitoring

        public void SetNavigationMonitor(BrowserNavigationComponent urlMonitor)
        {
            this.urlMonitor = urlMonitor;
        }

        public void DetachNavigationMonitor()
        {
            urlMonitor = null;
        }

        /// <summary>
        /// Once the clear finishes, the monitor is restarted and given the current URL and button
        /// states.
        /// </summary>
        protected override void ClearBrowsingDataCompleted()
        {
            base.ClearBrowsingDataCompleted();
            if (urlMonitor != null)
            {
                urlMonitor.Start();
                urlMonitor.NavigatingUrlChanged(GetActualUrl());
                urlMonitor.UpdateNavigationButtons();
            }
        }

        public async Task ClearBrowsingData()
        {
            await ClearBrowsingDataAsync();
        }

        public bool BrowserCanGoBack()
        {
            return CanGoBack();
        }

        public bool BrowserCanGoForward()
        {
            return CanGoForward();
        }

        public bool BrowserCanReload()
        {
            return CanReload();
        }

        public void BrowserGoBack()
        {
            GoBack();
        }

        public void BrowserGoForward()
        {
            GoForward();
        }

        public void BrowserReload()
        {
            Reload();
        }
        #endregion
    }
}
