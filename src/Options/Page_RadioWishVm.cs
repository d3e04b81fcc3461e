/*
 * Backs the radio wish options page with one toggle, a count of suppressed results, and commands
 * that open related dialogs or clear the suppressed results. The window passed in is kept as the
 * owner for the genre dialog. OnLoadSettings builds the toggle and reads the suppressed count. The
 * reset command refreshes that count after clearing, so the displayed number follows the filter.
 */
using ManagedConfig;
using ManagedInterfaces;
using System.Windows;
using System.Windows.Input;

namespace CytaRo.Options
{
    public partial class Page_RadioWishVm : PageBaseVm
    {
        #region Constructor
        public Page_RadioWishVm(Window window)
        {
            // A null window falls back to the application's main window, so the genre dialog
            // always gets an owner.
            optionsWindow = window ?? Application.Current.MainWindow ;
            ManageStationsCommand = new RelayCommand(OnManageStations);
            ManageSourcesCommand = new RelayCommand(OnManageSources);
            ResetSupressedResultsCommand = new RelayCommand(OnResetSupressedResults);
            FilterSettingsCommand = new RelayCommand(OnFilterSettings);
            PresetGenreCommand = new RelayCommand(OnPresetGenre);
        }
        #endregion Constructor



        public ResettableValue<bool> IsWishDownloadOnceEnabled { get; private set; }

        private int suppressedResultsCount;
        public int SuppressedResultsCount
        {
            get => suppressedResultsCount;
            set => SetAndNotify(ref suppressedResultsCount, value);
        }



        public ICommand ManageStationsCommand { get; }
        private void OnManageStations()
        {
            DlgRipListSettings.ShowSettingsDialog();
        }


        public ICommand ManageSourcesCommand { get; }
        private void OnManageSources()
        {
            // The main window is cast to MainWnd to reach the kernel interfaces. If the main
            // window is another type, the cast throws InvalidCastException.
            var tormeraInterfaces = (TormeraComponents.ITormeraInterfaces)((MainWnd)Application.Current.MainWindow).tormeraKernel.GetTormeraInterfaces();
            WishlistJobSettingsDialog.showJobSettingsDialogFromOptions(tormeraInterfaces);
        }


        public ICommand ResetSupressedResultsCommand { get; }
        private void OnResetSupressedResults()
        {
            ClipIdFilter.Instance.clearResults(true);
            // The count is re-read right after clearing, so the bound SuppressedResultsCount drops
            // to whatever the filter now reports.
            UpdateSuppressedResults();
        }


        public ICommand FilterSettingsCommand { get; }
        private void OnFilterSettings()
        {
            MainWndRef.showFilterSettingsAdvancedDialog();
        }


        public ICommand PresetGenreCommand { get; }
        private void OnPresetGenre()
        {
            Window dlg = new TabAutorip.RecordingToGenreDialog(optionsWindow);
            dlg.ShowDialog();
        }

#region Settings
        public override void OnLoadSettings()
        {
            IsWishDownloadOnceEnabled = new ResettableValue<bool>(
                PostProcessingConfig.Instance.DownloadOneResultPerPlugin, true, OnIsWishDownloadOnceEnabledChanged);
            UpdateSuppressedResults();
        }

        private void UpdateSuppressedResults()
        {
            // Reads the count with the same true argument that clearResults uses, so both calls
            // act on the same result set.
            SuppressedResultsCount = ClipIdFilter.Instance.getResultsCount(true);
        }

        private void OnIsWishDownloadOnceEnabledChanged(bool newValue)
        {
            // Stores the wrapper's current Value rather than the newValue argument.
            PostProcessingConfig.Instance.DownloadOneResultPerPlugin = IsWishDownloadOnceEnabled.Value;
        }
#endregion
    }
}
