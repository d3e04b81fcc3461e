using BelsaTra.RSControls.CommandMenuFramework;

namespace CytaRo
{
    /// <summary>
    /// The command menu of the dashboard's global tracks (Dashboard.GlobalTrackItem).
    /// </summary>
    public class CommandMenuDashboardGlobalTracks : CommandMenu
    {
        public CommandMenuDashboardGlobalTracks()
        {
            ItemType = typeof(Dashboard.GlobalTrackItem);
        }
    }
}
