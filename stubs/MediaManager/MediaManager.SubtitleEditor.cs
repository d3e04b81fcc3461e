// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.SubtitleEditor
{
    public partial class SubtitleEditorBusinessLogic
    {

        public MediaManager.SubtitleEditor.DragHandler DragHandler { get; set; } = new MediaManager.SubtitleEditor.DragHandler();

        public System.Threading.Tasks.Task SetItemDisplayData(MoItemDisplayData itemDisplayData)
        {
            Vm.Initialize(itemDisplayData);
            return System.Threading.Tasks.Task.CompletedTask;
        }
        public MediaManager.SubtitleEditor.MediaPlayerInfo MediaPlayer { get; set; } = new MediaManager.SubtitleEditor.MediaPlayerInfo();

        public SubtitleEditorBusinessLogic(object player)
        {
        }

        public SubtitleEditorBusinessLogic()
        {
        }

        public MediaManager.ViewModel.SubtitlesEditorVm Vm { get; set; } = new MediaManager.ViewModel.SubtitlesEditorVm();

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

        public void MouseDown(double position, double y, double actualHeight)
        {
        }

        public ManagedInterfaces.FileInfo.SubtitleSync.SubtitleDragHandler.HoverZone? GetHoverZone(double position, double y, double actualHeight)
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
