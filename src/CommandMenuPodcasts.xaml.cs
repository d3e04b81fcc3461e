/*
 * Handles the podcast context menu: each click handler reads the podcasts behind the clicked menu
 * item and hands them to the business logic. Record, record-as-audio, subscribe and share first
 * check whether this is the TV player build; if so, they show a buy-now dialog and do nothing
 * else. Download and stop-download handlers then start a property watcher on the same item list,
 * watching "IsDownloading". Showing a podcast walks up the visual tree to the enclosing podcast
 * view and navigates there. The static helpers turn the clicked CommandMenuItem into its related
 * items, narrowing them to the podcast types the calls need.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TormeraComponents;
using CytaRo.Common.Cmf;
using ManagedInterfaces;
using Podcast;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;

namespace CytaRo
{
    public partial class CommandMenuPodcasts : CommandMenu
    {
        /// <summary>
        /// Every handler except show and share calls this directly, so it must be assigned before
        /// any of those menu items is clicked.
        /// </summary>
        private Podcast.PodcastBusinessLogic bussinesLogic;
        private PlayListForListBoxImpl playList = null;

        public CommandMenuPodcasts()
        {
            InitializeComponent();
        }

        public bool IsShowCommandVisible
        {
            // Reports false for Hidden as well as Collapsed; the setter only ever writes Visible
            // or Collapsed.
            get { return ShowCommand.Visibility == Visibility.Visible; }
            set { ShowCommand.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public PlayListForListBoxImpl PlayList
        {
            get{ return playList;}
            set { playList = value; }
        }

        public Podcast.PodcastBusinessLogic BusinessLogic
        {
            get { return bussinesLogic; }
            set
            {
                bussinesLogic = value;
                // Raised so bindings in the menu's markup see the new business logic instance.
                OnPropertyChanged("BusinessLogic");
            }
        }

        void showBuyNowDialogOnTormeraTVPlayer()
        {
            Dialog_API.DialogAPI.Instance.ShowBuyNowDialog(EnumTormeraFeatures.TVPlayer_Feature_Record);
        }

        void DownloadCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {		
            if (TormeraInfo.Instance.IsTormeraTVPlayer)
            {
                showBuyNowDialogOnTormeraTVPlayer();
            }
            else
            {
                // Materialized once so the business logic and the watcher get the same list rather
                // than enumerating RelatedItems twice.
                var itemList = GetItems(sender).ToList();
                bussinesLogic.recordItems(itemList, convertToMp3: false);
                StartWatcher(itemList);
            }
        }

        /// <summary>
        /// Unlike recording, stopping is not blocked in the TV player build.
        /// </summary>
        void StopDownloadCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var itemList = GetItems(sender).ToList();
            bussinesLogic.stopItems(itemList);
            StartWatcher(itemList);
        }

        void ShowStationCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            OnShowPodcast(GetPodcast(sender));
        }
       
        void AddToFavoriteCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            bussinesLogic.setFavorState(GetPodcasts(sender), true);
        }

        void RemoveFromFavoriteCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            bussinesLogic.setFavorState(GetPodcasts(sender), false);
        }

        void DownloadAsAudioCommandMenu_Click(object sender, RoutedEventArgs e)
        {    
            if (TormeraInfo.Instance.IsTormeraTVPlayer)
            {
                showBuyNowDialogOnTormeraTVPlayer();
            }
            else
            {
                var itemList = GetItems(sender).ToList();
                // Same path as a plain download, but the business logic is asked to convert the
                // recording to MP3.
                bussinesLogic.recordItems(itemList, convertToMp3: true);
                StartWatcher(itemList);
            }
        }

        void SubscribeCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (TormeraInfo.Instance.IsTormeraTVPlayer)
            {
                showBuyNowDialogOnTormeraTVPlayer();
            }
            else
                bussinesLogic.subscribeItems(GetPodcasts(sender).ToList());
        }

        void UnsubscribeCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            //unsubscribe item is still favored.
            bussinesLogic.unSubscribeItems(GetPodcasts(sender).ToList(), true);
        }

        void UnsubscribeAndUnfavorCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            //unsubscribe item is no longer favored.
            bussinesLogic.unSubscribeItems(GetPodcasts(sender).ToList(), false);
        }

        void ShareCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (TormeraInfo.Instance.IsTormeraTVPlayer)
            {
                showBuyNowDialogOnTormeraTVPlayer();
            }
            else
                ShareOnFacebookDialog.ShareRadioStationOrPodcast(GetPodcast(sender));
        }

		/// <summary>
		/// Returns null when the first related item is not a PodcastItem, for example a
		/// PodcastGUIItemBase of another kind.
		/// </summary>
		static Podcast.PodcastItem GetPodcast(object sender)
		{
            return GetItem(sender) as PodcastItem;
		}

        /// <summary>
        /// Silently skips related items that are not PodcastItem, so a mixed selection acts only on
        /// its podcasts.
        /// </summary>
        static IEnumerable<Podcast.PodcastItem> GetPodcasts(object sender)
        {
            return GetItems(sender).OfType<Podcast.PodcastItem>();
        }

        protected virtual void OnShowPodcast(Podcast.PodcastItem podcast)
        {
            TabPodcastNormalView podcastView = BelsaTra.Utils.GUIUtils.FindAncestor<TabPodcastNormalView>(this);

            // If the menu is not hosted inside a TabPodcastNormalView, no ancestor is found and
            // nothing happens.
            podcastView?.Navigate(podcast);
        }

        public static PodcastGUIItemBase GetItem(object sender)
        {
            // Uses only the first related item; a sender that is not a CommandMenuItem causes a
            // NullReferenceException here.
            return (sender as CommandMenuItem).FirstRelatedItem as PodcastGUIItemBase;
        }

        static IEnumerable<PodcastGUIItemBase> GetItems(object sender)
        {
            return (sender as CommandMenuItem).RelatedItems.OfType<PodcastGUIItemBase>();
        }

        void StartWatcher(List<PodcastGUIItemBase> items)
        {
            // Watches the same items that were just sent to the business logic for changes to
            // "IsDownloading".
            new PropertyWatcher<PodcastGUIItemBase>(this, items).Start("IsDownloading");
        }
    }
}
