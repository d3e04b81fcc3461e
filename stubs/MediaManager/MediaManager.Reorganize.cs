// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.Reorganize
{
    public partial class Reorganize
    {
    }

    public partial class RuleAttribute
    {

        public MediaManager.Reorganize.FileAttributeInfo FileAttribute { get; set; }
        public string Alias { get; set; }
    }

    public partial class FileAttributeInfo
    {
        public object Type { get; set; }
    }

}
