using System.IO;
using System.Windows;
using BelsaTra.RSControls;

namespace CytaRo
{
    /// <summary>
    /// Asks for the file of user TV stations to import and whether the stations are checked
    /// while importing.
    /// </summary>
    public partial class TabTVImportUserStationsDialog : WPFWindow
    {
        public TabTVImportUserStationsDialog()
        {
            InitializeComponent();
        }

        /// <summary>The file to import; set before showing to preselect one.</summary>
        public string FileToImport
        {
            get { return textBoxFile.Text; }
            set { textBoxFile.Text = value ?? string.Empty; }
        }

        public bool ValidateStations
        {
            get { return checkBoxValidate.IsChecked.GetValueOrDefault(); }
            set { checkBoxValidate.IsChecked = value; }
        }

        private void buttonBrowse_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { FileName = FileToImport, CheckFileExists = true };
            if (dialog.ShowDialog(this) == true)
                FileToImport = dialog.FileName;
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Only an existing file closes the dialog with OK.
            if (File.Exists(FileToImport))
                DialogResult = true;
        }
    }
}
