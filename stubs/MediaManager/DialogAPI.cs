// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Dialog_API
{
    public partial class DialogAPI
    {

        public void ShowPreBuyDialog(TormeraComponents.preBuyNowFeatures feature, out bool value)
        {
            value = default;
        }

        public void SetAfterCloseAction_UpdateTormera()
        {
        }

        public void SetAfterCloseActionID(string actionId)
        {
        }

        public void GetAction(Dialog_API.ActionIDObject act)
        {
        }

        public Dialog_API.ActionIDObject getActionIDObject(string actionId)
        {
            return default;
        }

        public void openBuyNowDialog(bool noPluginCheckAndForceToShow)
        {
        }
        public Dialog_API.DialogAPI.FreewareAds GetFreewareAds()
        {
            return new Dialog_API.DialogAPI.FreewareAds();
        }

        public partial class FreewareAds
        {

            public BelsaTra.Utils.InAppAdCollection InAppAds { get; set; }
            public Dialog_API.DialogAPI.MenuAds MenuAds { get; set; } = new Dialog_API.DialogAPI.MenuAds();
        }


        public partial class MenuAds
        {
            public bool TryGetValue(string menuKey, out Dialog_API.FreewareAds.MenuAd menuAd)
            {
                menuAd = default;
                return default;
            }
        }

        public static bool parseActionUrl(CefSharp.UrlInfo url, out string actionId)
        {
            actionId = default;
            return default;
        }
    }
}
