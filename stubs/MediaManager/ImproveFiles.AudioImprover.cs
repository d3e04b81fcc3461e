// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.AudioImprover
{
    public partial class AddAudiobookItemToImproveMessage
    {
        public string[] FilePaths { get; set; } = new string[0];
    }

    public partial class AudioParamsEditorBs : ImproveFiles.ParamsEditorBs
    {
        public object GetMessageForPerformanceInsufficient()
        {
            return default;
        }
    }

    public partial class AudioPluginImprovedItem
    {
    }

    public partial class NullImproverParams
    {
    }

    public partial class FilePaths
    {
        public ImproveFiles.AudioImprover.SelectInfo Select(System.Func<ImproveFiles.ImprovementJobParent, ImproveFiles.ImprovementJobParent> create)
        {
            return default;
        }
    }


    public partial class SelectInfo
    {
    }

}
