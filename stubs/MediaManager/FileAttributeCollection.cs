// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles
{
    public partial class FileAttributeCollection
    {
        public BelsaTra.Utils.FileAttribute Container { get; set; }

        public AudioAttributes Audio { get; set; }

        public VideoAttributes Video { get; set; }

        public partial class AudioAttributes
        {
            public object BitDepth { get; set; }

            public BelsaTra.Utils.FileAttribute Channels { get; set; }

            public BelsaTra.Utils.FileAttribute AudioLayers { get; set; }

            public BelsaTra.Utils.FileAttribute Quality { get; set; }

            public BelsaTra.Utils.FileAttribute Size { get; set; }
        }

        public partial class VideoAttributes
        {
            public BelsaTra.Utils.FileAttribute Size { get; set; }

            public BelsaTra.Utils.FileAttribute Height { get; set; }

            public BelsaTra.Utils.FileAttribute Fps { get; set; }

            public BelsaTra.Utils.FileAttribute VideoSpeed { get; set; }

            public BelsaTra.Utils.FileAttribute ColorBitDepth { get; set; }
        }
    }
}
