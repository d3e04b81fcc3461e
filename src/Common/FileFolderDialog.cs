using Microsoft.WindowsAPICodePack.Dialogs;

namespace CytaRo.Common
{
    /// <summary>
    /// Abstracts a file folder dialog that can be shown through <see cref="CommonDialog.ShowDialog">
    /// showDialog</see>.
    /// </summary>
    public class FileFolderDialog : System.Windows.Forms.CommonDialog
    {
        /// <summary>
        /// A file picker by default until IsFolderPicker is set; every property below reads and
        /// writes this instance.
        /// </summary>
        private CommonOpenFileDialog dialog = new CommonOpenFileDialog() ;

        /// <summary>
        /// Replacing the dialog drops any settings made through this wrapper, because they were
        /// stored on the previous instance.
        /// </summary>
        public CommonOpenFileDialog Dialog {
            get { return this.dialog; }
            set { this.dialog = value; }
        }

        /// <summary>
        /// Gets the selected path.
        /// </summary>
        /// <returns>Selected path.</returns>
        public string SelectedPath
        {
            // Holds the chosen file or folder only after a run that ended with OK.
            get { return dialog.FileName ; }
        }

        /// <summary>
        /// Gets or sets the initial directory to be used for open.
        /// </summary>
        /// <returns>String representing the initial directory.</returns>
        public string InitialDirectory
        {
            get { return dialog.InitialDirectory ; }
            set { dialog.InitialDirectory = value ; }
        }

        /// <summary>
        /// Gets or sets if the control will be used as a FolderPicker.
        /// </summary>
        /// <returns><value>True</value> if control should be FolderPicker otherwise <see langword="false"/> for FilePicker Which is also the default.</returns>
        public bool IsFolderPicker
        {
            get { return dialog.IsFolderPicker ; }
            set { dialog.IsFolderPicker = value; }
        }

        /// <summary>
        /// Resets the user selections.
        /// </summary>
        public override void Reset()
        {
            // Clears only what the user picked, while the initial directory and picker mode stay
            // as they are.
            dialog.ResetUserSelections();
        }

        /// <summary>
        /// Runs the dialog box with the given owner window.
        /// </summary>
        /// <param name="hwndOwner">Handle to IntPtr window.</param>
        /// <returns><value>True</value> if the dialog box was successfully run; otherwise, <see langword="false"/>.</returns>
        protected override bool RunDialog(System.IntPtr hwndOwner)
        {
            // Any result but OK, including a closed or cancelled dialog, counts as not run
            // successfully.
            return dialog.ShowDialog(hwndOwner) == CommonFileDialogResult.Ok;
        }
    }
}
