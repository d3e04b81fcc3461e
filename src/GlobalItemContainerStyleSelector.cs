/*
 * Picks the container Style for a dashboard list item by testing its runtime type against a fixed
 * chain of item classes and returning one of the Style properties set on the selector. Capture
 * items and track items each choose among three styles based on their own flags, while the other
 * types map to a single style. An item that matches no branch, or whose matching property was
 * never set, yields null, so no style is applied from here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ManagedInterfaces;
using BelsaTra.ArtistBrowser;
using BelsaTra.RSControls;

namespace CytaRo
{
	internal class GlobalItemContainerStyleSelector : StyleSelector
	{
		public Style CaptureItemAllMethodsStyle { get; set; }
		public Style CaptureItemLastMethodStyle { get; set; }
		public Style CaptureItemNoMethodStyle { get; set; }

		public Style CaptureMethodItemStyle { get; set; }

		public Style CaptureOtherItemStyle { get; set; }

		public Style ImportSpotifyPlaylistStyle { get; set; }

		public Style SwitchTabItemStyle { get; set; }

		public Style RTListServerItemStyle { get; set; }

		public Style RTListLabelItemStyle { get; set; }

		public Style PodcastItemStyle { get; set; }

		public Style PodcastEpisodeItemStyle { get; set; }

		public Style PodcastLabelItemStyle { get; set; }

		public Style TVProgramItemStyle { get; set; }

		public Style TVProgramEpisodeItemStyle { get; set; }

		public Style TVLabelItemStyle { get; set; }

		public Style ArtistItemStyle { get; set; }

		public Style TopArtistsItemStyle { get; set; }

		public Style MaeCategoryStyle { get; set; }

		public Style OwnTrackItemStyle { get; set; }

		public Style ArtistTrackItemStyle { get; set; }

		public Style AnyArtistTrackItemStyle { get; set; }

		public Style CompilationItemStyle { get; set; }

		public Style GlobalSectionHeaderItemStyle { get; set; }

		public Style GlobalTextItemStyle { get; set; }

		public Style SeparatorItemStyle { get; set; }

		/// <summary>
		/// The tests run top to bottom and an is-test also matches subclasses, so if one listed
		/// item class derives from another, the earlier branch wins; keep that in mind when
		/// reordering or inserting types.
		/// </summary>
		public override System.Windows.Style SelectStyle(Object item, System.Windows.DependencyObject container)
		{
			Style instance = null;

			// Tab-action and switch-tab items share the same style.
			if (item is Dashboard.GlobalTabActionItem) {
				instance = SwitchTabItemStyle;
			} else if (item is Dashboard.GlobalSwitchTabItem) {
				instance = SwitchTabItemStyle;
			} else if (item is Dashboard.GlobalCaptureItem) {
				Dashboard.GlobalCaptureItem capItem = item as Dashboard.GlobalCaptureItem;

				// IsShowLastCaptureAlways is checked first, so when both flags are true the
				// all-methods style is used; with both false the last-method style applies.
				if (capItem.IsShowLastCaptureAlways)
					instance = CaptureItemAllMethodsStyle;
				else if (capItem.IsShowFirstCaptureOnly)
					instance = CaptureItemNoMethodStyle;
				else
					instance = CaptureItemLastMethodStyle;
			} else if (item is Dashboard.GlobalSiteSessionInfo) {
				// Site session groups and single capture methods look the same, both using the
				// capture-method style.
				instance = CaptureMethodItemStyle;
			} else if (item is Dashboard.GlobalCaptureMethodItem) {
				instance = CaptureMethodItemStyle;
			} else if (item is Dashboard.GlobalSpotifyImportItem) {
				instance = ImportSpotifyPlaylistStyle;
			} else if (item is TormeraComponents.AutoRipContext.RTListLabelItem) {
				instance = RTListLabelItemStyle;
			} else if (item is TormeraComponents.AutoRipContext.RTListServerItem) {
				instance = RTListServerItemStyle;
			} else if (item is TormeraComponents.PodcastGUIItem) {
				// Podcast and TV entries come in two forms, the TormeraComponents or TVPrograms
				// objects and the Dashboard wrappers; each pair maps to the same show or episode
				// style.
				instance = PodcastItemStyle;
			} else if (item is TormeraComponents.PodcastGUIEpisode) {
				instance = PodcastEpisodeItemStyle;
			} else if (item is Dashboard.GlobalPodcastLabelItem) {
				instance = PodcastLabelItemStyle;
			} else if (item is Dashboard.GlobalPodcastShowItem) {
				instance = PodcastItemStyle;
			} else if (item is Dashboard.GlobalPodcastEpisodeItem) {
				instance = PodcastEpisodeItemStyle;
			} else if (item is TVPrograms.TVProgramItem) {
				instance = TVProgramItemStyle;
			} else if (item is TVPrograms.TVProgramEpisodeItem) {
				instance = TVProgramEpisodeItemStyle;
			} else if (item is Dashboard.GlobalTVLabelItem) {
				instance = TVLabelItemStyle;
			} else if (item is Dashboard.GlobalTVProgramItem) {
				instance = TVProgramItemStyle;
			} else if (item is Dashboard.GlobalTVProgramEpisodeItem) {
				instance = TVProgramEpisodeItemStyle;
			} else if (item is Dashboard.GlobalArtistItem) {
				instance = ArtistItemStyle;
			} else if (item is Dashboard.GlobalTopArtistsItem) {
				instance = TopArtistsItemStyle;
			} else if (item is Dashboard.GlobalMaeCategory) {
				instance = MaeCategoryStyle;
			} else if (item is Dashboard.GlobalTrackItem) {
				Dashboard.GlobalTrackItem trackItem = item as Dashboard.GlobalTrackItem;

				// IsAnyArtist wins over IsForCurrentArtist: a track flagged both ways gets the
				// any-artist style, and one with neither flag gets the generic artist-track style.
				if (trackItem.IsAnyArtist)
					instance = AnyArtistTrackItemStyle;
				else if (trackItem.IsForCurrentArtist)
					instance = OwnTrackItemStyle;
				else
					instance = ArtistTrackItemStyle;
			} else if (item is Dashboard.GlobalCompilationItem) {
				instance = CompilationItemStyle;
			} else if (item is Dashboard.GlobalSectionHeaderItem) {
				instance = GlobalSectionHeaderItemStyle;
			} else if (item is Dashboard.GlobalSeparatorItem) {
				instance = SeparatorItemStyle;
			} else if (item is Dashboard.GlobalTextItem) {
				instance = GlobalTextItemStyle;
			}

			// Null when no branch matched, including for a null item, since every is-test is false
			// for null.
			return instance;
		}
	}
}
