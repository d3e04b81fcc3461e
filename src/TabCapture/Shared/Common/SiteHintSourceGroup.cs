/*
 * Media group of a site hint source: audio or video.
 */
namespace CytaRo.TabCapture.Shared.Common;

public enum SiteHintSourceGroup
{
  AUDIO,
  VIDEO
}
