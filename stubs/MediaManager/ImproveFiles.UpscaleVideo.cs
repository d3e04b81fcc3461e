// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.UpscaleVideo
{
    public partial class ImproverParams
    {
        public int Factor { get; set; }

        public object PluginId { get; set; }

        public int Height { get; set; }
    }

    public partial class ParamsEditorBs : ImproveFiles.VideoImprover.VideoParamsEditorBs
    {

        public void LoadSettings()
        {
        }

        public void SaveSettings()
        {
        }
    }

    public partial class VideoResolution
    {

        public ImproveFiles.UpscaleVideo.SizeInfo Size { get; set; }
        public static System.Collections.Generic.List<VideoResolution> StandardResolutions { get; set; } = new System.Collections.Generic.List<VideoResolution>();

        public int Height { get; set; }

        public string Name { get; set; }
    }

    public partial class SizeInfo
    {

        public object Height { get; set; }
        public object Width { get; set; }
    }

    public partial class StandardResolutions
    {
        public object FirstOrDefault(System.Func<object, bool> arg1)
        {
            return default;
        }
    }

}
