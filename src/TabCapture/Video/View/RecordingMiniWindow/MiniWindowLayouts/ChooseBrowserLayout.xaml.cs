/*
 * Code-behind for a browser-choice view that keeps the first SaveVideosSessionMiniWindowViewModel
 * set as its DataContext. When the user selects an entry in a ListBox, it passes the chosen
 * CompatibleBrowser to that view model's SelectBrowser. A selection made before the view model is
 * stored reaches no view model.
 */
using TormeraCapture.Shared.Browsers;
using CompatibleBrowser = CytaRo.TabCapture.Video.Model.CompatibleBrowser;
using TormeraComponents;
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;
using Capture;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.TabCapture.Video.View.RecordingMiniWindow.MiniWindowLayouts
{
    /// <summary>
    /// Interaction logic for ChooseBrowserLayout.xaml
    /// </summary>
    public partial class ChooseBrowserLayout : UserControl
    {
        //============Members==============//
        private SaveVideosSessionMiniWindowViewModel baseViewModel;

        //============Ctor==============//
        public ChooseBrowserLayout()
        {
            InitializeComponent();
            DataContextChanged += Control_DataContextChanged;
        }

        //============Event Handlers==============//
        private void Control_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A non-null DataContext of another type gives null to Init, which ignores it, so the
            // handler stays attached for the next change.
            if (DataContext != null) { Init(DataContext as SaveVideosSessionMiniWindowViewModel); }
        }

        //============Init==============//
        private void Init(SaveVideosSessionMiniWindowViewModel baseViewModel)
        {
            if (baseViewModel != null)
            {
                // Unsubscribing first makes the first matching view model the one kept for good,
                // and later DataContext changes are ignored.
                DataContextChanged -= Control_DataContextChanged;
                this.baseViewModel = baseViewModel;
            }
        }

        //============Event Handlers==============//
        private void ChooseBrowser_CompatibleBrowsers_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Items of any other type, or a cleared selection, give null and are skipped below.
            var selectedBrowser = (sender as ListBox).SelectedItem as CompatibleBrowser;

            if (selectedBrowser != null)
            {
                baseViewModel?.SelectBrowser(selectedBrowser);
            }
        }
    }
}
