// Stand-in for the product's TormeraComponents library: only the members that this program uses.

namespace TormeraComponents.DebuggingTool
{
    public partial class ActivityFlowVm
    {
        public void InitializeAsync()
        {
        }
    }
}

namespace TormeraComponents
{
    public partial class FeaturesValidator
    {
        /// <summary>The same check, with the window that owns its dialog: the demo is allowed nothing.</summary>
        public bool isFeatureAllowed(ManagedInterfaces.EnumTormeraFeatures feature, bool showDialog, System.Windows.Window owner)
        {
            return isFeatureAllowed(feature, showDialog);
        }
    }
}

namespace TormeraComponents.DebuggingTool
{
    /// <summary>One line of the product's log.</summary>
    public partial class LogItem
    {
        public System.DateTime DateTime { get; set; }

        public System.TimeSpan ElapsedTime { get; set; }

        public string FullText { get; set; }

        public LogItem ScopedTraceRelatedItem { get; set; }

        public bool IsScopedTrace { get; set; }

        /// <summary>The value shown in the column with the given id (the log text in "content").</summary>
        public object GetData(object id)
        {
            switch (id as string)
            {
                case "content": return FullText;
                case "time": return DateTime;
                default: return null;
            }
        }
    }

    public partial class AllItems : System.Collections.ObjectModel.ObservableCollection<LogItem>
    {
    }

    /// <summary>
    /// The log viewer's lines. The product's log is absent: lines come only from a loaded file,
    /// one line per item.
    /// </summary>
    public partial class LogViewerVm : System.Windows.Controls.Control
    {
        public AllItems AllItems { get; } = new AllItems();

        public partial class ColumnValuesCollection : System.Collections.ObjectModel.ObservableCollection<object>
        {
            public string ColumnName { get; set; }
        }

        public System.Collections.ObjectModel.ObservableCollection<ColumnValuesCollection> ColumnValues { get; } = new System.Collections.ObjectModel.ObservableCollection<ColumnValuesCollection>();

        public System.Func<object, bool> ColumnsFilter { get; set; }

        public string ColorByColumn { get; set; }

        public void LoadFromFile(string fileName)
        {
            AllItems.Clear();
            foreach (string line in System.IO.File.ReadAllLines(fileName))
                AllItems.Add(new LogItem { FullText = line });
        }

        public void Initialize()
        {
        }

        public void Stop()
        {
        }

        public void OnClipboardTextChanged(string text)
        {
        }

        public void RemoveItems(System.Collections.Generic.IEnumerable<LogItem> items)
        {
            foreach (LogItem item in System.Linq.Enumerable.ToList(items))
                AllItems.Remove(item);
        }

        public static int Compare(LogItem x, LogItem y)
        {
            return x.DateTime.CompareTo(y.DateTime);
        }

        public void RecreateColumnValues()
        {
        }

        public bool Pass(LogItem item)
        {
            return ColumnsFilter?.Invoke(item) ?? true;
        }
    }
}
