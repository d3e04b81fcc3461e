// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.StemSplitter
{
    public partial class ImproverParams
    {
        public System.Collections.Generic.Dictionary<ImproveFiles.StemSplitter.eStemType, bool> StemTypes { get; set; } = new System.Collections.Generic.Dictionary<ImproveFiles.StemSplitter.eStemType, bool>();
    }

    public partial class ImproverParamsOneStem
    {
        public ImproveFiles.StemSplitter.eStemType StemType { get; set; }
    }

    public partial class StemSplitterBs
    {
        public static ImproveFiles.Preview.ImprovedItemCollection CurrentImprovedItems { get; set; } = new ImproveFiles.Preview.ImprovedItemCollection();
    }

    public partial class StemTypeHeaderMessage
    {

        public ImproveFiles.StemSplitter.eStemType StemType { get; set; }
        public string LocalizedName { get; set; }
    }

    public enum eStemType
    {
        Guitar,
        Piano,
        Bass,
        Drums,
        Vocals,
    }

    public partial class StemTypes
    {
        public ImproveFiles.StemSplitter.KeysInfo Keys { get; set; }
    }


    public partial class KeysInfo
    {
    }

}
