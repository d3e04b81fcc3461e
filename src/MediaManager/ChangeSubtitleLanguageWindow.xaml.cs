/*
 * Code-behind for the dialog that renames a subtitle and changes its language. It owns one
 * ChangeSubtitleLanguageVm and binds the window to it. Initialize copies a SubtitleFile into that
 * view model and records the starting name and language, which later enables or disables IsValid.
 * On load, the name box takes focus and its whole text is selected.
 */
using TormeraComponents.Utils;
using MediaManager;
using MediaManager.ViewModel;
using BelsaTra.Utils;
using System.Linq;
using System.Windows;

namespace CytaRo.MediaManager
{
    public partial class ChangeSubtitleLanguageWindow
    {
        public ChangeSubtitleLanguageVm Vm { get; } = new();

        public ChangeSubtitleLanguageWindow()
        {
            InitializeComponent();

            // Ties the dialog to the application's main window as its owner.
            Owner = Application.Current.MainWindow;
            DataContext = Vm;
        }

        public void Initialize(SubtitleFile subtitleFile)
        {
            string? currentLanguage = subtitleFile.Language;
            string? subtitleText = subtitleFile.Text;
            string? subtitleName = subtitleFile.Name;
            
            if (!string.IsNullOrEmpty(currentLanguage))
            {
                // A stored code that no neutral culture matches leaves SelectedLanguage unchanged.
                var dst = LanguageHelper.AllNeutralCultures.FirstOrDefault(l => l.TwoLetterISOLanguageName == currentLanguage);
                if (dst != null)
                {
                    Vm.SelectedLanguage = dst;
                }

                // Only set when the file already has a language. In the empty case,
                // InitialSelectedLanguage stays as it was while a default is selected, so IsValid
                // becomes true as long as a default exists.
                Vm.InitialSelectedLanguage = Vm.SelectedLanguage;
            }
            else
            {
                // Falls back to the first preferred language, then to the first neutral culture.
                Vm.SelectedLanguage = LanguageHelper.PreferredLanguages.FirstOrDefault() ??
                                      LanguageHelper.AllNeutralCultures.FirstOrDefault();
                Log($"Initialize() :: currentLanguage is empty");
            }

            if (!string.IsNullOrEmpty(subtitleText))
            {
                Vm.SubtitleText = subtitleText;
                Log($"Initialize() :: text: success");
            }
            else
            {
                Vm.SubtitleText = string.Empty;
                Log($"Initialize() :: failed, text is empty");
            }

            // A null name becomes "". Setting InitialSubtitleName after this keeps the two names
            // equal, so a name alone does not make the dialog valid.
            Vm.SubtitleName = subtitleName ?? "";
            Vm.InitialSubtitleName = Vm.SubtitleName;
        }

        private void Log(string message)
        {
            SubtitlesEditorVm.Logger.Info($"ChangeSubtitleLanguageWindow :: {message}");
        }

        private void NameTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Queued on the dispatcher so SelectAll runs after the current focus event has
            // finished.
            UIDispatcher.BeginInvoke(() => NameTextBox.SelectAll());
        }

        private void WPFDialog_Loaded(object sender, RoutedEventArgs e)
        {
            // Focusing here triggers NameTextBox_GotFocus, so the name opens fully selected.
            NameTextBox.Focus();
        }
    }
}
