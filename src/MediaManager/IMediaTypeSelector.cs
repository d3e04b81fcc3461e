namespace CytaRo.MediaManager;

/// <summary>
/// Provides an item for each media type and a default item.
/// </summary>
/// <typeparam name="T">type of the items</typeparam>
public interface IMediaTypeSelector<T>
{
    T MusicItem { get; set; }
    T MoviesItem { get; set; }
    T TVSeriesItem { get; set; }
    T VideoPodcastsItem { get; set; }
    T OtherVideosItem { get; set; }
    T RecordedStreamsItem { get; set; }
    T AudioPodcastsItem { get; set; }
    T AudioBooksItem { get; set; }
    T OtherAudiosItem { get; set; }
    /// <summary>
    /// Fallback for a media type without its own item. Every property is settable, so
    /// implementations hold state.
    /// </summary>
    T DefaultItem { get; set; }
}
