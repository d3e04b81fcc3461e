// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace DialogAPI
{
    public partial class Instance
    {

        public static void ShowPreBuyDialog(TormeraComponents.preBuyNowFeatures feature, out bool value)
        {
            value = default;
        }

        public static void SetAfterCloseAction_UpdateTormera()
        {
        }

        public static void SetAfterCloseActionID(string actionId)
        {
        }

        public static void GetAction(Dialog_API.ActionIDObject act)
        {
        }

        public static Dialog_API.ActionIDObject getActionIDObject(string actionId)
        {
            return default;
        }

        public static void openBuyNowDialog(bool noPluginCheckAndForceToShow)
        {
        }
        public static DialogAPI.FreewareAds GetFreewareAds()
        {
            return default;
        }
    }

    public partial class FreewareAds
    {

        public BelsaTra.Utils.InAppAdCollection InAppAds { get; set; }
        public DialogAPI.MenuAds MenuAds { get; set; }
    }


    public partial class MenuAds
    {
        public bool TryGetValue(string menuKey, out Dialog_API.FreewareAds.MenuAd menuAd)
        {
            menuAd = default;
            return default;
        }
    }

}
