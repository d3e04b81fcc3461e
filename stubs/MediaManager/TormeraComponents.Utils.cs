// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.Utils
{
    public partial class ActivityFlowHelpers
    {

        public static System.Threading.Tasks.Task ResumeNavigateActivity()
        {
            return System.Threading.Tasks.Task.CompletedTask;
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
        public static TormeraComponents.Utils.EasyUpdateHelper Instance { get; set; } = new TormeraComponents.Utils.EasyUpdateHelper();

        public bool RunUpdate()
        {
            return default;
        }
    }

    public static partial class LanguageHelper
    {

        /// <summary>
        /// True when the filter is empty or the culture's code, English or native name contains it
        /// (ignoring case).
        /// </summary>
        public static bool PassFilter(this System.Globalization.CultureInfo culture, string languageFilter)
        {
            if (string.IsNullOrEmpty(languageFilter))
                return true;
            return System.Linq.Enumerable.Any(new[] { culture.Name, culture.EnglishName, culture.NativeName },
                n => n.IndexOf(languageFilter, System.StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>Every neutral culture (a language without a country), by English name.</summary>
        public static System.Collections.Generic.List<System.Globalization.CultureInfo> AllNeutralCultures { get; } =
            System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(
                System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.NeutralCultures),
                c => c.EnglishName));

        /// <summary>The culture of a language code, or null for an unknown code.</summary>
        public static System.Globalization.CultureInfo GetCulture(string selectedLanguagesText)
        {
            try
            {
                return System.Globalization.CultureInfo.GetCultureInfo(selectedLanguagesText);
            }
            catch (System.Globalization.CultureNotFoundException)
            {
                return null;
            }
        }

        /// <summary>The user's preferred languages: the language of the user's interface.</summary>
        public static System.Collections.Generic.List<System.Globalization.CultureInfo> PreferredLanguages { get; } =
            new System.Collections.Generic.List<System.Globalization.CultureInfo> { System.Globalization.CultureInfo.CurrentUICulture.IsNeutralCulture ? System.Globalization.CultureInfo.CurrentUICulture : System.Globalization.CultureInfo.CurrentUICulture.Parent };
    }

    public partial class SplashScreenHelper
    {
        public static TormeraComponents.Utils.SplashScreenHelper Instance { get; set; } = new TormeraComponents.Utils.SplashScreenHelper();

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
