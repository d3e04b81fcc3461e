/*
 * Sets up the audio library tab. It creates its audio view and applies the common view settings
 * with false and no reconnect action. Search proposals come from the media manager's audio
 * handler.
 */
using BelsaTra.Utils;

namespace CytaRo
{
    using TormeraComponents;
    using MediaManager;

    class TabLibrary_MyAudio : WpfTormeraTab<MaeUserControl_Audio>
    {
        public TabLibrary_MyAudio(TormeraTabInitializationData initData) : base()
        {
            using (new ScopedTraceNETSafe("TabLibrary_MyAudio"))
            {
                this.normalView = new MaeUserControl_Audio();

                this.InitCommonViewsSettings(initData, false, null);
            }
        }

        public override TormeraComponents.SearchProposal.ISearchProposalsHandler getProposalsHandler(ManagedInterfaces.TormeraTabViews tabView)
        {
            return global::MediaManager.MoManager.Instance.MaeTabSearchProposalHandler_Audio;
        }
    }
}
