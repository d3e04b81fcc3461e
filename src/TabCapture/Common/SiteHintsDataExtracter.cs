using System;
using System.Collections.Generic;
using System.Linq;
using Capture;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Common
{
    public class SiteHintsDataExtracter
    {
		/// <summary>
		/// Gets the browsers that are compatible with at least one of the given sites. The first entry of a non-empty result
		/// is the "ask" entry; on other screens (list of sites), last selected browser is searched also in
		/// this list (it is not guaranteed that last selected browser is compatible with given sites) and if browser is included here, 
		/// that browser is used (if the site supports that).
		/// </summary>
		public List<SiteHintBrowser> GetCompatibleBrowsers(List<SiteSessionInfo> sites)
        {
            // An empty sites list gives an empty result. A null list throws.
            var compatibleBrowsers = new List<SiteHintBrowser>();

            if (sites.Count > 0)
            {
                // The set drops repeats using SiteHintBrowser's Equals and GetHashCode. A browser
                // offered by several sites is listed once only if those treat its entries as
                // equal.
                HashSet<SiteHintBrowser> browsers = new HashSet<SiteHintBrowser>();
                browsers.UnionWith(GetCompatibleBrowsers(sites.First()));

                foreach (var siteHint in sites.Skip(1))
                {
                    browsers.UnionWith(GetCompatibleBrowsers(siteHint));
                }

                compatibleBrowsers = browsers.ToList();
                compatibleBrowsers = RemoveNotSupportedBrowsers(compatibleBrowsers);

                if (compatibleBrowsers.Count > 0)
                {
                    // Inserted after filtering, so it is never removed by name and exists only
                    // when a real browser remains. Callers treat its empty Id as "ask".
                    compatibleBrowsers.Insert(0, new UserSelectedSiteHintBrowser { Id = string.Empty, Name = GUIUtils.GetStringResource("BrowserSelectionControl_AskBrowser_Text", "ask") });
                }
                else compatibleBrowsers.Clear();
            }

            return compatibleBrowsers;
        }

		/// <summary>
		/// Gets the compatible browsers for a given site.
		/// </summary>
		private List<SiteHintBrowser> GetCompatibleBrowsers(SiteSessionInfo siteHint)
        {
            var compatibleBrowsers = new List<SiteHintBrowser>();

            if (siteHint != null)
            {
                // Browsers that are not installed, or are protected, are never offered.
                compatibleBrowsers.AddRange(siteHint.Browsers.Where(browser => browser.IsInstalled && !browser.IsProtected));
            }

            return compatibleBrowsers;
        }

		/// <summary>
		/// Removes the not supported browsers. Only browsers which both Tormera and plugin have support gets to the final list.
		/// </summary>
		private List<SiteHintBrowser> RemoveNotSupportedBrowsers(List<SiteHintBrowser> compatibleBrowsers)
        {
            if (compatibleBrowsers.Count > 0)
            {
                // Names are compared exactly and case-sensitively.
                return compatibleBrowsers.Where(b => b.Name.Equals("Chrome") || b.Name.Equals("Firefox")).ToList();
            }

            return compatibleBrowsers;
        }
    }
}
