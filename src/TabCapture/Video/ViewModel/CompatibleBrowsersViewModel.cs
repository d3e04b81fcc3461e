/*
 * Holds the browsers a capture session can record with and tracks which one is selected. Both
 * constructors collect SiteHintBrowser entries through GetBrowsers and wrap each in a
 * CompatibleBrowser. They then pick the browser remembered in the config, falling back to the
 * default browser. SaveLastSelectedBrowserId writes the choice back to the same config value,
 * where the next instance reads it.
 */
using CytaRo.TabCapture.Video.Model;
using ManagedInterfaces;
using System.Collections.Generic;
using System.Linq;

namespace CytaRo.TabCapture.Video.ViewModel
{
    public class CompatibleBrowsersViewModel : BindableObject
    {
        private CompatibleBrowser selectedItem;

        private ICaptureVideoConfig config;

        /// <summary>
        /// Set through SetAndNotify so that bound views see the change. A null value means no
        /// browser is selected.
        /// </summary>
        public CompatibleBrowser SelectedBrowser { 
            get
            {
                return selectedItem;
            }
            set
            {
                SetAndNotify(ref selectedItem, value, nameof(SelectedBrowser));
            }
        }

        public List<CompatibleBrowser> Browsers { get; set; } = new List<CompatibleBrowser>();

        public CompatibleBrowsersViewModel(Capture.VideoSession videoSession, ICaptureVideoConfig config)
        {
            this.config = config;
            Init(videoSession);
        }

        // The members below are the ones the mini window's view model calls.
        public CompatibleBrowsersViewModel(Capture.ICaptureVideoDataModel videoDataModel, Capture.CaptureSessionInfo sessionInfo)
        {
            this.config = videoDataModel.Config;
            Browsers.AddRange(GetBrowsers(videoDataModel, sessionInfo).Select(browser => new CompatibleBrowser(browser)));
            SelectBrowser(config.LastSelectedBrowserId);
        }

        public bool IsSelectedBrowserInternal => SelectedBrowser != null && SelectedBrowser.IsInternal;

        public bool ContainsBrowserWithId(string browserId) => Browsers.Any(browser => browser.Id == browserId);

        public void SelectBrowser(CompatibleBrowser browser) => SelectedBrowser = browser;

        /// <summary>
        /// Keeps the current selection when the list has no internal browser.
        /// </summary>
        public void SelectInternalBrowser() => SelectedBrowser = Browsers.FirstOrDefault(browser => browser.IsInternal) ?? SelectedBrowser;

        public void SelectRecommendedBrowserForRecording() => SelectBrowser(config.LastSelectedBrowserId);

        private void Init(Capture.VideoSession videoSession)
        {
            // Only an explicit true proceeds. Otherwise the list stays empty and nothing is
            // selected.
            if (videoSession.CanChangeRecordingSettings == true)
            {
                List<Capture.SiteHintBrowser> compatibleBrowsers = GetBrowsers(videoSession.DataModel.VideoDataModel, videoSession.CurrentSessionInfo);

                foreach (Capture.SiteHintBrowser compatibleBrowser in compatibleBrowsers)
                {
                    Browsers.Add(new CompatibleBrowser(compatibleBrowser));
                }

                SelectBrowser(config.LastSelectedBrowserId);
            }
        }

        /// <summary>
        /// Chooses the source by session kind. No session info gives an empty list, and queued
        /// recording takes the queued items' compatible browsers. A method session takes the
        /// browsers of the first capture site whose list is not null. Any other session uses its
        /// own browsers, leaving out protected ones.
        /// </summary>
        private List<Capture.SiteHintBrowser> GetBrowsers(Capture.ICaptureVideoDataModel videoDataModel, Capture.CaptureSessionInfo captureSessionInfo)
        {
            List<Capture.SiteHintBrowser> browsers = new List<Capture.SiteHintBrowser>();
            if (captureSessionInfo == null)
            {
                return browsers;
            }
            if (captureSessionInfo.IsQueuedRecording)
            {
                browsers.AddRange(videoDataModel.QueuedMode.QueuedItems.GetCompatibleBrowsers());
                return browsers;
            }
            if (captureSessionInfo.IsMethod)
            {
                browsers.AddRange(GetAllBrowsersFromCaptureSites(videoDataModel));
            }
            else
            {
                browsers.AddRange(captureSessionInfo.Browsers.Where((Capture.SiteHintBrowser browser) => !browser.IsProtected));
            }
            return browsers;
        }

        private List<Capture.SiteHintBrowser> GetAllBrowsersFromCaptureSites(Capture.ICaptureVideoDataModel videoDataModel)
        {
            List<Capture.SiteHintBrowser> browsers = new List<Capture.SiteHintBrowser>();
            foreach (Capture.SiteSessionInfo siteCaptureSessionInfo in videoDataModel.GetCaptureSites())
            {
                if (siteCaptureSessionInfo.Browsers != null)
                {
                    browsers.AddRange(siteCaptureSessionInfo.Browsers);
                    // Stops at the first site with a non-null browser list, even when that list is
                    // empty, so later sites are never merged in.
                    break;
                }
            }
            return browsers;
        }

        /// <summary>
        /// When several browsers share the id, or several are marked default, the last one in the
        /// list wins. For example, if the remembered browser is found but is not installed, the
        /// default browser is selected instead. With no default browser either, the selection
        /// becomes null.
        /// </summary>
        public void SelectBrowser(string lastSelectedBrowserId)
        {
            CompatibleBrowser lastSelectedBrowser = null;
            CompatibleBrowser defaultBrowser = null;
            foreach (CompatibleBrowser browser in Browsers)
            {
                if (browser.Id == lastSelectedBrowserId)
                {
                    lastSelectedBrowser = browser;
                }
                if (browser.IsDefault)
                {
                    defaultBrowser = browser;
                }
            }
            SelectedBrowser = (lastSelectedBrowser != null && lastSelectedBrowser.IsInstalled) ? lastSelectedBrowser : defaultBrowser;
        }

        public void SaveLastSelectedBrowserId()
        {
            // No selection is saved as an empty string. SelectBrowser later compares that string
            // against browser ids before it falls back to the default browser.
            config.LastSelectedBrowserId = SelectedBrowser == null ? string.Empty : SelectedBrowser.Id;
        }
    }
}
