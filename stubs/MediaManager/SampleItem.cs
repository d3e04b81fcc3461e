// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace SampleItem
{
    public enum SourceTypes
    {
        PictureFromFilePath,
        VideoFromFile,
        PictureFromFile,
        VideoFromPreview,
        PictureFromPreview,
    }
}
