// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraComponents.FileEditor
{
    public partial class BaseEditorVm
    {
        public TormeraComponents.FileEditor.TimelineInfo2 Timeline { get; set; } = new TormeraComponents.FileEditor.TimelineInfo2();
    }

    public partial class FileEditorBusinessLogic
    {
    }

    public partial class SubtitleFileHelper
    {
        public static System.Threading.Tasks.Task LoadAsync(global::MediaManager.SubtitleFile subtitle, TormeraBase.Progress.ProgressCollection container, bool forceReload, bool collapseOnHide)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public static bool IsOrganized(object subtitleFile)
        {
            return default;
        }
    }

    public partial class TimeInterval
    {

        public string Title { get; set; }

        public bool ContainsExclusively(double p)
        {
            return default;
        }

        public bool IsIncluded { get; set; }

        public TimeInterval(double start, double end)
        {
            Start = start;
            End = end;
            Length = end - start;
        }

        public TimeInterval()
        {
        }

        public double End { get; set; }

        public double Length { get; set; }
        public double Start { get; set; }

        public SolneTor.EFragmentType Type { get; set; }

        public static BelsaTra.Utils.AllIntervals NewInterval(TormeraComponents.FileEditor.TimeInterval interval, object allIntervals)
        {
            return default;
        }

        public static BelsaTra.Utils.AllIntervals MergeIntervals(object allIntervals)
        {
            return default;
        }
    }

    public partial class TimelineInfo2
    {
        public int ZoomValue { get; set; }
    }

}
