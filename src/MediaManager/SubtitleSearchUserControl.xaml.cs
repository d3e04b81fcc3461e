/*
 * Subtitle search panel that keeps the default button, the one Enter triggers, in step with the
 * view model's search state. When the data context becomes a search view model, the panel hooks
 * changes to SearchState and applies the current state at once. Close hides the panel instead of
 * removing it.
 */
using TormeraComponents;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.MediaManager
{
    public partial class SubtitleSearchUserControl : UserControl
    {
        public SubtitleSearchUserControl()
        {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (DataContext is SubtitleSearchVm vm)
            {
                PropertyChangedHelper.IfPropertyChanged(this, vm, OnSearchStateChanged, new[] { nameof(vm.SearchState) });
                // Applies the state the view model already has, without waiting for a change.
                OnSearchStateChanged();
            }
        }

        public SubtitleSearchVm? Vm => DataContext as SubtitleSearchVm;

        private void OnSearchStateChanged()
        {
            var searchButton = MovieTagsSearchControl.SearchButton;
            var cancelButton = MovieTagsSearchControl.CancelSearchButton;
            // Each listed state makes exactly one of search, cancel and close the default; any
            // other state leaves the defaults as they were. This assumes the data context is still
            // a search view model.
            switch (Vm!.SearchState)
            {
                case SimpleSearchState.None:
                    cancelButton.IsDefault = false;
                    searchButton.IsDefault = true;
                    closeButton.IsDefault = false;
                    break;

                case SimpleSearchState.Searching:
                    searchButton.IsDefault = false;
                    cancelButton.IsDefault = true;
                    closeButton.IsDefault = false;
                    break;

                case SimpleSearchState.Failed:
                    searchButton.IsDefault = false;
                    cancelButton.IsDefault = false;
                    closeButton.IsDefault = true;
                    break;
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Visibility = Visibility.Collapsed;
        }
    }
}
