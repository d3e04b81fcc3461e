// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraWebBrowsers
{
    public partial class TormeraWebBrowser
    {

        public void CloseBrowser()
        {
        }

        public System.Threading.Tasks.Task<string> ExecuteScriptAsync(string arg1)
        {
            return default;
        }

        public void NavigateTo(string link)
        {
        }
        public void SetNavigationHandlers(object arg1, System.Action<object> arg2)
        {
        }

        public void Reload()
        {
        }

        public void GoForward()
        {
        }

        public void GoBack()
        {
        }

        public bool CanReload()
        {
            return default;
        }

        public bool CanGoForward()
        {
            return default;
        }

        public bool CanGoBack()
        {
            return default;
        }

        public System.Threading.Tasks.Task ClearBrowsingDataAsync()
        {
            return default;
        }

        public System.Threading.Tasks.Task<string> GetCookies(string url)
        {
            return default;
        }

        public string GetCurrentUrl()
        {
            return default;
        }

        public System.Threading.Tasks.Task CreateBrowser(string commandLine, string url)
        {
            return default;
        }

        public bool AreCurrentCommandLineArgumentsEquals(string commandLineArguments)
        {
            return default;
        }

        public bool IsBrowserCreated()
        {
            return default;
        }

        protected virtual void ClearBrowsingDataCompleted()
        {
        }

        protected virtual void CoreWebView2_HistoryChanged(object sender, object e)
        {
        }

        protected virtual void TormeraWebBrowser_SourceChanged(object sender, Microsoft.Web.WebView2.Core.CoreWebView2SourceChangedEventArgs e)
        {
        }

        protected virtual void TormeraWebBrowser_NavigationCompleted(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationCompletedEventArgs e)
        {
        }

        protected virtual void TormeraWebBrowser_NavigationStarting(object sender, Microsoft.Web.WebView2.Core.CoreWebView2NavigationStartingEventArgs e)
        {
        }


        public TormeraWebBrowser()
        {
        }

        public void AddHostObjectToScript(string arg1, TormeraCapture.Shared.WebView2.WebView2CaptureEventsBindings captureEventsBinding)
        {
        }

        public TormeraWebBrowser(TormeraWebBrowsers.WebBrowserType browserType, bool arg2)
        {
        }


    }

    public enum WebBrowserInitializationState
    {
        Created,
    }

    public enum WebBrowserType
    {
        Login,
        CaptureBrowser,
    }

}
