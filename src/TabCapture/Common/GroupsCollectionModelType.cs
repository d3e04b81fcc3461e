/*
 * Tells whether a groups collection model holds audio or video items.
 */
namespace CytaRo.TabCapture.Common
{
    public enum GroupsCollectionModelType
    {
        AUDIO,
        VIDEO
    }
}
