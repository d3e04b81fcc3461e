/*
 * Maps a dashboard item to the application tab it belongs to and to the object that tab should
 * navigate to. getGlobalItemTab decides the tab from the item's type and flags;
 * getGlobalItemNavigationObject then unwraps the item for that tab, calling getSearchProposal on
 * the music and wishes tabs to turn artist, track and compilation items into search proposals.
 */
using System;
using System.Windows;
using TormeraComponents.AutoRipContext;
using Dashboard;
using ManagedInterfaces;
using MusicTelevision;
using Podcast;
using BelsaTra.ArtistBrowser;
using TVPrograms;

namespace CytaRo
{
	public class GlobalItemsUtils
	{
		/// <summary>
		/// Unknown types trip a debug assertion; in builds where Debug.Assert is compiled out they
		/// return Invalid.
		/// </summary>
		public static TormeraTabViews getGlobalItemTab(Object item)
		{
			TormeraTabViews tab = TormeraTabViews.Invalid;

			if (item is GlobalTabActionItem) {
				GlobalTabActionItem actionItem = item as GlobalTabActionItem;
				tab = actionItem.TabType;
			} else if (item is GlobalSwitchTabItem) {
				GlobalSwitchTabItem switchItem = item as GlobalSwitchTabItem;
				tab = switchItem.TabType;
			} else if (item is GlobalCaptureItem) {
				GlobalCaptureItem captureItem = item as GlobalCaptureItem;
				// Capture items take the music or video save tab from their first site's IsMusic
				// flag.
				tab = (captureItem.FirstSite.IsMusic) ? TormeraTabViews.SaveMusic : TormeraTabViews.SaveVideo;
			} else if (item is GlobalSiteSessionInfo) {
				GlobalSiteSessionInfo siteGroup = item as GlobalSiteSessionInfo;
				tab = (siteGroup.IsMusic) ? TormeraTabViews.SaveMusic : TormeraTabViews.SaveVideo;
			} else if (item is GlobalCaptureMethodItem) {
				GlobalCaptureMethodItem methodItem = item as GlobalCaptureMethodItem;
				tab = (methodItem.IsMusic) ? TormeraTabViews.SaveMusic : TormeraTabViews.SaveVideo;
			} else if (AutoRipServerListParser.isRadioItem(item)) {
				tab = TormeraTabViews.RadioBrowser;
			} else if (PodcastBusinessLogic.isPodcastItem(item)) {
				tab = TormeraTabViews.Podcasts;
			} else if (TVProgramsBusinessLogic.isTVItem(item)) {
				tab = TormeraTabViews.TVPrograms;
			} else if (item is GlobalArtistItem || item is GlobalTrackItem || item is GlobalCompilationItem || item is GlobalMaeCategory) {
				// These four kinds carry their own default tab, read through the common GlobalItem
				// type.
				tab = (item as GlobalItem).DefaultTab;
			} else if (item is GlobalTopArtistsItem) {
				tab = (item as GlobalTopArtistsItem).Tab;
			} else if (item is GlobalTextItem) {
				tab = TormeraTabViews.Invalid;
			} else {
				// do not create arbitrary fallbacks, assert!
				System.Diagnostics.Debug.Assert(false);
			}

			return tab;
		}

		public static Object getGlobalItemNavigationObject(TormeraTabViews tab, Object item)
		{
			// Tabs not listed leave the item unchanged.
			switch (tab) {
				case TormeraTabViews.Music:
				case TormeraTabViews.MyWishes:
					{
						// Items that produce no proposal stay as they are.
						SearchProposalItem proposal = getSearchProposal(item);
						if (proposal != null)
							item = proposal;
					}
					break;

				case TormeraTabViews.SaveMusic:
				case TormeraTabViews.SaveVideo:
					if (item is GlobalCaptureItem) {
						GlobalCaptureItem captureItem = item as GlobalCaptureItem;
						item = captureItem.FirstSite;
					} if (item is GlobalSiteSessionInfo) {
						GlobalSiteSessionInfo siteGroup = item as GlobalSiteSessionInfo;
						item = siteGroup.Site;
					} else if (item is GlobalCaptureMethodItem) {
						GlobalCaptureMethodItem methodItem = item as GlobalCaptureMethodItem;
						item = methodItem.Method;
					}
					break;
			}

			return item;
		}

		public static SearchProposalItem getSearchProposal(Object item)
		{
			SearchProposalItem proposal = null;

			if (item is GlobalArtistItem) {
				GlobalArtistItem artistItem = item as GlobalArtistItem;

				// Artists with server info become a proposal directly; otherwise the proposal
				// comes from a cache-or-server lookup by artist.
				if (artistItem.ServerInfo != null)
					proposal = new ArtistProposal(artistItem.ServerInfo);
				else
					proposal = SearchProposalItem.getArtistProposalFromCacheOrServer(artistItem.Artist);
			} else if (item is GlobalTrackItem) {
				GlobalTrackItem trackItem = item as GlobalTrackItem;

				// Tracks without JDataTrack give no proposal; with it, any-artist tracks become a
				// TrackProposal and the rest an ArtistTrackProposal.
				if (trackItem.JDataTrack != null) {
					if (trackItem.IsAnyArtist)
						proposal = new TrackProposal(trackItem.JDataTrack);
					else
						proposal = new ArtistTrackProposal(trackItem.JDataTrack);
				}
			} else if (item is GlobalCompilationItem) {
				GlobalCompilationItem compItem = item as GlobalCompilationItem;
				proposal = new CompilationProposal(compItem.JDataCompilation);
			}

			return proposal;
		}
	}
}
