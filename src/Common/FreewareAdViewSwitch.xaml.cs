/*
 * Shows a rotating sequence of in-app ads, with the control's DataContext holding the current ad
 * and null meaning idle. A sequence starts on load when the settings ask for it at app start,
 * after a configured idle time, or on playback-started and files-added messages while idle. Each
 * ad stays for its durationSeconds, and at the end the control returns to idle, which arms the
 * idle timer again. The AdButton's DataContext follows along, showing the current ad's button or
 * the idle button.
 */
using TormeraComponents.Utils;
using Dialog_API;
using Dialog_API.FreewareAds;
using GalaSoft.MvvmLight.Messaging;
using GlobalPlayer;
using MediaManager;
using BelsaTra.Utils;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.Common
{
    /// <summary>
    /// Interaction logic for FreewareAdViewSwitch.xaml
    /// </summary>
    public partial class FreewareAdViewSwitch : UserControl
    {
        public const string FallbackUrl = "http://tormera.com";

        public FreewareAdViewSwitch()
        {
            InitializeComponent();
            Messenger.Default.Register<PlayableItem>(this, ItemPlayerBase.PlaybackStartedToken, _ => this.OnPlaybackStarted());
            Messenger.Default.Register<object>(this, MessengerTokens.AddFiles, _ => this.OnFilesAdded());

            DataContextChanged += this.OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // OnStartAdSequence assigns DataContext and so comes back here: each ad marks the
            // control busy, and the final null marks it idle and restarts the idle timer.
            this.IsIdle = this.DataContext == null;
            this.TriggerSequenceIfIdle();
        }

        private bool IsIdle { get; set; }

        private InAppAdCollection InAppAdds
        {
            get => DialogAPI.Instance.GetFreewareAds().InAppAds;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.AdButton.DataContext = this.InAppAdds.IdleButton;
            this.TriggerSequenceIfIdle();
            if (this.InAppAdds.TriggerAppStart)
            {
                this.StartAdSequence();
            }
        }

        private int idleRevision;

        /// <summary>
        /// Every call bumps idleRevision, so a delay started earlier finds a different revision and
        /// does nothing; for example, a timer armed at revision 3 is voided when the first ad sets
        /// DataContext and makes the revision 4. A TriggerIdleSeconds of zero or below arms no
        /// timer.
        /// </summary>
        private async void TriggerSequenceIfIdle()
        {
            this.idleRevision++;
            var currentRevision = this.idleRevision;
            if (this.IsIdle &&
                this.InAppAdds.TriggerIdleSeconds > 0.0)
            {
                await Task.Delay(System.TimeSpan.FromSeconds(this.InAppAdds.TriggerIdleSeconds));
                if (this.idleRevision == currentRevision)
                {
                    this.StartAdSequence();
                }
            }
        }

        private void AdButton_Click(object sender, RoutedEventArgs e)
        {
            // Uses the current ad's button url when DataContext is an InAppAd, otherwise the idle
            // button's url, and FallbackUrl when either of these is null.
            BrowsingHelper.openUrl((this.DataContext is InAppAd ad ? ad.Button?.url : this.InAppAdds.IdleButton?.url) ?? FallbackUrl);
        }

        private void OnPlaybackStarted()
        {
            if (this.IsIdle && this.InAppAdds.TriggerPlayback)
            {
                this.StartAdSequence();
            }
        }

        private void OnFilesAdded()
        {
            if (this.IsIdle && this.InAppAdds.TriggerFileAdded)
            {
                this.StartAdSequence();
            }
        }

        private void StartAdSequence()
        {
            // Runs OnStartAdSequence through UIDispatcher, because it sets DataContext and the
            // messenger handlers call this method directly.
            UIDispatcher.BeginInvokeIfNecessary(() => this.OnStartAdSequence());
        }

        private async void OnStartAdSequence()
        {
            // Ads play one after another, each for its own durationSeconds, before the control
            // goes back to the idle button and a null DataContext.
            foreach (var inAppAd in this.InAppAdds.Ads)
            {
                this.DataContext = inAppAd;
                this.AdButton.DataContext = inAppAd.Button;
                await Task.Delay(System.TimeSpan.FromSeconds(inAppAd.durationSeconds));
            }

            this.AdButton.DataContext = this.InAppAdds.IdleButton;
            this.DataContext = null;
        }
    }
}
