/*
 * The tab that owns a search control: audio, video, or not yet set.
 */
namespace CytaRo.TabCapture.Shared.Common;

public enum SearchControlTabOwner
{
  Unset,
  Audio,
  Video
}
