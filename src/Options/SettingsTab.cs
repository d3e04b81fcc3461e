/*
 * Options tab that builds its own OptionsView, loads its pages without a dialog and initializes
 * its view history. The view model is kept in a static field, so the static OpenSettingsTab can
 * select a page and target section. It affects only the most recently constructed tab.
 */
using TormeraComponents;
using BelsaTra.Utils;

namespace CytaRo.Options
{
    internal class SettingsTab :
        WpfTormeraTab<OptionsView>
        {
        public SettingsTab(TormeraTabInitializationData initData)
        {
            // The trace scope wraps all of the tab's construction and ends when the using block
            // exits.
            using (new ScopedTraceNETSafe("TabSettings"))
            {
                normalView = new OptionsView();
                normalView.Vm.LoadPages(null);
                normalView.Vm.InitializeHistory();
                optionsVm = normalView.Vm;

                InitCommonViewsSettings(initData, false);
            }
        }
        
        private static OptionsVm optionsVm;

        /// <summary>
        /// Does nothing until a SettingsTab has been constructed.
        /// </summary>
        public static void OpenSettingsTab(OptionsPageTypes page, string targetSection)
        {
            if (optionsVm != null)
            {
                optionsVm.SelectPage(page);
                optionsVm.SelectedPage.ContentVm.TargetSection = targetSection;
            }
        }
    }
}
