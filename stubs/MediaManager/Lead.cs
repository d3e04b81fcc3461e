// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.Utils
{
    public partial class FramesManager
    {
        public TormeraBase.FFMpeg.VideoFileInfo VideoInfo { get; set; }
    }
}

namespace TormeraComponents.FileEditor.Video
{
    public partial class SimpleFramesViewer
    {
        public System.Threading.Tasks.Task SetVideoPathAsync(string path)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
