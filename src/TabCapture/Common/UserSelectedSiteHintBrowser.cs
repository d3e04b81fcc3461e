/*
 * A SiteHintBrowser that forwards Close, IsRunning and Launch to an optional wrapped browser and
 * returns false when none was given. SiteHintsDataExtracter creates one with no wrapped browser,
 * an empty Id and the localized "ask" name as the first entry of every non-empty
 * compatible-browser list. Calls on that entry therefore do nothing and report false.
 */
using Capture;

namespace CytaRo.TabCapture.Common
{
    public class UserSelectedSiteHintBrowser : SiteHintBrowser
    {
        private SiteHintBrowser siteHintBrowser = null;

        public UserSelectedSiteHintBrowser(SiteHintBrowser siteHintBrowser = null)
        {
            this.siteHintBrowser = siteHintBrowser;
        }

        public override bool Close()
        {
            if (siteHintBrowser != null) {
                return siteHintBrowser.Close();
            }

            return false;
        }

        public override bool IsRunning()
        {
            if (siteHintBrowser != null)
            {
                return siteHintBrowser.IsRunning();
            }

            return false;
        }

        public override bool IsRunning(out RunningParams param)
        {
            // The out parameter is always assigned, so a caller gets a fresh RunningParams when no
            // browser is wrapped.
            param = new RunningParams();

            if (siteHintBrowser != null)
            {
                return siteHintBrowser.IsRunning(out param);
            }

            return false;
        }

        public override bool Kill()
        {
            if (siteHintBrowser != null)
            {
                return siteHintBrowser.Close();
            }

            return false;
        }

        public override bool Launch(string url)
        {
            if (siteHintBrowser != null)
            {
                return siteHintBrowser.Launch(url);
            }

            return false;
        }

        public override bool Launch(LaunchParams param)
        {
            if (siteHintBrowser != null)
            {
                return siteHintBrowser.Launch(param);
            }

            return false;
        }
    }
}
