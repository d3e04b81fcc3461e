// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.MultiplyFps
{
    public partial class ImproverParams
    {

        public object VideoSpeed { get; set; }
        public string FpsMultiply { get; set; }

        public object PluginId { get; set; }
    }

    public partial class ParamsEditorVm : ImproveFiles.VideoImprover.VideoParamsEditorVm
    {
        public ImproveFiles.MultiplyFps.VideoSpeedItems VideoSpeedItems { get; set; }
    }

    public partial class VideoFps
    {
        public object Fps { get; set; }
    }

    public partial class VideoSpeed
    {
        public int Speed { get; set; }
    }

    public partial class VideoSpeedItems
    {

        public ImproveFiles.MultiplyFps.SelectedInfo Selected { get; set; }
        private System.Action propertyChangedActions;

        public void IfPropertyChanged(System.Action onVideoSpeedFactorItemsChanged, string arg2)
        {
            propertyChangedActions += onVideoSpeedFactorItemsChanged;
        }
    }


    public partial class SelectedInfo
    {
        public double Speed { get; set; }
    }

}
