// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.Utils
{
    public partial class ActivityFlowHelpers
    {

        public static System.Threading.Tasks.Task ResumeNavigateActivity()
        {
            return default;
        }

        public static string ToManagedString(TormeraComponents.OptionsPageTypes pageType)
        {
            return default;
        }

        public static void AddFileSavedActivityFlowItemAsync(MediaManager.ViewModel.MoEditableData currentEditableData, bool isInSfe)
        {
        }
    }

    public partial class BrowsingHelper
    {

        public static void SearchOnWikipediaForArtist(string artistName)
        {
        }

        public static void SearchOnGoogleForArtist(string artistName)
        {
        }
        public static void openStaticLink(string absoluteUri)
        {
        }

        public static void openUrl(object arg1, bool arg2 = false)
        {
        }

        public static void OpenWebSite(object arg1)
        {
        }
    }

    public partial class DelayHelper
    {
        public static void Delay(int arg1, System.Action onDevicesChanged)
        {
        }
    }

    public partial class EasyUpdateHelper
    {
        public static TormeraComponents.Utils.EasyUpdateHelper Instance { get; set; }

        public bool RunUpdate()
        {
            return default;
        }
    }

    public partial class LanguageHelper
    {

        public static bool PassFilter(System.Globalization.CultureInfo culture, string languageFilter)
        {
            return default;
        }

        public static System.Collections.Generic.List<System.Globalization.CultureInfo> AllNeutralCultures { get; } =
            new System.Collections.Generic.List<System.Globalization.CultureInfo>(System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.NeutralCultures));

        public static System.Globalization.CultureInfo GetCulture(string selectedLanguagesText)
        {
            return default;
        }
        public static System.Collections.Generic.List<System.Globalization.CultureInfo> PreferredLanguages { get; } = new System.Collections.Generic.List<System.Globalization.CultureInfo>();
    }

    public partial class SplashScreenHelper
    {
        public static TormeraComponents.Utils.SplashScreenHelper Instance { get; set; }

        public void splashText(string arg1)
        {
        }

        public void splashDestroy()
        {
        }
    }

    public static partial class StringExtensions
    {
        public static void openUrl(this string source, bool arg1)
        {
        }
    }


}
