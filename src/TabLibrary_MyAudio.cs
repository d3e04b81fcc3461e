using BelsaTra.Utils;

namespace CytaRo
{
    using AudialsComponents;
    using MediaManager;

    /// <summary>
    /// Library tab for audio; the view is built and set as normalView before the common settings
    /// are applied.
    /// </summary>
    class TabLibrary_MyAudio : WpfAudialsTab<MaeUserControl_Audio>
    {
        public TabLibrary_MyAudio(AudialsTabInitializationData initData) : base()
        {
            using (new ScopedTraceNETSafe("TabLibrary_MyAudio"))
            {
                this.normalView = new MaeUserControl_Audio();

                this.InitCommonViewsSettings(initData, false, null);
            }
        }

        /// <summary>
        /// The search proposals come from the media manager's audio handler, whichever tab view is
        /// passed.
        /// </summary>
        public override SearchProposal.ISearchProposalsHandler getProposalsHandler(ManagedInterfaces.AudialsTabViews tabView)
        {
            return global::MediaManager.MoManager.Instance.MaeTabSearchProposalHandler_Audio;
        }
    }
}
