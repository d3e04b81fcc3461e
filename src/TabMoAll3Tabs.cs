/*
 * A WPF tab hosting a MoTabNormalView: the constructor builds the view and applies the common view
 * settings inside a scoped trace, and setMoBusinessLogic hands the business logic on to that view.
 */
namespace CytaRo {
    using System.Windows.Forms;
    using MOP;
    using System.Windows;
    using TormeraBase;
    using TormeraComponents;
    using GlobalPlayer;
    using SolneTor;
    using CytaRo;

    class TabMoAll3Tabs : WpfTormeraTab<MoTabNormalView, FrameworkElement> {
        public TabMoAll3Tabs(TormeraTabInitializationData initData) {
            using (new BelsaTra.BaseServices.DebugUtils.ScopedTraceNET("TabMoAll3Tabs")) {
                normalView = new MoTabNormalView();
                InitCommonViewsSettings(initData, false, null);
            }
        }

        public void setMoBusinessLogic(IMoTabBusinessLogic bussinessLogic) {
            normalView.setBusinessLogic(bussinessLogic, false);
        }

        public static string SpecialCommunityTooltip = null;
    }
}
