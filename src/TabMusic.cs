using System;
using System.Windows;
using BelsaTra.ArtistBrowser;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using ManagedInterfaces;
using MOP;
using SearchMusic;
using TormeraComponents;
using TormeraComponents.AutoRipContext;
using Wishlist;

namespace CytaRo
{
	/// <summary>
	/// Music tab: the search view and the wishes view share one normal view (TabWishesNormalView, which
	/// holds the search control); the active tab view tells which of the two is in front.
	/// </summary>
	internal class TabMusic : WpfTormeraTab<TabWishesNormalView, FrameworkElement>
	{
		WishesAndSearchBusinessLogicBase businessLogic = null;
		TormeraTabViews activeView = TormeraTabViews.Undefined;

		public TabMusic(TormeraTabInitializationData initData)
		{
			using (new ScopedTraceNET("TabMusic"))
			{
				normalView = new TabWishesNormalView();
				simpleView = null;
				InitCommonViewsSettings(initData, true, null);
			}
		}

		/// <summary>
		/// Must be called before the tab is activated: the view uses the business logic without a
		/// null check.
		/// </summary>
		public void setSearchAndWishesBusinessLogic(WishesAndSearchBusinessLogicBase businessLogic, Action<bool> exitTormera)
		{
			this.businessLogic = businessLogic;
			normalView.SetBusinessLogic(businessLogic, mainTab.Children);
		}

		public void setMiniPlayerBusinessLogic(IMiniPlayerBusinessLogic bl)
		{
			normalView.setMiniPlayerBusinessLogic(bl);
		}

		/// <summary>The search and wishes views reach the music organizer through MoTabHolder.</summary>
		public void setMoBusinessLogic(IMoTabBusinessLogic bl)
		{
		}

		public override void onTabViewSwitched(TormeraTabViews tabView, bool activated)
		{
			base.onTabViewSwitched(tabView, activated);

			bool fromOtherView = activated && activeView != TormeraTabViews.Undefined && activeView != tabView;
			if (activated && fromOtherView)
				activateView(activeView, false, false);

			activateView(tabView, activated, fromOtherView);
			activeView = activated ? tabView : TormeraTabViews.Undefined;
		}

		void activateView(TormeraTabViews tabView, bool active, bool fromOtherView)
		{
			if (tabView == TormeraTabViews.WishList)
				normalView.onWishesTabActivated(active, fromOtherView);
			else
				normalView.onSearchTabActivated(active, fromOtherView);
		}

		/// <summary>The music universe start: the search opens in the full-screen music universe.</summary>
		public void startTormeraUniverse()
		{
			OnActivated(true);
			normalView.searchUserControl.musicUniverseUserControl.OpenMusicZoomInFullScreen();
		}

		public void searchForNewProposal(SearchProposalItem searchProposal, SearchTabType tab)
		{
			businessLogic.searchNewProposal(searchProposal, tab);
		}

		public void searchForNewProposal_RadioStation(RTStreamItem streamItem)
		{
			businessLogic.searchNewProposal(new RadioStationProposal(streamItem), null);
		}

		public void selectCompilationInTopSongs(CompilationProposal item)
		{
			businessLogic.searchNewProposal(item, SearchTabType.TOP_SONGS);
		}

		/// <summary>The top artists open in the search view, or in the search control of the wishes view.</summary>
		public void browseTopArtists(bool inSearchView, bool isMusicUniverse)
		{
			if (inSearchView)
				normalView.searchUserControl.browseTopArtists(isMusicUniverse);
			else
				normalView.browseTopArtists(isMusicUniverse);
		}

		public void openSearchUserControl(SearchProposalItem searchProposal, SearchTabType? tab)
		{
			normalView.openSearchUserControl(searchProposal, tab);
		}

		public void importSpotifyPlaylist()
		{
			normalView.importSpotifyPlaylist();
		}
	}
}
