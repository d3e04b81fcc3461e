// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraBase.FFMpeg
{
    public partial class VideoFileInfo
    {

        public string Path { get; set; }

        public partial class AudioStream
        {

        public TormeraBase.FFMpeg.VideoInfoInfo2 VideoInfo { get; set; }

        public string Title { get; set; }

        public double Bitrate { get; set; }

        public object Bits { get; set; }

        public double Framerate { get; set; }
        public bool IsLossless { get; set; }
        }

        public double SnapToFrame(double t)
        {
            return default;
        }

        public double Height { get; set; }

        public double Width { get; set; }

        public int Duration { get; set; }
        public bool IsValid { get; set; }
    }

    public partial class VideoInfoInfo2
    {
        public TormeraBase.FFMpeg.AudioStreams AudioStreams { get; set; }
    }


    public partial class AudioStreams : System.Collections.Generic.List<TormeraBase.FFMpeg.VideoFileInfo.AudioStream>
    {
    }

}
