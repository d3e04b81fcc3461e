using System.Windows;
using TormeraComponents;
using Podcast;
using ManagedInterfaces;
using BelsaTra.BaseServices.DebugUtils;

namespace CytaRo
{
    /// <summary>
    /// Sets up the podcast tab with a normal view and no simple view. SetBusinessLogic must be
    /// called before the tab is activated or reconnected. Otherwise OnActivated(true) and
    /// actionAfterReconnected dereference a null businessLogic. Activation starts the podcast
    /// initialization before the base handling runs.
    /// </summary>
    class TabPodcasts : WpfTormeraTab<TabPodcastNormalView, FrameworkElement>
    {
        public TabPodcasts(TormeraTabInitializationData initData)
        {
            using (new ScopedTraceNET("TabPodcasts"))
            {
                simpleView = null;
                normalView = new TabPodcastNormalView();
                // True and the reconnect callback are passed here, while the audio tab passes
                // false and null.
                InitCommonViewsSettings(initData, true, actionAfterReconnected);
            }
        }

        public void SetBusinessLogic(PodcastBusinessLogic businessLogic)
        {
            this.businessLogic = businessLogic;
            // The tab and its view keep the same business logic instance.
            normalView.SetBusinessLogic(businessLogic);
        }

        #region implementation of ITormeraTab

        public override void OnActivated(bool active)
        {
            if (active)
            {
                // Podcasts are initialized only on activation; deactivation goes straight to the
                // base.
                businessLogic.initializePodcasts();
            }
            base.OnActivated(active);
        }

        public override void navigateToItemInTabView(object item, TormeraTabViews tabView)
        {
            normalView.navigateToItemOnTabActivation(item);
        }

        #endregion

        #region implementation

        private void actionAfterReconnected()
        {
            businessLogic.onInternetReconnected();
        }
        #endregion

        PodcastBusinessLogic businessLogic = null;
    }
}
