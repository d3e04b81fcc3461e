// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Dialog_API
{
    public partial class ActionIDObject
    {

        public string source { get; set; }

        public string uid { get; set; }
        public bool closeDlgOnClick { get; set; }
    }

    public partial class BroadcastNavigation
    {
        public ManagedInterfaces.TormeraTabViews getTormeraTab()
        {
            return default;
        }
    }

    public enum ButtonState
    {
        Hidden,
    }

    public partial class BuyNowButtonData
    {
        public string caption { get; set; }

        public object isEnabled { get; set; }

        public object tooltip { get; set; }

        public Dialog_API.ButtonState state { get; set; }
    }

    public partial class CDialogDescription
    {

        public Dialog_API.License License { get; set; }
        public Dialog_API.General General { get; set; }
    }

    public partial class DialogTimingStay
    {

        public int duration { get; set; }
        public object type { get; set; }
    }

    public partial interface IDialogLauncher
    {

        void updateTormera();

        bool executeNavigationAction(object actionItem);

        void showTheEditLicenseDialog(Dialog_API.CDialogDescription dialogInfo, System.Windows.Window owner, System.Action afterDialogClose);

        bool noFeatureUnavailableDialog();

        bool noInternetAvailable();

        void CloseTormera();

        bool LaunchPreBuyNowDialog(Dialog_API.PreBuyNowFeatureTexts featureTexts, object ownerWindow);

        void Start_or_Show_Tormera();

        void LaunchBubble(string caption, string text, int timeout, string actionUid, string actionSource);
        Dialog_API.IGenericDialogAPIWnd LaunchGenericDialogAPIWnd(object sizeData, object positionData, bool isFrameless);
    }

    public partial interface IGenericDialogAPIWnd
    {
    }


    public partial class MusicSearchItem
    {

        public ManagedInterfaces.TormeraTabViews getAudialTab()
        {
            return default;
        }
        public SearchMusic.SearchTabType getSubTab()
        {
            return default;
        }
    }

    public partial class PreBuyNowFeatureTexts
    {
    }

    public partial class WebCtrlDataModel
    {
        public Dialog_API.ActionIDObject getActionIDObject(string actionId)
        {
            return default;
        }
    }

    public partial class ciReason
    {
        public static object VERSION_COMPATIBILITY { get; set; }
    }

    public enum eDialogTimingStay_Type
    {
        type_undefined,
        type_from_now,
        type_from_last_activity,
        type_from_last_inactivity,
    }

    public partial class General
    {
    }

    public partial class License
    {
        public object pos { get; set; }
    }

}
