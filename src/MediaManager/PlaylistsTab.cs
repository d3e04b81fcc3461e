/*
 * Creates the playlists tab's view inside a trace scope and applies shared view settings.
 */
using BelsaTra.Utils;

namespace CytaRo.MediaManager;

class PlaylistsTab : WpfTormeraTab<PlaylistsUserControl>
{
	public PlaylistsTab(TormeraTabInitializationData initData)
	{
		using (new ScopedTraceNETSafe("TabPlaylists"))
		{
			this.normalView = new PlaylistsUserControl();
			this.InitCommonViewsSettings(initData, false);	
		}
	}
}
