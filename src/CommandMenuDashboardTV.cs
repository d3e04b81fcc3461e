using Dashboard;

namespace CytaRo
{
    /// <summary>
    /// The TV command menu of the dashboard.
    /// </summary>
    public class CommandMenuDashboardTV : CommandMenuTV
    {
        public DashboardBusinessLogic DashboardBusinessLogic { get; set; }
    }
}
