/*
 * Dialog code-behind that collects playlist-generation settings into a GeneratePlaylistVm held as
 * DataContext. Search proposals set an artist or genre, while the controls and device checkboxes
 * write their choices into the view model. OK uploads the own collection before generating. Two
 * converters read the static set of unchecked devices to show per-device and all-devices states.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using TormeraComponents.MM;
using TormeraComponents.SearchProposal;
using jData.media;
using MediaManager;
using MediaManager.ViewModel;
using BelsaTra.ArtistBrowser;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.MediaManager
{
    /// <summary>
    /// Interaction logic for GeneratePlaylistWindow.xaml
    /// </summary>
    public partial class GeneratePlaylistWindow
    {
        /// <summary>
        /// DataContext is set first because Vm reads it back, so CheckAllDevices would otherwise
        /// act on null. searchProposalsControl exists only after InitializeComponent, so the search
        /// hookup comes last.
        /// </summary>
        public GeneratePlaylistWindow(GeneratePlaylistVm vm)
        {
            DataContext = vm;
            Vm.CheckAllDevices();

            InitializeComponent();

            GUIUtils.SetWindowOwner_MainWnd(this);

            searchProposalsControl.initSearch(OnGetSearchProposals, SearchProposalsControl_SelectedProposalChanged, false);
        }

        private GeneratePlaylistVm Vm
        {
            get
            {
                return DataContext as GeneratePlaylistVm;
            }
        }

        /// <summary>
        /// Fetches up to maxCount proposals and keeps the first four artists and four genres,
        /// dropping any other kinds. For example, 7 artists and 3 genres become 4 and 3.
        /// </summary>
        private ProposalsData OnGetSearchProposals(string txt, int maxCount)
        {
            SearchProposalResults searchResults = MMHolder.MoManager.MusicTabBusinessLogic.GetCustomSearchProposalResults(txt, maxCount);

            return new ProposalsData(new SearchProposalResults {
              artists = searchResults.artists.Take(4).ToList(),
              genres = searchResults.genres.Take(4).ToList()});
        }

        /// <summary>
        /// Artist proposals take precedence. The lookup uses an exact name match, and
        /// FirstOrDefault sets the property to null when no match exists.
        /// </summary>
        private void SearchProposalsControl_SelectedProposalChanged(SearchProposalsSelectionData e)
        {
            var proposal = e.ProposalItem;
            var artistProposal = proposal as ArtistProposal;
            if (artistProposal != null)
            {
                Vm.Artist = MMHolder.MoManager.DataProvider.Artists.FirstOrDefault(a => a.Name == artistProposal.ArtistName);
            }
            else
            {
                proposal = e.ProposalItem;
                var genreProposal = proposal as GenreProposal;
                if (genreProposal != null)
                    Vm.Genre = MMHolder.MoManager.DataProvider.Genres.FirstOrDefault(g => g.Name == genreProposal.Name);
            }
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Each device checkbox has its DeviceVm as DataContext; elements with any other
            // context are ignored.
            var dvm = (sender as FrameworkElement).DataContext as DeviceVm;
			if (dvm != null)
				Vm.CheckDevice(dvm.Device);
		}

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            var dvm = (sender as FrameworkElement).DataContext as DeviceVm;
            if (dvm != null)
                Vm.UncheckDevice(dvm.Device);
        }

        private void AudioVideoMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cb = sender as ComboBox;
            if (cb == null) return;

            // The selected position picks the mode, so the markup order must stay Audio, Video,
            // Any. Any other index, such as -1, leaves the mode unchanged.
            switch (cb.SelectedIndex)
            {
                case 0: Vm.AudioVideoMode = AudioVideoModes.Audio; break;
                case 1: Vm.AudioVideoMode = AudioVideoModes.Video; break;
                case 2: Vm.AudioVideoMode = AudioVideoModes.Any; break;
            }
        }

        private void ArtistSearchTypeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cb = sender as ComboBox;
            if (cb == null) return;

            switch (cb.SelectedIndex)
            {
                case 0: Vm.IsSimilarArtistMode = false; break;
                case 1: Vm.IsSimilarArtistMode = true; break;
            }
        }

        private void sortGroup_Checked(object sender, RoutedEventArgs e)
        {
            var rb = sender as FrameworkElement;
            if (rb == null) return;

            var tag = rb.Tag as string;
            if (tag == null) return;

            // Tags are matched exactly; an unknown tag leaves SortMode as it was.
            switch (tag)
            {
                case "A": Vm.SortMode = GeneratePlaylistVm.SortModes.AlphabeticalAZ; break;
                case "AA": Vm.SortMode = GeneratePlaylistVm.SortModes.AlphabeticalZA; break;
                case "R": Vm.SortMode = GeneratePlaylistVm.SortModes.RandomOrder; break;
            }
        }

        /// <summary>
        /// The upload is awaited before the view model generates. Base OK handling runs only when
        /// Vm reports that data was generated.
        /// </summary>
        protected async override void OnOk()
        {
            await TormeraComponents.MM.DataProviderExtension.UploadOwnCollectionAsync(MMHolder.DataProvider);
            Vm.OnOk();
            if (Vm.DataGenerated)
                base.OnOk();
        }

        private void CheckAllDevices_CheckedUnchecked(object sender, RoutedEventArgs e)
        {
            var cb = sender as CheckBox;
            if (cb == null)
                return;

            // A null IsChecked, meaning the indeterminate state, counts as unchecked and clears
            // all devices.
            if (cb.IsChecked ?? false)
                Vm.CheckAllDevices();
            else
                Vm.UncheckAllDevices();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            searchProposalsControl.SetCurrentText(Vm.SearchText);
        }
    }

    public class GeneratePlaylist_IsDeviceCheckedConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Only the first bound value is read. A DeviceVm is checked unless its device is in
        /// UncheckedDevices; any other value gives false.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var dvm = values[0] as DeviceVm;
            return dvm != null && !GeneratePlaylistVm.UncheckedDevices.Contains(dvm.Device);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    public class GeneratePlaylist_AreAllDevicesChecked : IValueConverter
    {
        /// <summary>
        /// Ignores the bound value and returns a three-state result: false when no enabled device
        /// is left checked (including when there are none), true when nothing is unchecked, and
        /// null otherwise. For example, with A and B enabled and A unchecked, the result is null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!MoManager.Instance.DeviceManager.Vm.EnabledDevices.Select(d => d.Device).Except(GeneratePlaylistVm.UncheckedDevices).Any())
                return false;

            if (!GeneratePlaylistVm.UncheckedDevices.Any())
                return true;

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
