/*
 * Keeps one process-wide collection of TormeraWebBrowser instances in a ConcurrentBag, reached
 * through the static Instance. Add skips a browser already present, and Remove rebuilds the bag
 * without it because a bag cannot remove a chosen item. Callers can test for any held browser or
 * get a list copy.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace CytaRo.Common.Chromium
{
    /// <summary>
    /// Custom collection containing instances of all WebView2 browser instances.
    /// </summary>
    public sealed class ActiveWebView2Storage
    {
        /// <summary>
        /// Singleton instance of the storage class.
        /// </summary>
        public static ActiveWebView2Storage Instance { get; } = new ActiveWebView2Storage();

        /// <summary>
        /// Bag object containing all active browsers. 
        /// </summary>
        private readonly ConcurrentBag<TormeraWebBrowser> activeWebView2Browsers = new ConcurrentBag<TormeraWebBrowser>();
        
        /// <summary>
        /// Construction.
        /// </summary>
        private ActiveWebView2Storage()
        {

        }

        /// <summary>
        /// Presence is checked through ExistInBag first, so adding the same browser twice keeps a
        /// single entry.
        /// </summary>
        public void Add(TormeraWebBrowser browser)
        {
            if (!this.ExistInBag(browser))
            {
                this.activeWebView2Browsers.Add(browser);
            }
        }

        public void Remove(TormeraWebBrowser browser)
        {
            if (this.ExistInBag(browser))
            {
                var remaining = new List<TormeraWebBrowser>();
                TormeraWebBrowser item;
                // Every item is taken out, and only those not equal to the browser are kept and
                // then put back, so any equal entries are dropped.
                while (this.activeWebView2Browsers.TryTake(out item))
                {
                    if (!Equals(item, browser))
                    {
                        remaining.Add(item);
                    }
                }

                foreach (var kept in remaining)
                {
                    this.activeWebView2Browsers.Add(kept);
                }
            }
        }

        private bool ExistInBag(TormeraWebBrowser browser)
        {
            // LINQ Contains compares with the default equality of TormeraWebBrowser.
            return this.activeWebView2Browsers.Contains(browser);
        }

        public bool HasItemsInBag()
        {
            return !this.activeWebView2Browsers.IsEmpty;
        }

        /// <summary>
        /// Returns a new list copied at call time, so later changes to the bag do not alter it.
        /// </summary>
        public List<TormeraWebBrowser> GetItemsFromBag()
        {
            return this.activeWebView2Browsers.ToList();
        }
    }
}
