/*
 * Context-menu entry that carries a GlobalAction and, when clicked, turns it into a target tab
 * plus a payload object, which it hands to BroadcastCommands for navigation or playback. The
 * payload is normally the entry's DataContext, but several actions replace it: the top-artist
 * actions build a fresh GlobalTopArtistsItem, the save actions pick one site out of a
 * GlobalCaptureItem, and the playlist-import action builds its own item. GlobalItemCommandBase
 * reuses the static getTab mapping to decide which feature flag gates each entry.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using ManagedInterfaces;

using BelsaTra.Utils;

using TormeraComponents;

using Capture;
using Dashboard;

using BelsaTra.RSControls;
using System.ComponentModel;

namespace CytaRo
{
    public class GlobalActionMenuItem : MenuItem, INotifyPropertyChanged
    {
        public GlobalActionMenuItem()
        {
            // Each instance handles its own Click, so entries declared in markup need no command
            // binding.
            Click += new System.Windows.RoutedEventHandler(GlobalActionMenuItem_Click);

            HasIcon = true;   // always prefer icons
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with event args obtained from BindableObject, and does nothing
        /// while no listener is attached.
        /// </summary>
        protected void Notify(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChangedEventArgs e = BindableObject.GetPropertyChangedEventArgs(propertyName);
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Search-type actions map to Dashboard_Search, wish-type actions and the playlist import
        /// map to Dashboard_Wishes, and save actions map to the capture tabs. Actions without a
        /// case, such as ShowBroadcastItem and PlayBroadcastItem, yield Unknown, which
        /// isMenuItemAllowed treats as always allowed.
        /// </summary>
        static public TormeraTabViews getTab(GlobalAction action)
        {
            switch (action)
            {
                case GlobalAction.SearchArtist:
                    return TormeraTabViews.Dashboard_Search;
                case GlobalAction.WishArtist:
                    return TormeraTabViews.Dashboard_Wishes;
                case GlobalAction.BrowseArtist:
                    return TormeraTabViews.Dashboard_ArtistBrowse;
                case GlobalAction.RadioStationsArtist:
                    return TormeraTabViews.Radio;
                case GlobalAction.SearchMusicUniverse:
                    return TormeraTabViews.Dashboard_Search;
                case GlobalAction.SearchTopArtists:
                    return TormeraTabViews.Dashboard_Search;
                case GlobalAction.WishMusicUniverse:
                    return TormeraTabViews.Dashboard_Wishes;
                case GlobalAction.WishTopArtists:
                    return TormeraTabViews.Dashboard_Wishes;
                case GlobalAction.SearchTrack:
                    return TormeraTabViews.Dashboard_Search;
                case GlobalAction.WishTrack:
                    return TormeraTabViews.Dashboard_Wishes;
                case GlobalAction.SearchCompilation:
                    return TormeraTabViews.Dashboard_Search;
                case GlobalAction.WishCompilation:
                    return TormeraTabViews.Dashboard_Wishes;
                case GlobalAction.SaveMusic1:
                case GlobalAction.SaveMusic2:
                    return TormeraTabViews.Dashboard_CaptureAudio;
                case GlobalAction.SaveVideo1:
                case GlobalAction.SaveVideo2:
                    return TormeraTabViews.Dashboard_CaptureVideo;
                case GlobalAction.ImportSpotifyPlaylist:
                    return TormeraTabViews.Dashboard_Wishes;
                default:
                    return TormeraTabViews.Unknown;
            }
        }

        private void GlobalActionMenuItem_Click(object sender, RoutedEventArgs e)
        {
            GlobalActionMenuItem item = sender as GlobalActionMenuItem;

            object globalItem = item.DataContext;

            // The tab is taken before the switch, so the top-artist items below are built for the
            // tab the command will navigate to.
            TormeraTabViews tab = getTab(Action);

            bool playCommand = false;
            switch (Action)
            {
                // The boolean is true for both MusicUniverse variants and false for both
                // TopArtists variants, in search and in wish.
                case GlobalAction.SearchMusicUniverse:
                    globalItem = new GlobalTopArtistsItem(tab, true);
                    break;
                case GlobalAction.SearchTopArtists:
                    globalItem = new GlobalTopArtistsItem(tab, false);
                    break;
                case GlobalAction.WishMusicUniverse:
                    globalItem = new GlobalTopArtistsItem(tab, true);
                    break;
                case GlobalAction.WishTopArtists:
                    globalItem = new GlobalTopArtistsItem(tab, false);
                    break;
                // A save action passes a single site, not the whole capture item: slot 1 takes
                // Sites[0] and slot 2 takes Sites[1], the same index getCaptureItemMenuInfo used
                // to make the entry visible.
                case GlobalAction.SaveMusic1:
                    globalItem = (globalItem as GlobalCaptureItem).Sites[0];
                    break;
                case GlobalAction.SaveMusic2:
                    globalItem = (globalItem as GlobalCaptureItem).Sites[1];
                    break;
                case GlobalAction.SaveVideo1:
                    globalItem = (globalItem as GlobalCaptureItem).Sites[0];
                    break;
                case GlobalAction.SaveVideo2:
                    globalItem = (globalItem as GlobalCaptureItem).Sites[1];
                    break;
                case GlobalAction.ImportSpotifyPlaylist:
                    globalItem = GlobalTabActionItem.createImportSpotifyPlaylistItem();
                    break;
                case GlobalAction.ShowBroadcastItem:
                    // getTab yields Unknown for this action, so the real tab comes from the item
                    // itself.
                    tab = GlobalItemsUtils.getGlobalItemTab(globalItem);
                    break;
                case GlobalAction.PlayBroadcastItem:
                    playCommand = true;
                    break;
            }

            // The command target is whatever the enclosing ContextMenu was placed on, such as the
            // button GlobalItemOpenActionsMenuCommand sets as PlacementTarget.
            UIElement target = GUIUtils.FindAncestor<ContextMenu>(item).PlacementTarget;

            // PlayBroadcastItem ignores the tab and plays the item; every other action navigates.
            if (playCommand)
                BroadcastCommands.executePlayCommand(globalItem, target);
            else
                BroadcastCommands.executeNavigateToTabItemCommand(tab, globalItem, target);
        }

        public GlobalAction Action
        {
            get;
            set;
        }

        public bool HasIcon
        {
            get;
            set;
        }

        private string description = string.Empty;
        /// <summary>
        /// The setter also notifies HasDescription, because that property is derived from this one
        /// and raises no notification of its own.
        /// </summary>
        public string Description
        {
            get { return description; }
            set 
            {
                description = value;
                Notify("Description");
                Notify("HasDescription");
            }
        }
        public bool HasDescription
        {
            get
            {
                return !string.IsNullOrEmpty(Description);
            }
        }
    }
}
