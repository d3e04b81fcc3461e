/*
 * Maps media types to items such as data templates or styles, with DefaultItem as the fallback.
 * MediaTypeSelector<T> keeps a dictionary keyed by MediaTypes, and each named property reads or
 * writes one entry. A lookup by object first reduces the object to a media type. The template and
 * style selectors each wrap one selector and expose the same properties for XAML. When the lookup
 * finds nothing, they fall back to the base selector.
 */
using TormeraComponents;

using MediaManager.Model;
using MediaManager.ViewModel;

using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.MediaManager;

public class MediaTypeSelector<T> : IMediaTypeSelector<T>
{
	/// <summary>
	/// Setting MusicItem fills both the music tracks and music videos entries, while reading it
	/// returns only the music tracks entry.
	/// </summary>
	public T? MusicItem { get => GetItem(MediaTypes.MusicTracks); set { SetItem(MediaTypes.MusicTracks, value); SetItem(MediaTypes.MusicVideos, value); } }
	public T? MoviesItem { get => GetItem(MediaTypes.Movies); set => SetItem(MediaTypes.Movies, value); }
	public T? TVSeriesItem { get => GetItem(MediaTypes.TVSeries); set => SetItem(MediaTypes.TVSeries, value); }
	public T? VideoPodcastsItem { get => GetItem(MediaTypes.VideoPodcasts); set => SetItem(MediaTypes.VideoPodcasts, value); }
	public T? OtherVideosItem { get => GetItem(MediaTypes.OtherVideos); set => SetItem(MediaTypes.OtherVideos, value); }
	public T? RecordedStreamsItem { get => GetItem(MediaTypes.RecordedStreams); set => SetItem(MediaTypes.RecordedStreams, value); }
	public T? AudioPodcastsItem { get => GetItem(MediaTypes.AudioPodcasts); set => SetItem(MediaTypes.AudioPodcasts, value); }
	public T? AudioBooksItem { get => GetItem(MediaTypes.AudioBooks); set => SetItem(MediaTypes.AudioBooks, value); }
	public T? OtherAudiosItem { get => GetItem(MediaTypes.OtherAudios); set => SetItem(MediaTypes.OtherAudios, value); }
	/// <summary>
	/// DefaultItem lives outside the dictionary and is returned for any media type that has no
	/// entry.
	/// </summary>
	public T? DefaultItem { get; set; }

	readonly Dictionary<MediaTypes, T?> items = [];
	private T? GetItem(MediaTypes mediaType)
		=> items.TryGetValue(mediaType, out T? item) ? item : DefaultItem;
	/// <summary>
	/// Setting null removes the entry instead of storing null, so later lookups for that type fall
	/// back to DefaultItem.
	/// </summary>
	private void SetItem(MediaTypes mediaType, T? item)
	{
		if (item == null)
			items.Remove(mediaType);
		else
			items[mediaType] = item;
	}

	public T? GetItem(object obj)
		=> GetItem(GetMediaType(obj));
	/// <summary>
	/// A MediaTypes value is used as it is, and files and file view models give their media type.
	/// Anything else, null included, maps to the default MediaTypes value. For example, with only
	/// MoviesItem set, a movie file gets MoviesItem and a TV series file gets DefaultItem.
	/// </summary>
	private static MediaTypes GetMediaType(object item)
		=> item switch
		{
			MediaTypes type => type,
			MediaFile file => file.MediaType,
			MediaFileVm vm => vm.Entity.MediaType,
			_ => default,
		};
}

public class MediaTypeDataTemplateSelector : DataTemplateSelector, IMediaTypeSelector<DataTemplate>
{
	private readonly MediaTypeSelector<DataTemplate> selector = new();
	public DataTemplate? MusicItem { get => selector.MusicItem; set => selector.MusicItem = value; }
	public DataTemplate? MoviesItem { get => selector.MoviesItem; set => selector.MoviesItem = value; }
	public DataTemplate? TVSeriesItem { get => selector.TVSeriesItem; set => selector.TVSeriesItem = value; }
	public DataTemplate? VideoPodcastsItem { get => selector.VideoPodcastsItem; set => selector.VideoPodcastsItem = value; }
	public DataTemplate? OtherVideosItem { get => selector.OtherVideosItem; set => selector.OtherVideosItem = value; }
	public DataTemplate? RecordedStreamsItem { get => selector.RecordedStreamsItem; set => selector.RecordedStreamsItem = value; }
	public DataTemplate? AudioPodcastsItem { get => selector.AudioPodcastsItem; set => selector.AudioPodcastsItem = value; }
	public DataTemplate? AudioBooksItem { get => selector.AudioBooksItem; set => selector.AudioBooksItem = value; }
	public DataTemplate? OtherAudiosItem { get => selector.OtherAudiosItem; set => selector.OtherAudiosItem = value; }
	public DataTemplate? DefaultItem { get => selector.DefaultItem; set => selector.DefaultItem = value; }

	/// <summary>
	/// A null item is looked up as the default media type. When neither an entry nor DefaultItem is
	/// set, the base selector decides.
	/// </summary>
	public override DataTemplate? SelectTemplate(object? item, DependencyObject? container)
		=> selector.GetItem(item!) ?? base.SelectTemplate(item, container);
}

public class MediaTypeStyleSelector : StyleSelector, IMediaTypeSelector<Style>
{
	private readonly MediaTypeSelector<Style> selector = new();
	public Style? MusicItem { get => selector.MusicItem; set => selector.MusicItem = value; }
	public Style? MoviesItem { get => selector.MoviesItem; set => selector.MoviesItem = value; }
	public Style? TVSeriesItem { get => selector.TVSeriesItem; set => selector.TVSeriesItem = value; }
	public Style? VideoPodcastsItem { get => selector.VideoPodcastsItem; set => selector.VideoPodcastsItem = value; }
	public Style? OtherVideosItem { get => selector.OtherVideosItem; set => selector.OtherVideosItem = value; }
	public Style? RecordedStreamsItem { get => selector.RecordedStreamsItem; set => selector.RecordedStreamsItem = value; }
	public Style? AudioPodcastsItem { get => selector.AudioPodcastsItem; set => selector.AudioPodcastsItem = value; }
	public Style? AudioBooksItem { get => selector.AudioBooksItem; set => selector.AudioBooksItem = value; }
	public Style? OtherAudiosItem { get => selector.OtherAudiosItem; set => selector.OtherAudiosItem = value; }
	public Style? DefaultItem { get => selector.DefaultItem; set => selector.DefaultItem = value; }

	public override Style? SelectStyle(object item, DependencyObject container)
		=> selector.GetItem(item) ?? base.SelectStyle(item, container);
}
