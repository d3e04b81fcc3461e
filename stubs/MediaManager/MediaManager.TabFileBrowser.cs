// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.TabFileBrowser
{
    public partial class FileBrowserHistoryItem
    {

        public MediaManager.TabFileBrowser.SelectedDirectories SelectedDirectories { get; set; }
        public bool IsDetailsView { get; set; }
    }

    public partial class SelectedDirectories : System.Collections.Generic.List<object>
    {
    }

}
