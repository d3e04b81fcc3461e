/*
 * Shows a plugin's "broken" dialog. setDataModel stores the view model and fills the text block
 * with the plugin's broken-state text in the current language. The Cancel and Try Again buttons
 * each pass their action to the view model's HandleDialogsButtonClick. setDataModel must run
 * before any click, because the handlers use the stored view model without a null check.
 */
using CytaRo.Plugins.Model;
using CytaRo.PluginDialogs.ViewModel;
using BelsaTra.Utils;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.PluginDialogs.View
{
    /// <summary>
    /// Interaction logic for BrokenDialog.xaml
    /// </summary>
    public partial class BrokenDialog : UserControl
    {
		PluginDialogsViewModel pluginDialogsViewModel;

		public BrokenDialog()
        {
            InitializeComponent();
        }

        public void setDataModel(PluginDialogsViewModel pluginDialogsViewModel)
        {
            this.pluginDialogsViewModel = pluginDialogsViewModel;
            dialogTextBlock.Text = pluginDialogsViewModel.Plugin.GetDialogText(ManagedInterfaces.EnumPluginTextKey.CapturePlugin_broken_DialogText, LanguageSupport.CurrentLanguage);
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
			pluginDialogsViewModel.HandleDialogsButtonClick(PluginDialogAction.CANCEL);
        }

        private void tryAgainButton_Click(object sender, RoutedEventArgs e)
        {
			pluginDialogsViewModel.HandleDialogsButtonClick(PluginDialogAction.TRY_AGAIN);
        }
    }
}
