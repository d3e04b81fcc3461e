namespace CytaRo
{
    using AudialsComponents;
    using ManagedInterfaces;
    using MediaManager;
    using Podcast;
    using BelsaTra.Utils;
    using System;

    /// <summary>
    /// Library tab for podcasts; it uses the media manager's podcast search handler, not the
    /// podcast browser's logic.
    /// </summary>
    class TabLibrary_Podcasts : WpfAudialsTab<MaeUserControl_Podcasts>
    {
        public TabLibrary_Podcasts(AudialsTabInitializationData initData) : base()
        {
            using (new ScopedTraceNETSafe("TabLibrary_Podcasts"))
            {
                this.normalView = new MaeUserControl_Podcasts();

                this.InitCommonViewsSettings(initData, false, null);
            }
        }

        public override SearchProposal.ISearchProposalsHandler getProposalsHandler(ManagedInterfaces.AudialsTabViews tabView)
        {
            return global::MediaManager.MoManager.Instance.MaeTabSearchProposalHandler_Podcasts;
        }
    }


    /// <summary>
    /// Podcast search tab; it passes true to InitCommonViewsSettings, unlike the two library tabs.
    /// </summary>
    class TabPodcasts_Search : WpfAudialsTab<PodcastsUserControl>
    {
        public TabPodcasts_Search(AudialsTabInitializationData initData) : base()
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
        public override Action<AudialsTabViews> NavigateHomeAction
        {
            get
            {
                return new Action<AudialsTabViews>(t => 
                    {
                        PodcastBusinessLogic.Instance.doPodcastServerRequest(ServerRequestType.eGenreList, null, null);
                    });
            }
        }

        public override void onTabViewSwitched(AudialsTabViews tabView, bool activated)
        {
            // The base handling runs first, then the view is told about the switch.
            base.onTabViewSwitched(tabView, activated);
            this.normalView.onTabViewSwitched(activated);
        }

        public override void navigateToItemInTabView(object item, AudialsTabViews tabView)
        {
            this.normalView.navigateToItemOnTabActivation(item);
        }

        public override SearchProposal.ISearchProposalsHandler getProposalsHandler(ManagedInterfaces.AudialsTabViews tabView)
        {
            // Search proposals come from the view's own broadcast business logic.
            return normalView.BroadcastBusinessLogic;
        }
    }
}
