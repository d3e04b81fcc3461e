// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.Home
{
    public partial class HomeBusinessLogic
    {

        public TormeraComponents.AutoRipContext.RTBusinessLogic _rtBusinessLogic { get; set; }
        public object HomeViewModel { get; set; }
    }

    public enum SectionVisibilityTypes
    {
        VisibleIfDataLoaded,
        Visible,
        OnlyIfRelevant,
        Always,
    }

    public static partial class BooleanExtensions
    {
        public static bool GetValueOrDefault(this bool source)
        {
            return default;
        }
    }

}
