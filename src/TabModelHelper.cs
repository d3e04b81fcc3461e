/*
 * Builds and maintains the sorted, grouped collection view behind the main window's tab buttons.
 * InitializeTabs must run first: it stores the resource dictionary, creates one GroupTab per
 * distinct owner group, fills the resources of the standalone apps tab data, builds one TabData
 * per visible selection entry, and wraps the list in a default view sorted by Order and grouped by
 * Group. Later calls change that same list or the shared group objects and then refresh or
 * reposition the view, so they need tabDataModel to exist. Tabs that depend on the internet are
 * registered with InternetStatus as they are created.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Windows.Data;
using ManagedInterfaces;
using BelsaTra.Utils;
using TormeraComponents;

namespace CytaRo
{
    public class TabModelHelper
    {
        /// <summary>
        /// Standalone tab data, given its resources in InitializeSpecialTabData.
        /// </summary>
        TabData tormeraAppsTabData = new TabData(TormeraTabs.TormeraApps);
        /// <summary>
        /// The same list instance is cleared and refilled on each rebuild, so the view created over
        /// it stays valid and only needs Refresh.
        /// </summary>
        List<TabData> tabDataList = new List<TabData>();
        /// <summary>
        /// One GroupTab per group type, shared by every TabData in that group, so a change to a
        /// group shows in all of its buttons.
        /// </summary>
        Dictionary<TabButtonGroupType, GroupTab> groupsTabData = new Dictionary<TabButtonGroupType, GroupTab>();

        /// <summary>
        /// Set by InitializeTabs and used by initTabButtonResources for every string lookup.
        /// </summary>
        ResourceDictionary Resources;
        public ICollectionView tabDataModel;

        public void InitializeTabs(IEnumerable<TabButtonSelectionData> tabSelectionModel, ResourceDictionary resources)
        {
            Resources = resources;

            InitializeTabGroups(tabSelectionModel);
            InitializeSpecialTabData();
            initializeTabButtons(tabSelectionModel);
            // Sorting by Order keeps the sequence of the selection entries. Grouping uses the
            // shared GroupTab objects, so tabs with the same object fall into one group.
            tabDataModel = CollectionViewSource.GetDefaultView(tabDataList);
            tabDataModel.SortDescriptions.Add(new SortDescription("Order", ListSortDirection.Ascending));
            tabDataModel.GroupDescriptions.Add(new PropertyGroupDescription("Group"));
        }

        internal TabData GetCurrentTabData(TormeraTabs selection)
        {
            // Returns the first TabData of the given type, or null if none is in the list.
            return tabDataList.Find(td => (td.TormeraTabType == selection));
        }

        /// <summary>
        /// Groups are not rebuilt here. Every OwnerGroupType in the new entries must already have
        /// existed at InitializeTabs, or the dictionary lookup in createTabButton throws
        /// KeyNotFoundException.
        /// </summary>
        internal void ReinitTabButtons(IEnumerable<TabButtonSelectionData> tabSelectionModel)
        {
            initializeTabButtons(tabSelectionModel);
            tabDataModel.Refresh();
        }

        /// <summary>
        /// Does nothing when no MobileOffline group exists. The extra info is shown unless the icon
        /// is NONE, but the text is stored either way, and the view is refreshed so the group
        /// header updates.
        /// </summary>
        internal void UpdateMOGroupInfo(EGroupTabMoDeviceIcon deviceIcon, string text)
        {
            //indicate a mo group (sync or complete)
            if (groupsTabData.ContainsKey(TabButtonGroupType.MobileOffline))
            {
                groupsTabData[TabButtonGroupType.MobileOffline].ShowAdditionalGroupInfo = deviceIcon != EGroupTabMoDeviceIcon.NONE;
                groupsTabData[TabButtonGroupType.MobileOffline].AdditionalGroupInfo = text;

                tabDataModel.Refresh();
            }
        }

        /// <summary>
        /// Marks only the tabs whose type matches the current tab as selected and clears every
        /// other one. The view's current item moves to the match.
        /// </summary>
        internal void UpdateTabButtonsSelection()
        {
            TormeraTabs tabSelection = MainWndStatus.getCurrentTormeraTab();
            for (int i = 0; i < tabDataList.Count; ++i)
            {
                RefreshTabDataSelection(tabSelection, tabDataList[i], tabDataModel);
            }
        }

        private void RefreshTabDataSelection(TormeraTabs selection, TabData ctd, ICollectionView viewTabData)
        {
            if (ctd != null && ctd.TormeraTabType == selection)
            {
                ctd.IsSelected = true;
                viewTabData.MoveCurrentTo(ctd);
            }
            else
                ctd.IsSelected = false;
        }

        /// <summary>
        /// Clears and rebuilds the groups. Duplicate group types in the input reuse the first
        /// GroupTab, so every tab in one group shares one object.
        /// </summary>
        private void InitializeTabGroups(IEnumerable<TabButtonSelectionData> lstTabButtonSelectionData)
        {
            groupsTabData.Clear();

            foreach (TabButtonSelectionData tbsd in lstTabButtonSelectionData)
            {
                if (!groupsTabData.ContainsKey(tbsd.OwnerGroupType))
                {
                    groupsTabData[tbsd.OwnerGroupType] = new GroupTab(tbsd.OwnerGroupType);
                }
            }
        }

        /// <summary>
        /// Order counts only visible entries and starts at 1. For example, entries visible, hidden,
        /// visible get orders 1 and 2.
        /// </summary>
        private void initializeTabButtons(IEnumerable<TabButtonSelectionData> lstTabButtonSelectionData)
        {
            tabDataList.Clear();
            int order = 0;

            foreach (TabButtonSelectionData tbsd in lstTabButtonSelectionData)
            {
                if (tbsd.IsButtonVisible)
                {
                    TabData tbd = createTabButton(tbsd, ++order);
                    if (tbd != null)
                    {
                        tabDataList.Add(tbd);
                    }
                }
            }
        }

        /// <summary>
        /// Always records the resource type. Each case looks up a name and, where present, a
        /// description and a help string. Some cases set only the name, and unlisted types leave
        /// all texts as they were.
        /// </summary>
        private void initTabButtonResources(TabData td, TabResNames tabResType)
        {
            td.TabButtonResourceType = tabResType;
            switch (tabResType)
            {
                case TabResNames.Dashboard:
                    td.TabButtonName = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_DASHBOARD", Resources);
                    td.TabButtonDescription = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_DESCRIPTION_DASHBOARD", Resources);
                    break;
                case TabResNames.RadioStation:
                    td.TabButtonName = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_RADIO", Resources);
                    td.TabButtonDescription = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_DESCRIPTION_RADIO", Resources);
                    td.TabButtonHelp = GUIUtils.GetStringResource(@"tormeraHelp_radio", Resources);
                    break;
                case TabResNames.Podcasts:
                    // Podcasts use a video-specific name when the application runs as the TV
                    // player.
                    td.TabButtonName = GUIUtils.GetStringResource(TormeraInfo.Instance.IsTormeraTVPlayer ? @"IDS_MAINWND_TAB_VIDEO_PODCASTS" : @"IDS_MAINWND_TAB_PODCASTS", Resources);
                    td.TabButtonDescription = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_DESCRIPTION_PODCASTS", Resources);
                    break;
                case TabResNames.MusicEntertainment:
                    td.TabButtonName = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_MUSIC", Resources);
                    td.TabButtonDescription = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_DESCRIPTION_MUSIC", Resources);
                    break;
                case TabResNames.MoviesEntertainment:
                    td.TabButtonName = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_MOVIES_ENTERTAINMENT", Resources);
                    td.TabButtonDescription = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_DESCRIPTION_MOVIES_ENTERTAINMENT", Resources);
                    break;
                case TabResNames.MediaFiles:
                    td.TabButtonName = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_MEDIA_FILES", Resources);
                    td.TabButtonDescription = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_DESCRIPTION_MEDIA_FILES", Resources);
                    break;
                case TabResNames.CaptureVideo:
                    // Capture video uses a different name when capturing is limited to YouTube.
                    td.TabButtonName = GUIUtils.GetStringResource(TormeraInfo.Instance.CaptureVideoHasOnlyYoutube ? @"IDS_MAINWND_TAB_CAPTURE_VIDEO_YOUTUBE_ONLY" : @"IDS_MAINWND_TAB_CAPTURE_VIDEO", Resources);
                    td.TabButtonDescription = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_DESCRIPTION_CAPTURE_VIDEO", Resources);
                    td.TabButtonHelp = GUIUtils.GetStringResource(@"tormeraHelp_saveVideo", Resources);
                    break;
                case TabResNames.CaptureAudio:
                    td.TabButtonName = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_CAPTURE_AUDIO", Resources);
                    td.TabButtonDescription = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_DESCRIPTION_CAPTURE_AUDIO", Resources);
                    td.TabButtonHelp = GUIUtils.GetStringResource(@"tormeraHelp_saveMusic", Resources);
                    break;
                case TabResNames.Convert:
                    td.TabButtonName = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_CONVERT", Resources);
                    td.TabButtonDescription = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_DESCRIPTION_CONVERT", Resources);
                    td.TabButtonHelp = GUIUtils.GetStringResource(@"tormeraHelp_convertFiles", Resources);
                    break;
                case TabResNames.Playlist:
                    td.TabButtonName = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_PLAYLIST", Resources);
                    td.TabButtonDescription = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_DESCRIPTION_PLAYLIST", Resources);
                    break;
                case TabResNames.TV:
                    td.TabButtonName = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_TV", Resources);
                    td.TabButtonDescription = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_DESCRIPTION_TV", Resources);
                    break;
                case TabResNames.TormeraApps:
                    td.TabButtonName = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_TORMERA_APPS", Resources);
                    td.TabButtonDescription = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_DESCRIPTION_TORMERA_APPS", Resources);
                    break;
                case TabResNames.ImproveFiles:
                    td.TabButtonName = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_IMPROVE", Resources);
                    break;
                case TabResNames.CaptureYouTube:
                    td.TabButtonName = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_CAPTURE_YOUTUBE", Resources);
                    td.TabButtonDescription = GUIUtils.GetStringResource(@"IDS_MAINWND_TAB_DESCRIPTION_CAPTURE_YOUTUBE", Resources);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns null for a hidden entry. A visible entry gets its shared group, its order and
        /// its resource texts before any internet registration.
        /// </summary>
        private TabData createTabButton(TabButtonSelectionData tabButtonSelectionData, int order)
        {
            TabData td = null;
            TormeraTabs tabButtonType = tabButtonSelectionData.TabButtonsSelection;
            if (tabButtonSelectionData.IsButtonVisible)
            {
                td = new TabData(tabButtonType);
                td.Group = groupsTabData[tabButtonSelectionData.OwnerGroupType];
                td.Order = order;
                initTabButtonResources(td, tabButtonSelectionData.TabResourceType);

                switch (tabButtonType)
                {
                // These five tab types depend on the internet; all other types are not registered.
                case TormeraTabs.RadioStationsTab:
                case TormeraTabs.PodcastsTab:
                case TormeraTabs.MoviesEntertainmentTab:
                case TormeraTabs.TormeraApps:
                case TormeraTabs.CaptureYouTubeTab:
                    //in case of asynchronous internet check received the buttons already created (async thread!!!) -> we have to set correct button visibility
                    InternetStatus.Instance.addInternetDependingTab(td);
                    break;
                default:
                    break;
                }
            }
            return td;
        }

        private void InitializeSpecialTabData()
        {
            initTabButtonResources(tormeraAppsTabData, TabResNames.TormeraApps);
        }
    }
}
