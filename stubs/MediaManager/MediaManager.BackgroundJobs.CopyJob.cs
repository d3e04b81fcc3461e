// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.BackgroundJobs.CopyJob
{
    public partial class CopyItem
    {

        public MediaManager.Model.FileBase SourceFile { get; set; }
        public MediaManager.BackgroundJobs.CopyJob.FileInfo2 File { get; set; }
    }

    public partial class FileInfo2
    {
        public object Device { get; set; }
    }

    public partial class SourceFile
    {
        public object Device { get; set; }
    }

}
