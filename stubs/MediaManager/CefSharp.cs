// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace CefSharp
{
    public partial class Cef
    {

        public static object CefSharpVersion { get; set; }

        public static object CefVersion { get; set; }

        public static object ChromiumVersion { get; set; }

        /// <summary>
        /// Here only sets IsInitialized, unlike CefSharp, whose Initialize also starts Chromium and
        /// returns whether it succeeded.
        /// </summary>
        public static void Initialize(CefSharp.CefSettings settings)
        {
            IsInitialized = true;
        }

        public static bool IsInitialized { get; set; }
        public static void Shutdown()
        {
        }
    }

    public partial class CefJsDialogType
    {
    }

    public partial class CefSettings
    {
        public CefSharp.CefCommandLineArgs CefCommandLineArgs { get; set; } = new CefSharp.CefCommandLineArgs();
    }

    public partial interface IBrowser
    {
    }

    public partial interface IFrame
    {
    }

    public partial interface IRequest
    {
        CefSharp.UrlInfo Url { get; set; }
    }

    public partial interface IWebBrowser
    {
    }

    public partial class CefCommandLineArgs
    {

        public void Add(string arg1, string arg2)
        {
        }
        public void Remove(string arg1)
        {
        }
    }

    public partial class UrlInfo
    {
        public bool StartsWith(string arg1)
        {
            return default;
        }
    }

}
