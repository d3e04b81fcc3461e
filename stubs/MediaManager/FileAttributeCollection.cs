// Stand-in for the product's MediaManager library: only the members that this program uses.

public partial class FileAttributeCollection
{
    public partial class AudioAttributes
    {
        public object BitDepth { get; set; }
    }

    public partial class VideoAttributes
    {
        public object Size { get; set; }
    }
}
