// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ConversionSettings
{
    public partial class Profile
    {

        public global::ConversionSettings.VideoSize VideoSize { get; set; } = new global::ConversionSettings.VideoSize();
        public enum VideoFrameSizeType
        {
        HalfOfOriginalSize,
        OriginalOrFrameSize,
        FrameSize,
        OriginalSize,
        }

        public VideoFrameSizeType VideoSizeType { get; set; }

        public MediaManager.Model.Category Category { get; set; }

        public bool IsVisible { get; set; }
    }

    public partial class VideoSize
    {

        public int Height { get; set; }
        public int Width { get; set; }
    }

}
