using CefSharp;
using CefSharp.Wpf;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.Utils;
using CytaRo.Common.Chromium;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CytaRo
{
    /// <summary>
    /// A CEF browser that blocks popups and JavaScript dialogs unless a subclass overrides these
    /// hooks.
    /// </summary>
    public class TormeraWebBrowser : ChromiumWebBrowser, ITormeraWebBrowser
    {
        public TormeraWebBrowser()
        {
            RequestHandler = new TormeraWebBrowserRequestHandler(this);
            MenuHandler = new TormeraWebBrowserMenuHandler();
            LifeSpanHandler = new TormeraWebBrowserLifeSpanHandler(this);
            JsDialogHandler = new TormeraWebBrowserJsDialogHandler(this);

            // Called after the handlers are set. CEF starts only once per process; later calls
            // return early.
            checkInitCef();
        }

        /// <summary>
        /// A browser of the given type. With createOnLoad the browser is created as soon as the
        /// control is loaded; otherwise its owner calls CreateBrowser.
        /// </summary>
        public TormeraWebBrowser(WebBrowserType browserType, bool createOnLoad) : this()
        {
            BrowserType = browserType;
            if (createOnLoad)
                Loaded += async (sender, e) => await CreateBrowser(string.Empty);
        }

        public WebBrowserType BrowserType { get; private set; }

        public WebBrowserInitializationState InitializationState { get; private set; }

        private string currentCommandLine;
        private bool browserCreated;

        /// <summary>
        /// Creates the browser (once), registers it among the active browsers and opens the url
        /// when one is given. CEF reads its command line only when it starts (checkInitCef), so
        /// the arguments are kept to compare them with later requests.
        /// </summary>
        public Task CreateBrowser(string commandLine, string url = null)
        {
            if (!browserCreated)
            {
                InitializationState = WebBrowserInitializationState.Started;
                try
                {
                    checkInitCef();
                    currentCommandLine = commandLine ?? string.Empty;
                    browserCreated = true;
                    ActiveWebView2Storage.Instance.Add(this);
                    InitializationState = WebBrowserInitializationState.Completed;
                }
                catch (Exception ex)
                {
                    Logger.Instance().WriteLog(LogLevels.Error, "TormeraWebBrowser.CreateBrowser: " + ex.Message);
                    InitializationState = WebBrowserInitializationState.Failed;
                }
                InitializationCompleted?.Invoke(this, EventArgs.Empty);
            }
            if (!string.IsNullOrEmpty(url))
                NavigateTo(url, true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Closes this browser, or with closeAll every active browser.
        /// </summary>
        public Task CloseBrowser(bool closeAll = false)
        {
            var browsers = closeAll ? ActiveWebView2Storage.Instance.GetItemsFromBag() : new List<TormeraWebBrowser> { this };
            foreach (var browser in browsers)
                browser.close();
            return Task.CompletedTask;
        }

        private void close()
        {
            if (!browserCreated)
                return;
            Address = "about:blank";
            browserCreated = false;
            InitializationState = WebBrowserInitializationState.Unset;
            ActiveWebView2Storage.Instance.Remove(this);
        }

        public bool IsBrowserCreated()
        {
            return browserCreated;
        }

        public bool AreCurrentCommandLineArgumentsEquals(string commandLineArguments)
        {
            return string.Equals(currentCommandLine, commandLineArguments ?? string.Empty);
        }

        public void NavigateTo(string url, bool isInitialNavigate = false)
        {
            Address = url;
        }

        public string GetCurrentUrl()
        {
            return Address;
        }

        /// <summary>
        /// Runs the script in the page and returns its result as text (null when it gave none).
        /// </summary>
        public async Task<string> ExecuteScriptAsync(string script)
        {
            JavascriptResponse response = await EvaluateScriptAsync(script);
            return response?.Result?.ToString();
        }

        /// <summary>
        /// The url's cookies as one "name=value; name=value" string.
        /// </summary>
        public async Task<string> GetCookies(string url)
        {
            var cookies = await Cef.GetGlobalCookieManager().VisitUrlCookiesAsync(url, true);
            return string.Join("; ", cookies.Select(c => c.Name + "=" + c.Value));
        }

        public async Task ClearBrowsingDataAsync()
        {
            await Cef.GetGlobalCookieManager().DeleteCookiesAsync();
            ClearBrowsingDataCompleted();
        }

        public void AddHostObjectToScript(string name, object hostObject)
        {
            if (!JavascriptObjectRepository.IsBound(name))
                JavascriptObjectRepository.Register(name, hostObject, true);
        }

        /// <summary>
        /// Opens, in the default browser, the page from which the WebView2 runtime is installed.
        /// </summary>
        public static void NavigateToMissingWebView2SupportLink()
        {
            BrowserHelper.OpenUrl(MissingWebView2SupportLink);
        }
        private const string MissingWebView2SupportLink = "https://developer.microsoft.com/microsoft-edge/webview2/";

        protected virtual void ClearBrowsingDataCompleted()
        {
        }

        protected virtual void CoreWebView2_HistoryChanged(object sender, object e)
        {
        }

        protected virtual void TormeraWebBrowser_SourceChanged(object sender, Microsoft.Web.WebView2.Core.CoreWebView2SourceChangedEventArgs e)
        {
            sourceChangedHandler?.Invoke(e);
        }

        protected virtual void TormeraWebBrowser_NavigationCompleted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs e)
        {
            navigationCompletedHandler?.Invoke(e);
        }

        protected virtual void TormeraWebBrowser_NavigationStarting(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs e)
        {
            navigationStartingHandler?.Invoke(e);
        }

        /// <summary>
        /// Raised once CreateBrowser has finished, whether it succeeded or not: InitializationState
        /// tells which.
        /// </summary>
        public event EventHandler InitializationCompleted;

        private Action<Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs> navigationStartingHandler;
        private Action<Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs> navigationCompletedHandler;
        private Action<Microsoft.Web.WebView2.Core.CoreWebView2SourceChangedEventArgs> sourceChangedHandler;

        /// <summary>
        /// The owner's handlers of the navigation start and end; null detaches a handler.
        /// </summary>
        public void SetNavigationHandlers(Action<Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs> starting,
            Action<Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs> completed)
        {
            navigationStartingHandler = starting;
            navigationCompletedHandler = completed;
        }

        /// <summary>
        /// The owner's handler of a change of the page's url; null detaches it.
        /// </summary>
        public void SetSourceChangedHandler(Action<Microsoft.Web.WebView2.Core.CoreWebView2SourceChangedEventArgs> changed)
        {
            sourceChangedHandler = changed;
        }

        /// <summary>
        /// Mutes or unmutes the page's sound (nothing to do while no browser is created).
        /// </summary>
        public void SetMuted(bool muted)
        {
            this.GetBrowserHost()?.SetAudioMuted(muted);
        }

        /// <summary>
        /// Clears the cookies and stored data of every site.
        /// </summary>
        public async void ClearAllBrowserData()
        {
            await ClearBrowsingDataAsync();
        }

        /// <summary>
        /// Amazon's pages are patched before the first navigation. The patch concerns the WebView2
        /// control; the CEF browser loads them as they are, so there is nothing to apply here.
        /// </summary>
        public Task PatchForAmazon()
        {
            return Task.CompletedTask;
        }

        public static void checkInitCef()
        {
            using (new ScopedTraceNET("TormeraWebBrowser.checkInitCef"))
            {
            if (Cef.IsInitialized)
                return;

            var settings = new CefSettings();
            //factory plugins ends up showing pop up licensing message
            settings.CefCommandLineArgs.Remove("enable-system-flash");
            settings.CefCommandLineArgs.Add("user-data-dir", "C:/temp");


            Cef.Initialize(settings);
            }
        }

        /// <summary>
        /// Returning false lets every navigation go ahead. Subclasses override this to block one.
        /// </summary>
        public virtual bool onBeforeBrowse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, bool isRedirect)
        {
            
            return false;
        }

        /// <summary>
        /// Popups are off by default; OnBeforePopup then cancels them.
        /// </summary>
        public virtual bool canOpenPopup()
        {
            return false;
        }

        public event RoutedEventHandler CloseRequested
        {
            add { AddHandler(CloseRequestedEvent, value); }
            remove { RemoveHandler(CloseRequestedEvent, value); }
        }

        protected void raiseCloseRequestedEvent()
        {
            // Raised through the dispatcher, because CEF callbacks can come on a non-UI thread and
            // routed events must be raised on the UI thread.
            UIDispatcher.BeginInvoke(delegate
            {
                var newEventArgs = new RoutedEventArgs(TormeraWebBrowser.CloseRequestedEvent, this);
                this.RaiseEvent(newEventArgs);
            });
        }
        public static readonly RoutedEvent CloseRequestedEvent = EventManager.RegisterRoutedEvent("CloseRequested", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(TormeraWebBrowser));

        private static readonly double InvalidZoomLevel = 9999;
        private Nullable<double> delayedZoomLevel = null;

        /// <summary>
        /// Converts a scale factor into CEF's log base 1.2 zoom level, clamped to 0.1–10. For
        /// example, 1.0 gives level 0 and 1.44 gives level 2.
        /// </summary>
        public void setZoomPercentage(double zoomPerc)
        {
            //default 100%
            if (zoomPerc < 0.1)
                zoomPerc = 0.1;

            if (zoomPerc > 10)
                zoomPerc = 10;

            double zoomLevel = Math.Log(zoomPerc, 1.2);

            setZoomLevel(zoomLevel);
        }

        /// <summary>
        /// Before the browser is ready the level is only stored, and OnIsBrowserInitializedChanged
        /// applies it later.
        /// </summary>
        public void setZoomLevel(double zoomLevel)
        {
            if (this.IsBrowserInitialized)
                base.ZoomLevel = zoomLevel;
            else
                delayedZoomLevel = zoomLevel;
        }

        protected override void OnIsBrowserInitializedChanged(bool oldValue, bool newValue)
        {
            base.OnIsBrowserInitializedChanged(oldValue, newValue);
            if (newValue)
            {
                // A null delayed zoom maps to the 9999 value, meaning none is pending.
                double zoomLevel = delayedZoomLevel.GetValueOrDefault(InvalidZoomLevel);
                if (zoomLevel != InvalidZoomLevel)
                {
                    base.ZoomLevel = zoomLevel;
                    // This only resets the local copy; delayedZoomLevel keeps its value.
                    zoomLevel = InvalidZoomLevel;
                }
            }
        }
    }

    class TormeraWebBrowserLifeSpanHandler : ILifeSpanHandler
    {
        ITormeraWebBrowser webBrowser;
        public TormeraWebBrowserLifeSpanHandler( ITormeraWebBrowser webBrowser )
        {
            this.webBrowser = webBrowser;
        }

        public bool DoClose(IWebBrowser browserControl, IBrowser browser)
        {
            return false;
        }

        public void OnAfterCreated(IWebBrowser browserControl, IBrowser browser)
        {
        }

        public void OnBeforeClose(IWebBrowser browserControl, IBrowser browser)
        {
        }
        
        /// <summary>
        /// Returning true cancels the built-in popup. When popups are allowed, the target is opened
        /// by BrowserHelper instead of in a CEF window.
        /// </summary>
        public bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser)
        {
            newBrowser = null;
            bool openPopup = webBrowser.canOpenPopup();
            if (!openPopup)
            {
                return true;
            }
            bool openInNewTab = true;
            if (openInNewTab)
            {
                BrowserHelper.OpenUrl(targetUrl);
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
