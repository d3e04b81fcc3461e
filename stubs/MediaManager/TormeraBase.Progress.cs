// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace TormeraBase.Progress
{
    /// <summary>A progress that advances by itself over a given time.</summary>
    public partial class AutoIncrementProgressItem : ProgressItem
    {
        public TormeraBase.Progress.ProgressStateSource StateSource { get; set; }

        public void Start()
        {
        }

        public AutoIncrementProgressItem(int totalTimeMs)
        {
        }
        public AutoIncrementProgressItem()
        {
        }
    }

    public partial class ProgressCollection : ProgressItem
    {

        public void Add(TormeraBase.Progress.ProgressItem localPathProgress, double arg2)
        {
        }

        public TormeraBase.Progress.StateSourceInfo StateSource { get; set; }

        public bool IsResuming { get; set; }

        public bool IsPausing { get; set; }

        public bool IsPaused { get; set; }

        public event System.EventHandler<System.ComponentModel.PropertyChangedEventArgs> PropertyChanged;

        public System.Collections.Generic.IEnumerable<ProgressItem> AllChildren { get; set; } = new System.Collections.Generic.List<ProgressItem>();

        public ProgressCollection(string arg1)
        {
        }

        public ProgressCollection()
        {
        }
        public new bool IsRunning { get; set; }
    }

    public partial class ProgressItem
    {

        public ProgressItem(string arg1)
        {
        }

        public ProgressItem()
        {
        }

        public void Finish(bool arg1)
        {
        }

        public int GetNormalizedWeight()
        {
            return default;
        }

        public TormeraBase.Progress.RemainingTime RemainingTime { get; set; }

        public double Value { get; set; }

        public bool IsResuming { get; set; }

        public bool IsPausing { get; set; }

        public bool IsPaused { get; set; }
        public string MainText { get; set; }

        public static object IsRunning { get; set; }

        public TormeraBase.Progress.ProgressItemState State { get; set; }
    }

    public enum ProgressItemState
    {
        Paused,
        Progress,
        Idle,
    }

    public partial class ProgressStateSource
    {
        public void Stop()
        {
        }
    }


    public partial class RemainingTime
    {
        public System.TimeSpan Value { get; set; }
    }

    public partial class StateSourceInfo
    {
        public void Stop()
        {
        }
    }

}
