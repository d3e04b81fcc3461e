// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Dialog_API.FreewareAds
{
    public partial class MenuAd
    {
        public Dialog_API.FreewareAds.ButtonInfo Button { get; set; }
    }

    public partial class ButtonInfo
    {
        public string url { get; set; }
    }

}
