/*
 * What a search targets: recording types or site hint sources.
 */
namespace CytaRo.TabCapture.Shared.Common;

public enum SearchTargetType
{
  RecordingType,

  SiteHintSource
}
