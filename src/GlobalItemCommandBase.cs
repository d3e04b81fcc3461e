/*
 * Shared base for the commands that prepare action menus for dashboard items. It loads one context
 * menu per item kind and two strings from resources. Whenever a menu is to be used, it walks the
 * GlobalActionMenuItem entries and decides for each whether it is visible and what header and
 * description it shows. Visibility first checks the feature flag of the entry's target tab, then
 * rules tied to the item, such as local versus server artist or whether a capture item has a site
 * in the requested slot. List items that are not GlobalItems take a simpler path that only sets
 * headers.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Controls;



using ManagedInterfaces;

using BelsaTra.Utils;
using Capture;
using Dashboard;
using GlobalPlayer;
using TormeraComponents;
using BelsaTra.RSControls;
using CefSharp.Wpf;
using System.ComponentModel;

namespace CytaRo
{
    public abstract class GlobalItemCommandBase : SimpleCommand
    {
        /// <summary>
        /// Each command instance looks these menus up once; the derived commands pick one by the
        /// item's runtime type.
        /// </summary>
        protected ContextMenu contextMenuArtistsActions;
        protected ContextMenu contextMenuTopArtistsActions;
        protected ContextMenu contextMenuTracksActions;
        protected ContextMenu contextMenuCompilationsActions;
        protected ContextMenu contextMenuCaptureItemsActions;

        /// <summary>
        /// Format string with two placeholders, filled with the capture item's group name and the
        /// site's player name for save entries.
        /// </summary>
        protected string TabDashboard_Action_SaveMusic_Text;
        /// <summary>
        /// Loaded from the capture-audio tab description key and used as the description of save
        /// entries on items whose IsSpotify is true.
        /// </summary>
        protected string TabDashboard_Action_SaveMusicFromSpotify_Desc;

        public GlobalItemCommandBase()
        {
            contextMenuArtistsActions = GUIUtils.GetResource("contextMenuArtistsActions") as ContextMenu;
            contextMenuTopArtistsActions = GUIUtils.GetResource("contextMenuTopArtistsActions") as ContextMenu;
            contextMenuTracksActions = GUIUtils.GetResource("contextMenuTracksActions") as ContextMenu;
            contextMenuCompilationsActions = GUIUtils.GetResource("contextMenuCompilationsActions") as ContextMenu;
            contextMenuCaptureItemsActions = GUIUtils.GetResource("contextMenuCaptureItemsActions") as ContextMenu;

            TabDashboard_Action_SaveMusic_Text = GUIUtils.GetResource("TabDashboard_Action_SaveMusic_Text") as string;
            TabDashboard_Action_SaveMusicFromSpotify_Desc = GUIUtils.GetResource("IDS_MAINWND_TAB_DESCRIPTION_CAPTURE_AUDIO") as string;
        }

        /// <summary>
        /// Gates an entry by the flag of the tab its action maps to. For example, WishTrack maps to
        /// Dashboard_Wishes and is allowed only when HasDashboardWishes is set. Tabs without a case
        /// here, including Radio and Unknown, are always allowed.
        /// </summary>
        protected bool isMenuItemAllowed(GlobalActionMenuItem menuItem)
        {
            switch (GlobalActionMenuItem.getTab(menuItem.Action))
            {
                case TormeraTabViews.Dashboard_Search:
                    return TormeraInfo.Instance.HasDashboardSearch;
                case TormeraTabViews.Dashboard_Wishes:
                    return TormeraInfo.Instance.HasDashboardWishes;
                case TormeraTabViews.Dashboard_CaptureAudio:
                    return TormeraInfo.Instance.HasDashboardCaptureAudio;
                case TormeraTabViews.Dashboard_CaptureVideo:
                    return TormeraInfo.Instance.HasDashboardCaptureVideo;
            }
            return true;
        }

        /// <summary>
        /// Slot 1 actions use index 0, slot 2 actions use index 1, and any other action returns
        /// null. A site is returned only if the item's IsMusic matches the action kind and the
        /// index exists. Example: a video item with one site gives Sites[0] for SaveVideo1, null
        /// for SaveVideo2 because 1 is not below Count 1, and null for SaveMusic1 because IsMusic
        /// differs. isSpotify stays false whenever null is returned.
        /// </summary>
        protected GlobalSiteSessionInfo getCaptureItemMenuInfo(GlobalActionMenuItem menuItem, GlobalItem globalItem, out bool isSpotify)
        {
            isSpotify = false;

            int itemIndex;
            if ((menuItem.Action == GlobalAction.SaveMusic1) ||
                (menuItem.Action == GlobalAction.SaveVideo1))
            {
                itemIndex = 0;
            }
            else if ((menuItem.Action == GlobalAction.SaveMusic2) ||
                (menuItem.Action == GlobalAction.SaveVideo2))
            {
                itemIndex = 1;
            }
            else return null;

            bool isMusic = (menuItem.Action == GlobalAction.SaveMusic1) ||
                (menuItem.Action == GlobalAction.SaveMusic2);

            GlobalCaptureItem captureItem = globalItem as GlobalCaptureItem;

            if ((captureItem.IsMusic == isMusic) &&
                (itemIndex < captureItem.Sites.Count))
            {
                GlobalSiteSessionInfo siteInfo = captureItem.Sites[itemIndex];

                isSpotify = captureItem.IsSpotify;
                return siteInfo;
            }
            else return null;
        }

        /// <summary>
        /// The feature gate runs before any cast, so entries for disabled tabs are hidden whatever
        /// the item. The artist and capture branches cast with as, so they expect the item to be
        /// the type the menu was chosen for.
        /// </summary>
        protected bool isMenuItemVisible(GlobalActionMenuItem menuItem, GlobalItem globalItem)
        {
            if (!isMenuItemAllowed(menuItem))
                return false;

            switch (menuItem.Action)
            {
                case GlobalAction.BrowseArtist:
                    return (globalItem as GlobalArtistItem).IsLocalArtist;
                case GlobalAction.RadioStationsArtist:
                    return (globalItem as GlobalArtistItem).IsServerArtist;
                case GlobalAction.SaveMusic1:
                case GlobalAction.SaveMusic2:
                case GlobalAction.SaveVideo1:
                case GlobalAction.SaveVideo2:
                    {
                        bool isSpotify;
                        GlobalSiteSessionInfo siteInfo = getCaptureItemMenuInfo(menuItem, globalItem, out isSpotify);

                        // A save entry is visible exactly when a matching site exists.
                        return (siteInfo != null);
                    }
                case GlobalAction.ImportSpotifyPlaylist:
                    {
                        GlobalCaptureItem captureItem = globalItem as GlobalCaptureItem;

                        return captureItem.IsSpotify;
                     }
                case GlobalAction.PlayBroadcastItem:
                case GlobalAction.ShowBroadcastItem:
                    // The GlobalItem is passed as a ListItemBase here, so broadcast entries in
                    // item menus follow the same rule as in list menus.
                    return isMenuItemVisibleForListItem(menuItem, globalItem);

                default:
                    return true;
            }
        }

        /// <summary>
        /// Returns the description to show, or null to keep the current one, and may replace header
        /// through the ref parameter. Search and wish entries format a resource with the item's
        /// DisplayTitle; the wish variants put the application name first. Actions without a case,
        /// such as the top-artist and playlist-import actions, leave both untouched.
        /// </summary>
        protected string getMenuItemDescription(GlobalActionMenuItem menuItem, GlobalItem globalItem, ref string header)
        {
            string description = null;
            switch (menuItem.Action)
            {
                case GlobalAction.SearchArtist:
                    description = string.Format(GUIUtils.GetStringResource("TabDashboard_Action_SearchArtist_Desc"), globalItem.DisplayTitle, GUIUtils.GetStringResource("IDS_MAINWND_TAB_MUSIC"));
                    break;
                case GlobalAction.WishArtist:
                    description = string.Format(GUIUtils.GetStringResource("TabDashboard_Action_WishArtist_Desc"), MainWndStatus.Instance.AppNameForGui, globalItem.DisplayTitle);
                    break;
                case GlobalAction.BrowseArtist:
                    description = string.Format(GUIUtils.GetStringResource("TabDashboard_Action_BrowseArtist_Desc"), globalItem.DisplayTitle, GUIUtils.GetStringResource("IDS_MAINWND_TAB_MUSIC"));
                    break;
                case GlobalAction.RadioStationsArtist:
                    description = string.Format(GUIUtils.GetStringResource("TabDashboard_Action_RadioStationsArtist_Desc"), globalItem.DisplayTitle);
                    break;
                case GlobalAction.SearchTrack:
                    description = string.Format(GUIUtils.GetStringResource("TabDashboard_Action_SearchTrack_Desc"), globalItem.DisplayTitle);
                    break;
                case GlobalAction.WishTrack:
                    description = string.Format(GUIUtils.GetStringResource("TabDashboard_Action_WishTrack_Desc"), MainWndStatus.Instance.AppNameForGui, globalItem.DisplayTitle);
                    break;
                case GlobalAction.SearchCompilation:
                    description = string.Format(GUIUtils.GetStringResource("TabDashboard_Action_SearchCompilation_Desc"), globalItem.DisplayTitle);
                    break;
                case GlobalAction.WishCompilation:
                    description = string.Format(GUIUtils.GetStringResource("TabDashboard_Action_WishCompilation_Desc"), MainWndStatus.Instance.AppNameForGui, globalItem.DisplayTitle);
                    break;
                case GlobalAction.SaveMusic1:
                case GlobalAction.SaveMusic2:
                case GlobalAction.SaveVideo1:
                case GlobalAction.SaveVideo2:
                    {
                        bool isSpotify;
                        GlobalSiteSessionInfo siteInfo = getCaptureItemMenuInfo(menuItem, globalItem, out isSpotify);

                        if (siteInfo != null)
                        {
                            GlobalCaptureItem captureItem = globalItem as GlobalCaptureItem;

                            header = string.Format(TabDashboard_Action_SaveMusic_Text, captureItem.GroupName, siteInfo.Site.PlayerName);

                            // Items that are not IsSpotify get an empty string rather than null,
                            // so a description left from an earlier item is cleared and
                            // HasDescription turns false.
                            description = captureItem.IsSpotify ? TabDashboard_Action_SaveMusicFromSpotify_Desc : string.Empty;
                        }
                    }
                    break;
                case GlobalAction.PlayBroadcastItem:
                case GlobalAction.ShowBroadcastItem:
                    header = getMenuItemTextForListItem(menuItem, globalItem);
                    break;
            }

            return description;
        }

        /// <summary>
        /// Menus are reused across openings, so every entry is reset on each call. foreach casts
        /// each entry, so a menu holding anything other than a GlobalActionMenuItem throws
        /// InvalidCastException.
        /// </summary>
        protected void updateMenu(ContextMenu contextMenuActions, GlobalItem globalItem)
        {
            foreach (GlobalActionMenuItem menuItem in contextMenuActions.Items)
            {
                if (isMenuItemVisible(menuItem, globalItem))
                {
                    menuItem.Visibility = Visibility.Visible;

                    string header = null;
                    string description = getMenuItemDescription(menuItem, globalItem, ref header);

                    // A null header keeps the existing text from markup or from an earlier update.
                    if (header != null)
                        menuItem.Header = header;

                    if (description != null)
                        menuItem.Description = description;
                }
                else
                {
                    menuItem.Visibility = Visibility.Collapsed;
                }
            }
        }

        protected bool isMenuItemVisibleForListItem(GlobalActionMenuItem menuItem, TormeraComponents.ListItemBase listItem)
        {
            // show all items, for now

            return true;
        }

        /// <summary>
        /// Picks a resource key by action and, for ShowBroadcastItem, by the item's runtime type,
        /// checked in the order below so that the first match wins. When no key applies, the
        /// literal "???" is returned; otherwise the result is whatever the lookup yields as a
        /// string, which can be null.
        /// </summary>
        protected string getMenuItemTextForListItem(GlobalActionMenuItem menuItem, TormeraComponents.ListItemBase listItem)
        {
            string resource = null;
            switch (menuItem.Action)
            {
                case GlobalAction.PlayBroadcastItem:
                    // PlayBroadcastItem expects a PlayableItem; the text switches to stop while
                    // the item is playing.
                    resource = ((PlayableItem)listItem).IsPlaying ? "IDS_PODCASTS_MENUITEM_STOPPLAYBACK" : "IDS_PODCASTS_MENUITEM_PLAY";
                    break;
                case GlobalAction.ShowBroadcastItem:
                    if (listItem is TormeraComponents.AutoRipContext.RTListServerItem)
                    {
                        resource = "radio_cmd_showStationDetails";
                    }
                    else if (listItem is Podcast.PodcastItem)
                    {
                        resource = "IDS_PODCASTS_MENUITEM_SHOWALLEPISODES";
                    }
                    else if (listItem is TVPrograms.TVProgramItem)
                    {
                        resource = "radio_cmd_showStationDetails";
                    }
                    else if (listItem is GlobalTrackItem)
                    {
                        resource = "TabDashboard_Action_ShowInMyMusic_Text";
                    }
                    break;
            }

            if (resource != null)
                resource = GUIUtils.GetResource(resource) as string;
            else
                resource = "???";

            return resource;
        }

        /// <summary>
        /// Same reset loop as updateMenu, but only headers change and descriptions keep their
        /// previous value. Because the visibility check returns true, every entry is shown.
        /// </summary>
        protected void updateMenuForListItem(ContextMenu contextMenuActions, TormeraComponents.ListItemBase listItem)
        {
            foreach (GlobalActionMenuItem menuItem in contextMenuActions.Items)
            {
                if (isMenuItemVisibleForListItem(menuItem, listItem))
                {
                    menuItem.Visibility = Visibility.Visible;

                    string header = getMenuItemTextForListItem(menuItem, listItem);

                    // The header is null only when the resource lookup gave no string; "???" is
                    // applied like any found text.
                    if (header != null)
                        menuItem.Header = header;
                }
                else
                {
                    menuItem.Visibility = Visibility.Collapsed;
                }
            }
        }
    }
}
