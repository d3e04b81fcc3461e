// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.Convert
{
    public partial class ConvertPreviewBs : ImproveFiles.Preview.PreviewBs
    {

        public ImproveFiles.Convert.ParentVm ParentVm { get; set; }
        public new ImproveFiles.Convert.ParentBs ParentBs { get; set; }
    }

    public partial class ImproverParams
    {
        public string ProfileName { get; set; }
    }

    public partial class ParentBs
    {
        public bool IsVideo { get; set; }
    }

    public partial class ParentVm
    {
        public bool IsAudioMode { get; set; }
    }

}
