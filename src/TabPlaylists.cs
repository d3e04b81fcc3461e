/*
 * A playlists tab that has only a normal view and forwards the mini-player and tab business logic
 * to it. Activation changes are passed to the mini-player logic after the base tab handles them.
 */
using TormeraComponents;

using BelsaTra.BaseServices.DebugUtils;
using MOP;

namespace CytaRo
{
	class TabPlaylists : WpfTormeraTab<TabPlaylistNormalView, System.Windows.FrameworkElement>
	{
        IMiniPlayerBusinessLogic miniPlayerBL = null;

		public TabPlaylists(TormeraTabInitializationData initData)
		{
			using (new ScopedTraceNET("TabPlaylists"))
			{
				// Only the normal view is created; simpleView stays null, and initialization runs
				// inside a trace scope.
				normalView = new TabPlaylistNormalView();
				simpleView = null;
				InitCommonViewsSettings(initData, false, null);
			}
		}

        public void setMiniPlayerBusinessLogic(IMiniPlayerBusinessLogic bussinessLogic)
        {
            // Kept here as well as forwarded, because OnActivated calls it directly.
            miniPlayerBL = bussinessLogic;
            normalView.setMiniPlayerBusinessLogic(bussinessLogic);
        }

        public void setMoBusinessLogic(IMoTabBusinessLogic moBusinessLogic)
        {
            normalView.setMoBusinessLogic(moBusinessLogic);
        }

        public override void OnActivated(bool active)
        {
            base.OnActivated(active);

            // miniPlayerBL starts as null, so setMiniPlayerBusinessLogic must run before the tab
            // is first activated.
            miniPlayerBL.onTabPlaylistsActivated(active);
        }
	}
}
