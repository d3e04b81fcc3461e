/*
 * Music tab that wraps a MusicUserControl and routes search proposals to the MusicBusinessLogic
 * singleton. Every activation posts a new-history-item message for the music view. The first
 * activation also sets the shared default My Music proposal as the main item and then applies it.
 * After that, the flag stops later activations from resetting the selection.
 */
using TormeraComponents.SearchProposal;
using TormeraComponents.ViewHistory;
using MediaManager.ItemDisplay;
using MediaManager.TabMusic;
using BelsaTra.Utils;
using BelsaTra.ArtistBrowser;

namespace CytaRo.MediaManager
{
	class Tab_MyMusic : WpfTormeraTab<MusicUserControl>
	{
		static SearchProposalItem defaultPCTabItem;
		bool firstConceptApply = true;

		static Tab_MyMusic()
		{
			// Built once and shared by all tab instances, with DontCreateHistoryItem set on it.
			defaultPCTabItem = new SpecialProposal_MyMusic {DontCreateHistoryItem = true};
		}

		public Tab_MyMusic(TormeraTabInitializationData initData)
		{
			using (new ScopedTraceNETSafe("Tab_MyMusic"))
			{
				this.normalView = new MusicUserControl();

				InitCommonViewsSettings(initData);
			}
		}
		public override void onTabViewSwitched(ManagedInterfaces.TormeraTabViews a, bool active)
		{
			base.onTabViewSwitched(a, active);

			if (active)
			{
				GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new CreateNewHistoryItemMessage(ManagedInterfaces.TormeraTabViews.MUSIC, true));
				
				if (firstConceptApply)
				{
					Music.MusicBusinessLogic.Instance.SetMainItem(defaultPCTabItem, true);
					Music.MusicBusinessLogic.Instance.ApplyMainItemSelection();
					firstConceptApply = false;
				}
			}
		}

		public override ISearchProposalsHandler getProposalsHandler(ManagedInterfaces.TormeraTabViews tabView)
		{
			return Music.MusicBusinessLogic.Instance;
		}
	}
}
