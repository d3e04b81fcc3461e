/*
 * Holds the browser-selection state that BrowserSelectionViewModel fills: the compatible browsers,
 * whether there are any, the chosen browser and its index in the list. Each property stores its
 * value through the inherited SetAndNotify helper. Only replacing a property goes through that
 * helper; editing the list it holds does not.
 */
using System.Collections.Generic;
using Capture;
using ManagedInterfaces;

namespace CytaRo.TabCapture.Common
{
    public class BrowserSelectionModel : BindableObject
    {
        /// <summary>
        /// Index into CompatibleBrowsers. It stays -1 until a selected browser is matched by Id.
        /// </summary>
        private int selectedBrowserIdInList = -1;
        public int SelectedBrowserIdInList
        {
            get
            {
                return selectedBrowserIdInList;
            }
            set
            {
                SetAndNotify(ref selectedBrowserIdInList, value);
            }
        }

        private SiteHintBrowser selectedBrowser = null;

        public SiteHintBrowser SelectedBrowser
        {
            get
            {
                return selectedBrowser;
            }
            set
            {
                SetAndNotify(ref selectedBrowser, value);
            }
        }

        private List<SiteHintBrowser> compatibleBrowsers = new List<SiteHintBrowser>();
        public List<SiteHintBrowser> CompatibleBrowsers
        {
            get
            {
                return compatibleBrowsers;
            }
            set
            {
                SetAndNotify(ref compatibleBrowsers, value);
            }
        }

        /// <summary>
        /// This is not derived from the list; BrowserSelectionViewModel sets it each time it
        /// replaces CompatibleBrowsers.
        /// </summary>
        private bool hasCompatibleBrowsers = false;

        public bool HasCompatibleBrowsers
        {
            get
            {
                return hasCompatibleBrowsers;
            }
            set
            {
                SetAndNotify(ref hasCompatibleBrowsers, value);
            }
        }
    }
}
