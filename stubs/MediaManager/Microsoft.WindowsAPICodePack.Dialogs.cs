// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        Ok,
    }

    public partial class CommonOpenFileDialog
    {

        public void ResetUserSelections()
        {
        }

        public bool IsFolderPicker { get; set; }

        public string InitialDirectory { get; set; }

        public string FileName { get; set; }
        public event System.EventHandler<BelsaTra.Utils.CommonFileDialogFolderChangeEventArgs> FolderChanging;

        /// <summary>
        /// Shows nothing and returns Ok; the Code Pack shows the dialog.
        /// </summary>
        public Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult ShowDialog(System.IntPtr hwndOwner)
        {
            return default;
        }
    }
}
