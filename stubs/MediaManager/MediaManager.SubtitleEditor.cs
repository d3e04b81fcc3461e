// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.SubtitleEditor
{
    public partial class SubtitleEditorBusinessLogic
    {

        public MediaManager.SubtitleEditor.DragHandler DragHandler { get; set; }

        public System.Threading.Tasks.Task SetItemDisplayData(MoItemDisplayData itemDisplayData)
        {
            return default;
        }
        public MediaManager.SubtitleEditor.MediaPlayerInfo MediaPlayer { get; set; }

        public SubtitleEditorBusinessLogic(object player)
        {
        }

        public SubtitleEditorBusinessLogic()
        {
        }

        public MediaManager.ViewModel.SubtitlesEditorVm Vm { get; set; }
    }

    public partial class DragHandler
    {

        public bool MouseUp()
        {
            return default;
        }

        public void MouseMove(double position)
        {
        }
        public bool IsDragging { get; set; }

        public void MouseDown(double arg1, double y, object actualHeight)
        {
        }

        public object GetHoverZone(double position, double y, object actualHeight)
        {
            return default;
        }
    }

    public partial class MediaPlayerInfo
    {

        public double CurrentPosition { get; set; }
        public double Volume { get; set; }
    }

}
