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

        public TormeraWebBrowser(object login, bool arg2)
        {
        }

        public TormeraWebBrowser()
        {
        }
    }



}
