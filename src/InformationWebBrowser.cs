
/*
 * Browser control whose base is fixed to the Information type.
 */
namespace CytaRo
{
    public class InformationWebBrowser : TormeraWebBrowser
    {
        public InformationWebBrowser() : base(WebBrowserType.Information, true)
        {
        
        }
    }
}
