namespace CytaRo
{
    using TormeraComponents;
    using ManagedInterfaces;
    using MediaManager;
    using Podcast;
    using BelsaTra.Utils;
    using System;

    /// <summary>
    /// Library tab for podcasts; it uses the media manager's podcast search handler, not the
    /// podcast browser's logic.
    /// </summary>
    class TabLibrary_Podcasts : WpfTormeraTab<MaeUserControl_Podcasts>
    {
        public TabLibrary_Podcasts(TormeraTabInitializationData initData) : base()
        {
            using (new ScopedTraceNETSafe("TabLibrary_Podcasts"))
            {
                this.normalView = new MaeUserControl_Podcasts();

                this.InitCommonViewsSettings(initData, false, null);
            }
        }

        public override SearchProposal.ISearchProposalsHandler getProposalsHandler(ManagedInterfaces.TormeraTabViews tabView)
        {
            return global::MediaManager.MoManager.Instance.MaeTabSearchProposalHandler_Podcasts;
        }
    }


    /// <summary>
    /// Podcast search tab; it passes true to InitCommonViewsSettings, unlike the two library tabs.
    /// </summary>
    class TabPodcasts_Search : WpfTormeraTab<PodcastsUserControl>
    {
        public TabPodcasts_Search(TormeraTabInitializationData initData) : base()
        {
            using (new ScopedTraceNETSafe("TabPodcasts_Search"))
            {
                this.normalView = new PodcastsUserControl();

                this.InitCommonViewsSettings(initData, true, null);
            }
        }

        /// <summary>
        /// Going home requests the genre list from the server rather than resetting locally.
        /// </summary>
        public override Action<TormeraTabViews> NavigateHomeAction
        {
            get
            {
                return new Action<TormeraTabViews>(t => 
                    {
                        PodcastBusinessLogic.Instance.doPodcastServerRequest(ServerRequestType.eGenreList, null, null);
                    });
            }
        }

        public override void onTabViewSwitched(TormeraTabViews tabView, bool activated)
        {
            // The base handling runs first, then the view is told about the switch.
            base.onTabViewSwitched(tabView, activated);
            this.normalView.onTabViewSwitched(activated);
        }

        public override void navigateToItemInTabView(object item, TormeraTabViews tabView)
        {
            this.normalView.navigateToItemOnTabActivation(item);
        }

        public override SearchProposal.ISearchProposalsHandler getProposalsHandler(ManagedInterfaces.TormeraTabViews tabView)
        {
            // Search proposals come from the view's own broadcast business logic.
            return normalView.BroadcastBusinessLogic;
        }
    }
}
