using TormeraComponents;

using CytaRo.PluginDialogs.Model;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for GlobalPluginsFooterControl.xaml
    /// </summary>
    public partial class GlobalPluginsFooterControl : UserControl
    {
        public GlobalPluginsFooterControl()
        {
            InitializeComponent();



        }

        /// <summary>
        /// With exactly one connected plugin, opens its dialogs and saves its config; otherwise the
        /// satisfaction dialog may lead to the Plugins options page.
        /// </summary>
        private void linkGlobalPluginsFooter_Click(object sender, RoutedEventArgs e)
        {
            PluginsViewModel pvw = (DataContext as PluginsViewModel);
            if (pvw != null && pvw.IsInitialized && pvw.FooterPluginsViewModel.FooterModel.GlobalFooterState == GlobalPluginsFooterState.ONE_PLUGIN_CONNECTED)
            {
                PluginDialogsManager.Instance.ShowPluginDialogsContainer(pvw.FooterPluginsViewModel.FooterModel.GlobalPluginUnderInvestigation, false);
                //A localy available plugin could have been diactivated or activated
                pvw.BusinessLogicBridge.SavePluginConfig(pvw.FooterPluginsViewModel.FooterModel.GlobalPluginUnderInvestigation.GetPluginId());
            }
            else
            {
                AreYouSatisfiedWithSearchResults sw = new AreYouSatisfiedWithSearchResults();
                sw.ShowDialog();
                if (sw.ButtonClicked == AreYouSatisfiedWithSearchResults.UserChoice.UserPlugins)
                {
                    // we need a manual examination after user is back from him browser
                    TormeraOptionsDialogHelper.openOptionsDialog(EOptionsPages.Plugins);
                }
            }
            // Runs after either branch, but only with an initialized PluginsViewModel as
            // DataContext.
            if (pvw != null && pvw.IsInitialized)
            {
                //When user is back from his browser or after a manual plugin downloader, a recheck is needed
                pvw.FooterPluginsViewModel.AnalizeLocalPlugins(true);
            }
        }
    }
}
