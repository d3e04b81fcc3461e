/*
 * Lists item display layouts for folder kinds and for TV or stream items.
 */
namespace CytaRo.ItemDisplay;

public enum ItemDisplayLayout
{
  Invalid,
  //folders
  Music,
  Movies,
  Series,
  Other,
  //Tv
  RadioStream,
  Tv,
  TvLiveStream,
  Podcast,
  ConvertTrack,
  DvdTrack
}
