using Dashboard;
using ManagedInterfaces;
using Podcast;
using TormeraComponents;

namespace CytaRo
{
    /// <summary>
    /// The podcast command menu of the dashboard: shows a podcast in the podcasts tab.
    /// </summary>
    public class CommandMenuDashboardPodcast : CommandMenuPodcasts
    {
        public DashboardBusinessLogic DashboardBusinessLogic { get; set; }

        protected override void OnShowPodcast(PodcastItem podcast)
        {
            MainWndBase.NavigateToItemFromOtherTab(TormeraTabViews.TabPodcasts, podcast);
        }
    }
}
