/*
 * Enums for track-number formatting (none or padding) and for the columns of an audio list.
 */
namespace CytaRo.CaptureConverters
{
    public enum TrackNumberFormatting
    {
        None,
        Padding
    }

    internal enum AudioListColumn
    {
        Title,
        Artist,
        Size,
        Album,
        Domain,
        Time
    }
}
