/*
 * Two search filters built on base filters: one adds a not-attached media-file check to track
 * recording, the other supplies the artist name.
 */
using BelsaTra.Utils;
using TormeraComponents;
using SearchMusic;
using MediaManager.Player;
using MediaManager.Model;

namespace CytaRo
{
  public class SaveLinkFilter : RecordAudioTrackFilter
  {
    protected override bool PassItem(SearchResultData item) =>
      base.PassItem(item) && !TormeraItemDataHelper.GetOrCreateMediaFile(item).IsAttached;
  }

  public class BrowseToArtistGuiFilter : BrowseToArtistFilter<SearchArtistGUIData>
  {
    /// <summary>
    /// A null item yields a null artist.
    /// </summary>
    protected override string GetArtist(SearchArtistGUIData item) => item?.SearchArtistName;
  }
}
