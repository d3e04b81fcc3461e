using System.Windows;
using System.Windows.Controls;
using CytaRo.TabCapture.Video.View;
using CytaRo.TabCapture.Video.ViewModel;
using Capture;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for BrowserSelectionControl.xaml
    /// </summary>
    public partial class BrowserSelectionControl : UserControl
    {
        /// <summary>
        /// The closed combo box shows the selected item through a presenter whose TemplatedParent
        /// is the ComboBox, so it gets the collapsed template. Drop-down items get the expanded
        /// one. FindResource throws if a key is not reachable from the presenter.
        /// </summary>
        private sealed class ComboBoxBrowserTemplateSelector : DataTemplateSelector
        {
            public override DataTemplate SelectTemplate(object item, DependencyObject container)
            {
                var element = (ContentPresenter) container;
                if ((element.TemplatedParent as ComboBox) != null)
                {
                    return (DataTemplate) element.FindResource("BrowserComboBoxCollapsed");
                }
                return (DataTemplate) element.FindResource("BrowserComboBoxExpanded");
            }
        }

        private BrowserSelectionViewModel browserSelectionViewModel = null;

        public BrowserSelectionControl()
        {
            InitializeComponent();
            browsersComboBox.ItemTemplateSelector = new ComboBoxBrowserTemplateSelector();
        }

        public void SetViewModelParameters(BrowserSelectionViewModel browserSelectionViewModel)
        {
            this.browserSelectionViewModel = browserSelectionViewModel;
        }

        private void browsersComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changes made before SetViewModelParameters are ignored. An item that is not a
            // SiteHintBrowser is passed as null.
            if (browserSelectionViewModel != null)
            {
                browserSelectionViewModel.SelectBrowser(browsersComboBox.SelectedItem as SiteHintBrowser);
            }
        }

        private void installBrowser_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new InstallBrowserDialog();
            dialog.Owner = Application.Current.MainWindow;
            dialog.ShowDialog();
            // The list is rebuilt after the dialog closes, whatever its result, so a newly
            // installed browser can appear.
            if (browserSelectionViewModel != null)
            {
                browserSelectionViewModel.ReInitialize();
            }
        }
    }
}
