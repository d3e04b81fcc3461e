// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.Preview
{

    public partial interface IPreviewBsProvider
    {
        ImproveFiles.Preview.PreviewBs PreviewBs { get; set; }
    }

    public partial class ImprovedItemBase
    {

        public string LocalPath { get; set; }

        public object ImproverParams { get; set; }

        public bool IsOriginal { get; set; }

        public bool IsVideo { get; set; }

        public ImproveFiles.Preview.Owner Owner { get; set; } = new ImproveFiles.Preview.Owner();

        public System.Exception Error { get; set; }

        public enum States
        {
        NotImplemented,
        InsufficientPerformance,
        Skipped,
        Error,
        AlreadyExists,
        MissingPreview,
        }

        public ImproveFiles.Preview.ImprovedItemBase.States State { get; set; }

        public TormeraBase.Progress.ProgressItem Progress { get; set; }
        public void Retry()
        {
        }
    }

    public partial class ImprovedItemCollection : System.Collections.ObjectModel.ObservableCollection<ImproveFiles.Preview.ImprovedItemBase>
    {

        public ImproveFiles.Preview.All All { get; set; } = new ImproveFiles.Preview.All();
        public ImproveFiles.Preview.ImprovedItemBase Original { get; set; }

    }

    public partial class ProfileHelper
    {
        public static ImproveFiles.Preview.ProfileInfo FindProfile(object profileName, bool isAudioMode)
        {
            return default;
        }
    }

    public partial class SpectogramGenerator
    {
        public static object BuildGradientBursh(object @default)
        {
            return default;
        }
    }

    public partial class SpectogramPalettes
    {
        public static object Default { get; set; }
    }

    public partial class All
    {
        public event System.EventHandler<System.Collections.Specialized.NotifyCollectionChangedEventArgs> CollectionChanged;
    }

    public partial class Error
    {
        public object Message { get; set; }
    }


    public partial class Owner
    {
        public ImproveFiles.Preview.Bs Bs { get; set; } = new ImproveFiles.Preview.Bs();
    }

    public partial class PreviewBs : ImproveFiles.Preview.Bs
    {

        public void AddVideoSampleFromFile(double time, double duration, bool arg3)
        {
        }
        public BelsaTra.Utils.FramesManager FramesManager { get; set; }
    }

    public partial class ProfileInfo
    {
        public global::EncodingProfiles.IEncodingProfileSettings EncodingProfileSettings { get; set; }
    }


    public partial class Bs
    {

        public ImproveFiles.Preview.DataInfo Data { get; set; }
        public object ParentBs { get; set; }
    }


    public partial class DataInfo
    {
        public ImproveFiles.Preview.VideoInfoInfo4 VideoInfo { get; set; }
    }



    public partial class VideoInfoInfo4
    {

        public object DefaultAudio { get; set; }

        public object DefaultVideo { get; set; }
        public string Path { get; set; }
    }

}
