// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles.TestJob
{
    public partial class AttributeChangeModes
    {

        public static object Linear { get; set; }

        public static object Fixed { get; set; }
        public static object NoChange { get; set; }
    }

    public partial class ImproverParams
    {
        public object Duration { get; set; }
    }

    public enum JobCategories
    {
        Debug,
        ChangeFormatAndSize,
        Add,
        ImproveQuality,
    }


    public partial class ParameterWrapper
    {
        public object PropertyChangeMode { get; set; }
    }

    public partial class StopAllJobsMessage
    {
    }
}
