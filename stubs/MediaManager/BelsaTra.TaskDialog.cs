// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace BelsaTra.TaskDialog
{
    public partial class CombinedMainInstructionAndContent
    {
    }

    public partial class TabTVImportUserStationsDialog
    {

        public object ValidateStations { get; set; }

        public object FileToImport { get; set; }
        public bool ShowDialog()
        {
            return default;
        }
    }
}
