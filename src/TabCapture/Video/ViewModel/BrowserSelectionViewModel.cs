/*
 * Chooses the browser a capture session should use and saves the choice in the capture config.
 * Initialize builds the compatible-browser list for the given sites. It then picks the last saved
 * browser if that browser is in the list and the config says to always use it, and otherwise picks
 * the "ask" entry at index 0. Every later selection is written back to the config.
 */
using System;
using System.Collections.Generic;
using CytaRo.TabCapture.Common;
using Capture;
using ManagedInterfaces;

namespace CytaRo.TabCapture.Video.ViewModel
{
    public class BrowserSelectionViewModel
    {
        private ICaptureVideoConfig config;

		public bool IsInitialized { get; private set; } = false;

		public BrowserSelectionModel BrowserSelection { get; private set; } = new BrowserSelectionModel();

        private List<SiteSessionInfo> sites = null;

        public BrowserSelectionViewModel(ICaptureVideoConfig config)
		{
            this.config = config;
        }

        #region InitializeComponents

        /// <summary>
        /// IsInitialized and the stored sites are set only when at least one compatible browser was
        /// found. If the sites yield none, the model stays uninitialized and a later call can try
        /// again.
        /// </summary>
        public void Initialize(List<SiteSessionInfo> sites)
        {
            if (!IsInitialized)
            {
                GetCompatibleBrowsers(sites);

                if (BrowserSelection.CompatibleBrowsers.Count > 0)
                {
                    ActivateLastSelectedBrowser();

                    IsInitialized = true;

                    this.sites = sites;
                }
            }
        }

        /// <summary>
        /// Does nothing before a successful Initialize. Afterwards it reapplies the saved choice
        /// but keeps the existing list, because GetCompatibleBrowsers only fills an empty one.
        /// </summary>
        public void ReInitialize()
        {
            if (sites != null)
            {
                IsInitialized = false;
                Initialize(sites);
            }
        }

        private void ActivateLastSelectedBrowser()
        {
            // GetBrowserById may return the ask entry, but IsBrowserCompatible skips index 0, so
            // that case also ends in SelectAskBrowser.
            var lastSelectedBrowser = GetBrowserById(config.LastSelectedBrowserId);

            if (IsBrowserCompatible(lastSelectedBrowser) && config.AlwaysUseSelectedBrowser)
            {
                SelectBrowser(lastSelectedBrowser);
            }
            else
            {
                SelectAskBrowser();
            }
        }

        #endregion

        #region EVENTs

        /// <summary>
        /// Assumes a non-empty list; index 0 is the ask entry that SiteHintsDataExtracter inserts
        /// first.
        /// </summary>
        public void SelectAskBrowser()
        {
            SelectBrowser(BrowserSelection.CompatibleBrowsers[0]);
        }

        /// <summary>
        /// Compares by reference, then takes the index of the entry whose Id matches. For example,
        /// with the list [ask, A, B], selecting B sets the index to 2 and saves B's Id. A browser
        /// that is not in the list leaves the old index in place. The browser must not be null
        /// while the list has entries.
        /// </summary>
        public void SelectBrowser(SiteHintBrowser browser)
        {
            if (BrowserSelection.SelectedBrowser != browser)
            {
                BrowserSelection.SelectedBrowser = browser;
                for (int i = 0; i < BrowserSelection.CompatibleBrowsers.Count; i++)
                {
                    if (BrowserSelection.SelectedBrowser.Id.Equals(BrowserSelection.CompatibleBrowsers[i].Id))
                        BrowserSelection.SelectedBrowserIdInList = i;
                }

                SaveSelectedBrowser(browser);
            }
        }

        private void SaveSelectedBrowser(SiteHintBrowser browser)
        {
            // A null browser or the ask entry stores an empty Id, which also turns
            // AlwaysUseSelectedBrowser off.
            config.LastSelectedBrowserId = browser == null || browser.Id.Equals(string.Empty) ? string.Empty : browser.Id;
            config.AlwaysUseSelectedBrowser = string.IsNullOrEmpty(config.LastSelectedBrowserId) ? false : true;
        }


		private void GetCompatibleBrowsers(List<SiteSessionInfo> sites)
        {
            if (BrowserSelection.CompatibleBrowsers.Count == 0)
            {
                BrowserSelection.CompatibleBrowsers = new SiteHintsDataExtracter().GetCompatibleBrowsers(sites);
                BrowserSelection.HasCompatibleBrowsers = BrowserSelection.CompatibleBrowsers.Count > 0 ? true : false;
            }
        }

        public bool IsBrowserCompatible(SiteHintBrowser browser)
        {
            if (browser != null && BrowserSelection.CompatibleBrowsers.Count > 0)
            {
                // The loop starts at 1 so that the ask entry never counts as a compatible browser.
                for (int i = 1; i < BrowserSelection.CompatibleBrowsers.Count; i++)
                {
                    if (browser.Id.Equals(BrowserSelection.CompatibleBrowsers[i].Id))
                        return true;
                }
            }

            return false;
        }

        public SiteHintBrowser GetBrowserById(string browserId)
        {
            foreach (var browser in BrowserSelection.CompatibleBrowsers)
            {
                // browserId must not be null, because Equals is called on it.
                if (browserId.Equals(browser.Id))
                    return browser;
            }

            return null;
        }

        public SiteHintBrowser GetBrowserByName(string browserName)
        {
            foreach (var browser in BrowserSelection.CompatibleBrowsers)
            {
                if (browserName.Equals(browser.Name))
                    return browser;
            }

            return null;
        }

        #endregion
    }
}
