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

        public static TormeraComponents.Utils.AllNeutralCultures AllNeutralCultures { get; set; }

        public static System.Globalization.CultureInfo GetCulture(string selectedLanguagesText)
        {
            return default;
        }
        public static TormeraComponents.Utils.PreferredLanguages PreferredLanguages { get; set; }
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

    public partial class AllNeutralCultures
    {
        public object FirstOrDefault(System.Func<object, bool> arg1)
        {
            return default;
        }
    }

    public partial class PreferredLanguages
    {
        public TormeraComponents.Utils.Concat Concat(TormeraComponents.Utils.AllNeutralCultures allNeutralCultures)
        {
            return default;
        }
    }


    public partial class Concat
    {
        public TormeraComponents.Utils.DistinctInfo4 Distinct()
        {
            return default;
        }
    }


    public partial class DistinctInfo4
    {
    }

}
