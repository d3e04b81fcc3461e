using SolneTor;
using GlobalPlayer;
using ManagedInterfaces;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.Common.Cmf
{
    using TormeraComponents;
    using System.Windows.Controls;
    /// <summary>
    /// Interaction logic for PlayStopCommandMenuItem.xaml
    /// </summary>
    public partial class PlayStopCommandMenuItem : CommandMenuItemMultiStates
    {
        //---------------------------------------------------------
        #region PlayList
        public static readonly DependencyProperty PlayListProperty = DependencyProperty.Register("PlayList", typeof(CommonPlayListImpl), typeof(PlayStopCommandMenuItem));
        public CommonPlayListImpl PlayList
        {
            get { return (CommonPlayListImpl)GetValue(PlayListProperty); }
            set { SetValue(PlayListProperty, value); }
        }
        #endregion PlayList
        //---------------------------------------------------------
        static bool firstTormeraTVPlay = true;

        public PlayStopCommandMenuItem()
        {
            this.InitializeComponent();
            // Takes PlayList from the enclosing CommandMenu. Without one the value stays null and
            // playItem falls back to the current playlist.
            this.SetBinding(PlayListProperty, new Binding("PlayList") { RelativeSource = new RelativeSource { AncestorType = typeof(CommandMenu) } });
        }

        private void PlayCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            CommandMenuItem commandMenuItem = sender as CommandMenuItem;
            playItem(commandMenuItem, this.PlayList);
        }

        /// <summary>
        /// Static so callers without an instance can play an item. A null playList means the
        /// player's current playlist.
        /// </summary>
        public static void playItem(CommandMenuItem commandMenuItem, PlayList playList)
        {
            object playItem;

            playItem = commandMenuItem.FirstRelatedItem;

            // The menu may not sit inside a ListBox, so lstBox and listBoxItem can be null and
            // selection is then left alone.
            ListBox lstBox = commandMenuItem.CommandMenu.FindAncestor<ListBox>();
            ListBoxItem listBoxItem = lstBox?.ItemContainerGenerator.ContainerFromItem(playItem) as ListBoxItem;
            // play or selected again when at the current tab view, selected lstbox items cannot be get from GlobalPlayer, should get from the CMF
            if (listBoxItem != null
                && !listBoxItem.IsSelected // if start to play again, make sure to seleted first
                && lstBox.SelectionMode != SelectionMode.Single)
            {
                // Clearing first leaves the played item as the only selection in multi-select
                // lists. Single mode and already selected items are skipped.
                lstBox.SelectedItems.Clear();
                listBoxItem.IsSelected = true;
            }

            if (playList == null) playList = GlobalPlayerControlsDataModel.Instance.CurrentPlayList;
            (playList as CommonPlayListImpl)?.onSelectionChanged();

            // The flag is static, so only the first call across all menus takes this branch, and
            // it is cleared even off the Podcasts tab.
            if (TormeraInfo.Instance.IsTormeraTVPlayer && firstTormeraTVPlay)
            {
                if (MainWndStatus.Instance.CurrentTabSelection == TormeraTabViews.Podcasts) 
                {
                    // the first podcast play of tormeraTV player should take place after mediaController ready, then the playList will load the remote count
                    MfcVideoHost.delayFirstPodcastPlayInTormeraTVPlayer(() => playList.playObject(playItem, true));
                    // Set at once, although playback itself waits for the video host.
                    GlobalPlayerControlsDataModel.Instance.IsPlayingVideo = true; 
                }
                else playList.playObject(playItem, true);
                firstTormeraTVPlay = false;
            }
            else playList.playObject(playItem, true);
        }

        private void StopCommandMenuItem_Click(object sender, RoutedEventArgs e)
        {
            PlayerControlCommands.Stop();
        }
    }

    /// <summary>
    /// Used by generic image commands to decide the appearance of the buttons
    /// </summary>
    class PlayStopStateSelector : SingleItemStateSelector<IItemDisplayDataProvider>
    {
        /// <summary>
        /// 0 is the Play item and 1 the Stop item, in the order they appear in the XAML. -1 marks a
        /// missing or unplayable item.
        /// </summary>
        protected override int GetStateIndex(IItemDisplayDataProvider item)
        {
            ItemDisplayData ids = item?.getDisplayItem();
            if (ids?.IsPlayable == true)
                return ids.IsPlaying ? 1 : 0;
            else
                return -1;//not playable
        }
    }
}
