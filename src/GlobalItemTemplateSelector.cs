/*
 * Chooses the DataTemplate for a dashboard list item with the same chain of runtime type tests, in
 * the same order, as GlobalItemContainerStyleSelector, so an item's template and container style
 * come from matching branches. Each branch returns at once with a template property set on the
 * selector. Capture and track items choose among three templates from their flags, and an item of
 * an unlisted type, or null, gets no template from here.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
	public class GlobalItemTemplateSelector : DataTemplateSelector
	{
		public DataTemplate CaptureItemAllMethodsDataTemplate { get; set; }
		public DataTemplate CaptureItemLastMethodDataTemplate { get; set; }
		public DataTemplate CaptureItemNoMethodDataTemplate { get; set; }

		public DataTemplate CaptureMethodItemDataTemplate { get; set; }

		public DataTemplate CaptureOtherItemDataTemplate { get; set; }

		public DataTemplate ImportSpotifyPlaylistDataTemplate { get; set; }

		public DataTemplate SwitchTabItemDataTemplate { get; set; }

		public DataTemplate RTListServerItemDataTemplate { get; set; }

		public DataTemplate RTListLabelItemDataTemplate { get; set; }

		public DataTemplate PodcastItemDataTemplate { get; set; }

		public DataTemplate PodcastEpisodeItemDataTemplate { get; set; }

		public DataTemplate PodcastLabelItemDataTemplate { get; set; }

		public DataTemplate TVProgramItemDataTemplate { get; set; }

		public DataTemplate TVProgramEpisodeItemDataTemplate { get; set; }

		public DataTemplate TVLabelItemDataTemplate { get; set; }

		public DataTemplate ArtistItemDataTemplate { get; set; }

		public DataTemplate TopArtistsItemDataTemplate { get; set; }

		public DataTemplate MaeCategoryDataTemplate { get; set; }

		public DataTemplate OwnTrackItemDataTemplate { get; set; }

		public DataTemplate ArtistTrackItemDataTemplate { get; set; }

		public DataTemplate AnyArtistTrackItemDataTemplate { get; set; }

		public DataTemplate CompilationItemDataTemplate { get; set; }

		public DataTemplate GlobalSectionHeaderItemDataTemplate { get; set; }

		public DataTemplate GlobalTextItemDataTemplate { get; set; }

		public DataTemplate SeparatorItemDataTemplate { get; set; }

		/// <summary>
		/// Because a subclass also passes an is-test, branch order decides which template a derived
		/// item receives; adding a type here without the matching branch in the style selector
		/// would give it a template but no container style.
		/// </summary>
		public override DataTemplate SelectTemplate(Object item, DependencyObject container)
		{
			// Tab-action and switch-tab items render with one shared template.
			if (item is Dashboard.GlobalTabActionItem) {
				return SwitchTabItemDataTemplate;
			} else if (item is Dashboard.GlobalSwitchTabItem) {
				return SwitchTabItemDataTemplate;
			} else if (item is Dashboard.GlobalCaptureItem) {
				Dashboard.GlobalCaptureItem capItem = item as Dashboard.GlobalCaptureItem;

				// Flag priority: IsShowLastCaptureAlways beats IsShowFirstCaptureOnly, and if
				// neither is set the item shows its last method.
				if (capItem.IsShowLastCaptureAlways)
					return CaptureItemAllMethodsDataTemplate;
				else if (capItem.IsShowFirstCaptureOnly)
					return CaptureItemNoMethodDataTemplate;
				else
					return CaptureItemLastMethodDataTemplate;
			} else if (item is Dashboard.GlobalSiteSessionInfo) {
				// A site session group renders like a single capture method.
				return CaptureMethodItemDataTemplate;
			} else if (item is Dashboard.GlobalCaptureMethodItem) {
				return CaptureMethodItemDataTemplate;
			} else if (item is Dashboard.GlobalSpotifyImportItem) {
				return ImportSpotifyPlaylistDataTemplate;
			} else if (item is TormeraComponents.AutoRipContext.RTListLabelItem) {
				return RTListLabelItemDataTemplate;
			} else if (item is TormeraComponents.AutoRipContext.RTListServerItem) {
				return RTListServerItemDataTemplate;
			} else if (item is TormeraComponents.PodcastGUIItem) {
				// The TormeraComponents podcast objects and the Dashboard podcast wrappers below
				// map to the same show and episode templates; the TV entries follow the same
				// pattern.
				return PodcastItemDataTemplate;
			} else if (item is TormeraComponents.PodcastGUIEpisode) {
				return PodcastEpisodeItemDataTemplate;
			} else if (item is Dashboard.GlobalPodcastLabelItem) {
				return PodcastLabelItemDataTemplate;
			} else if (item is Dashboard.GlobalPodcastShowItem) {
				return PodcastItemDataTemplate;
			} else if (item is Dashboard.GlobalPodcastEpisodeItem) {
				return PodcastEpisodeItemDataTemplate;
			} else if (item is TVPrograms.TVProgramItem) {
				return TVProgramItemDataTemplate;
			} else if (item is TVPrograms.TVProgramEpisodeItem) {
				return TVProgramEpisodeItemDataTemplate;
			} else if (item is Dashboard.GlobalTVLabelItem) {
				return TVLabelItemDataTemplate;
			} else if (item is Dashboard.GlobalTVProgramItem) {
				return TVProgramItemDataTemplate;
			} else if (item is Dashboard.GlobalTVProgramEpisodeItem) {
				return TVProgramEpisodeItemDataTemplate;
			} else if (item is Dashboard.GlobalArtistItem) {
				return ArtistItemDataTemplate;
			} else if (item is Dashboard.GlobalTopArtistsItem) {
				return TopArtistsItemDataTemplate;
			} else if (item is Dashboard.GlobalMaeCategory) {
				return MaeCategoryDataTemplate;
			} else if (item is Dashboard.GlobalTrackItem) {
				Dashboard.GlobalTrackItem trackItem = item as Dashboard.GlobalTrackItem;

				// Example: IsAnyArtist true gives the any-artist template whatever
				// IsForCurrentArtist says; false and true gives the own-track template; false and
				// false gives the artist-track template.
				if (trackItem.IsAnyArtist)
					return AnyArtistTrackItemDataTemplate;
				else if (trackItem.IsForCurrentArtist)
					return OwnTrackItemDataTemplate;
				else
					return ArtistTrackItemDataTemplate;
			} else if (item is Dashboard.GlobalCompilationItem) {
				return CompilationItemDataTemplate;
			} else if (item is Dashboard.GlobalSectionHeaderItem) {
				return GlobalSectionHeaderItemDataTemplate;
			} else if (item is Dashboard.GlobalSeparatorItem) {
				return SeparatorItemDataTemplate;
			} else if (item is Dashboard.GlobalTextItem) {
				return GlobalTextItemDataTemplate;
			}

			// Reached for unmatched types and for a null item.
			return null;
		}
	}
}
