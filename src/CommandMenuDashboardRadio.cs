using CytaRo.TabAutorip;
using Dashboard;
using ManagedInterfaces;
using TormeraComponents;
using TormeraComponents.AutoRipContext;

namespace CytaRo
{
    /// <summary>
    /// The radio command menu of the dashboard: shows a station in the radio tab.
    /// </summary>
    public class CommandMenuDashboardRadio : CommandMenuAdvancedOperations
    {
        public DashboardBusinessLogic DashboardBusinessLogic { get; set; }

        protected override void OnShowStation(RTListServerItem item)
        {
            MainWndBase.NavigateToItemFromOtherTab(TormeraTabViews.TabRadio, item.StreamItem);
        }
    }
}
