// Stand-in for the product's TormeraComponents library: only the members that this program uses.

namespace TormeraComponents.DebuggingTool
{
    public partial class AiImproversVm : System.Windows.Controls.Control
    {
        public System.Collections.IList CloudJobs { get; set; }

        public void Initialize(object pluginManager)
        {
        }
    }

    public partial class LogViewerVm : System.Windows.Controls.Control
    {

        public TormeraComponents.DebuggingTool.AllItems AllItems { get; set; }

        public partial class ColumnValuesCollection
        {
        public object ColumnName { get; set; }
        }

        public void LoadFromFile(string fileName)
        {
        }

        public void Stop()
        {
        }

        public void OnClipboardTextChanged(string text)
        {
        }

        public void Initialize()
        {
        }
        public System.Func<object, object> ColumnsFilter { get; set; }

        public object ColorByColumn { get; set; }

        public void RemoveItems(TormeraComponents.DebuggingTool.AllItems allItems)
        {
        }

        public static object Compare { get; set; }

        public object RecreateColumnValues()
        {
            return default;
        }

        public bool Pass(object i)
        {
            return default;
        }
    }

    public partial class AllItems
    {
    }

}
