using System.Windows;
using BelsaTra.RSControls;
using ManagedInterfaces;

namespace CytaRo
{
    /// <summary>
    /// Imports the user TV stations of a file through the TV business logic and shows how many
    /// were taken.
    /// </summary>
    public partial class TabTVImportUserStationsWindow : WPFWindow
    {
        private TVProgramsBusinessLogic businessLogic;

        /// <summary>A file handed to the program at its start, imported once the TV tab is set up.</summary>
        public static string FileToImportFirstTime { get; set; }

        public TabTVImportUserStationsWindow()
        {
            InitializeComponent();
        }

        public string FileToImport { get; set; }

        public bool ValidateStations { get; set; }

        public void SetTvProgramsBusinessLogic(TVProgramsBusinessLogic businessLogic)
        {
            this.businessLogic = businessLogic;
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            textBlockFile.Text = FileToImport;
            if (businessLogic != null && !string.IsNullOrEmpty(FileToImport))
            {
                int count = await businessLogic.ImportUserStationsAsync(FileToImport, ValidateStations);
                textBlockResult.Text = count.ToString();
            }
            buttonClose.IsEnabled = true;
        }

        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
