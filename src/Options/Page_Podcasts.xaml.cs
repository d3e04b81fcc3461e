/*
 * Podcast options page that builds its XAML view and turns the lyrics-sync option back off when
 * the feature check refuses it.
 */
using TormeraComponents;
using ManagedInterfaces;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Options
{
    /// <summary>
    /// Interaction logic for Page_Podcasts.xaml
    /// </summary>
    public partial class Page_Podcasts : PageBase
    {
        public Page_Podcasts()
        {
            InitializeComponent();
        }

        private void UseLyricsSynchCheckBox_Click(object sender, RoutedEventArgs e)
        {
            // BeginInvoke queues the reset to run after this click handler returns; it relies on
            // DataContext being a Page_PodcastsVm.
            if (!TormeraComponents.TormeraKernelBase.FeaturesValidator.isFeatureAllowed(EnumTormeraFeatures.SynchPlainTextWithAudio, true, null))
                BelsaTra.Utils.UIDispatcher.BeginInvoke(() => { (this.DataContext as Page_PodcastsVm).UseLyricsImproverForPodcasts.Value = false; });
        }
    }
}
