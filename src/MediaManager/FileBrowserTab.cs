/*
 * Defines the WPF tab that hosts a FileBrowserUserControl bound to the shared file-browser view
 * model from MoManager.Instance, and hands search proposals to that singleton's file-browser
 * handler.
 */
namespace CytaRo.MediaManager
{
    using ManagedInterfaces;

    using global::MediaManager;

    using BelsaTra.Utils;

    using TormeraComponents.SearchProposal;

    internal class FileBrowserTab : WpfTormeraTab<FileBrowserUserControl>
    {
        public FileBrowserTab(TormeraTabInitializationData initData)
        {
            // Construction runs inside a scoped trace object that is disposed when the block ends.
            using (new ScopedTraceNETSafe("TabFileBrowser"))
            {
                this.normalView = new FileBrowserUserControl
                {
                    DataContext = MoManager.Instance.FileBrowserTabVm
                };
                this.InitCommonViewsSettings(initData);
            }
        }

        public override ISearchProposalsHandler getProposalsHandler(TormeraTabViews tabView)
        {
            return MoManager.Instance.FbTabSearchProposalHandler;
        }
    }
}
