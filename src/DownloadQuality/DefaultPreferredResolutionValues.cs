/*
 * Holds a fixed five-entry array of PreferredVideoResolution defaults, every entry Lowest; the
 * array reference is readonly but its elements can still be reassigned.
 */
using static ManagedConfig.CaptureConfig;

namespace CytaRo.DownloadQuality;

public static class DefaultPreferredResolutionValues
{
  public static readonly PreferredVideoResolution[] Values =
    new[]
    {
                PreferredVideoResolution.Lowest,
                PreferredVideoResolution.Lowest,
                PreferredVideoResolution.Lowest,
                PreferredVideoResolution.Lowest,
                PreferredVideoResolution.Lowest,
    };
}
