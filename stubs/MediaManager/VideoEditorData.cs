// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace VideoEditorData
{
    public enum ChangeTypes
    {
        Encoded,
        Crop,
        CutAndCrop,
        Cut,
    }
}
