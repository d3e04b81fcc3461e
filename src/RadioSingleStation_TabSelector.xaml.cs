/*
 * A grid of tab toggles for a single radio station. Checking a toggle resumes the resources that
 * tab shows, pauses the rest, and requests data for the current station's stream UID. Suggestions
 * keeps "suggestion" and "artist" running, History keeps "songHistory" and "artist", Shows keeps
 * only "showsAndPodcats", and News pauses all four without any request.
 */
using TormeraComponents;
using TormeraComponents.AutoRipContext;
using BelsaTra.RSControls;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    /// Interaction logic for RadioSingleStation_TabSelector.xaml
    public partial class RadioSingleStation_TabSelector : Grid
    {
        public RadioSingleStation_TabSelector()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Both properties read the shared Models instances on every access instead of caching
        /// them.
        /// </summary>
        RTListDataContext ripListDataContext => Models.RTListDataContextInstance;
        RTBusinessLogic bussinesLogic        => Models.RTBusinessLogicInstance;

        private void OnSuggestionsTab_Click(object sender, RoutedEventArgs e)
        {
            // Unchecking a toggle, or a sender of any other type, changes nothing, so resources
            // are paused or resumed only when a tab is selected.
            if (sender is WPFToggleButton)
            {
                if ((sender as WPFToggleButton).IsChecked == true)
                {
                    // Resource keys are passed as written, so each one must be spelled identically
                    // in every handler, including "showsAndPodcats".
                    bussinesLogic.ResumeResource("suggestion");
                    bussinesLogic.ResumeResource("artist");
                    bussinesLogic.PauseResource("songHistory");
                    bussinesLogic.PauseResource("showsAndPodcats");
                    // The chain from CurrentSingleStation to StreamUID must be fully set, or a
                    // NullReferenceException is thrown after the pause and resume calls have
                    // already run.
                    bussinesLogic.RequestSimilarStations(ripListDataContext.CurrentSingleStation.MainStation.StreamItem.StreamUID);
                    bussinesLogic.RequestFrequentlyPlayingArtists(ripListDataContext.CurrentSingleStation.MainStation.StreamItem.StreamUID);
                }
            }
        }

        private void OnHistoryTab_Click(object sender, RoutedEventArgs e)
        {
            if (sender is WPFToggleButton)
            {
                if ((sender as WPFToggleButton).IsChecked == true)
                {
                    bussinesLogic.ResumeResource("songHistory");
                    bussinesLogic.ResumeResource("artist");
                    bussinesLogic.PauseResource("suggestion");
                    bussinesLogic.PauseResource("showsAndPodcats");
                    // History reuses the artist request, so the artist resource stays resumed
                    // alongside songHistory.
                    bussinesLogic.RequestHistorySongs(ripListDataContext.CurrentSingleStation.MainStation.StreamItem.StreamUID);
                    bussinesLogic.RequestFrequentlyPlayingArtists(ripListDataContext.CurrentSingleStation.MainStation.StreamItem.StreamUID);
                }
            }
        }

        private void OnShowsAndPodcastsTab_Click(object sender, RoutedEventArgs e)
        {
            if (sender is WPFToggleButton)
            {
                if ((sender as WPFToggleButton).IsChecked == true)
                {
                    bussinesLogic.ResumeResource("showsAndPodcats");
                    bussinesLogic.PauseResource("songHistory");
                    bussinesLogic.PauseResource("suggestion");
                    // Artist is paused here, unlike in Suggestions and History, because this tab
                    // requests no artist data.
                    bussinesLogic.PauseResource("artist");
                    bussinesLogic.RequestShowsAndPodcasts(ripListDataContext.CurrentSingleStation.MainStation.StreamItem.StreamUID);
                }
            }
        }
        
        private void OnNewsTab_Click(object sender, RoutedEventArgs e)
        {
            if (sender is WPFToggleButton)
            {
                if ((sender as WPFToggleButton).IsChecked == true)
                {
                    // Only pausing is done, which leaves every resource idle while News is shown.
                    bussinesLogic.PauseResource("artist");               
                    bussinesLogic.PauseResource("songHistory");
                    bussinesLogic.PauseResource("suggestion");
                    bussinesLogic.PauseResource("showsAndPodcats");
                }
            }
        }
    }
}
