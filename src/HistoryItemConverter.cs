/*
 * Turns a view-history entry into a HistoryDropDownItem for display in a WPF binding through
 * IValueConverter. Convert picks a branch by the entry's runtime type. It builds a title from
 * localized resource strings and the ToTranslatedString extensions in HistoryLabelHelper, and a
 * detail text from the entry's own state. Private helpers assemble the longer radio, TV, podcast
 * and selection texts, and segments are joined with " - ". Unrecognized values yield null, and
 * conversion back is not supported.
 */
using Dashboard;
using Podcast;
using SearchMusic;
using TVPrograms;
using ImproveFiles;
using ManagedInterfaces;
using MediaManager;
using MediaManager.TabFileBrowser;
using MediaManager.TabMae;
using MediaManager.TabMusic;
using MediaManager.TabPlaylists;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Data;
using TormeraCapture.Shared.InternalRecording;
using CytaRo.Options;
using TormeraComponents;
using TormeraComponents.AutoRipContext;
using BelsaTra.Utils;
using TormeraComponents.ViewHistory;

namespace CytaRo
{
    /// <summary>
    /// One-way WPF converter with no fields, so one instance can serve several bindings.
    /// </summary>
    public class HistoryItemConverter : IValueConverter
    {

        /// <summary>
        /// Returns a HistoryDropDownItem for the history entry types matched below, or null for
        /// anything else, including a null value, which matches no type pattern.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            HistoryDropDownItem item;
            switch (value)
            {
                // Each case matches on the runtime type and builds a title from a localized tab
                // name plus, where relevant, sub-tab and view names joined with " - ".
                case DashboardHistoryItem DashboardHistoryItem:
                    item = new(GUIUtils.GetStringResource("IDS_MAINWND_TAB_DASHBOARD"), DashboardHistoryItem.SearchText);
                    break;
                case MyMusicHistoryItem myMusicHistoryItem:
                    var viewDisplayText = myMusicHistoryItem.ViewDisplayType.ToTranslatedString();
                    // A null proposal display text becomes "", so the detail text is never null in
                    // this branch.
                    item = new(myMusicHistoryItem.Tab.ToTranslatedString() + " - " + viewDisplayText, myMusicHistoryItem.MainProposalItem.SearchProposal_DisplayText ?? "");
                    break;
                case MusicSearchHistoryItem musicSearchHistoryItem:
                    var tabType = musicSearchHistoryItem.TabType.ToTranslatedString();
                    item = new(musicSearchHistoryItem.Tab.ToTranslatedString() + " - " + tabType, musicSearchHistoryItem.MainProposalItem.SearchProposal_DisplayText);
                    break;
                case MaeHistoryItem videoHistoryItem:
                    // Details view maps to the column-table label; any other view maps to the
                    // thumbnails label.
                    var tabDisplayType = videoHistoryItem.IsDetailsView
                        ? GUIUtils.GetStringResource("MoTab_FileViews_Tab_ColumnTable")
                        : GUIUtils.GetStringResource("MoTab_FileViews_Tab_Thumbnails");
                    // MyAudio and Podcasts get their own location label, and every other tab value
                    // falls back to the video label. Example: Tab Podcasts in thumbnail view gives
                    // "<podcasts label> - <Podcasts tab text> - <thumbnails label>".
                    var tabLocation = videoHistoryItem.Tab == TormeraTabViews.MyAudio || videoHistoryItem.Tab == TormeraTabViews.Podcasts
                        ? videoHistoryItem.Tab == TormeraTabViews.MyAudio ? GUIUtils.GetStringResource("IDS_MAINWND_TAB_MyAudio") : GUIUtils.GetStringResource("IDS_MAINWND_TAB_PODCASTS")
                        : GUIUtils.GetStringResource("IDS_MAINWND_TAB_VIDEO");
                    // The detail text is the category selection name only when at least one
                    // category is selected; otherwise it is "".
                    item = new($"{tabLocation} - {videoHistoryItem.Tab.ToTranslatedString()} - {tabDisplayType}",
                        videoHistoryItem.SelectedCategories.Count > 0 ? GetMaeSelectionName(videoHistoryItem) ?? "" : "");
                    break;
                case RadioHistoryItem radioHistoryItem:
                    item = new(GUIUtils.GetStringResource("IDS_MAINWND_TAB_RADIO"), GetRadioDisplayText(radioHistoryItem));
                    break;
                case TvHistoryItem tvHistoryItem:
                    item = new(GUIUtils.GetStringResource("IDS_MAINWND_TAB_TV"), GetTvDisplayText(tvHistoryItem));
                    break;
                case PodcastHistoryItem podcastHistoryItem:
                    item = new(GUIUtils.GetStringResource("ItemSourceType_PodCast"), GetPodcastsDisplayText(podcastHistoryItem));
                    break;
                case PlaylistsHistoryItem playlistsHistoryItem:
                    // No selected playlist, or a playlist without a name, gives an empty detail
                    // text.
                    item = new(GUIUtils.GetStringResource("IDS_MAINWND_TAB_PLAYLIST"), playlistsHistoryItem.SelectedPlaylist is not null ? playlistsHistoryItem.SelectedPlaylist.PlaylistVm.Name ?? "" : "");
                    break;
                case FileBrowserHistoryItem fileBrowserHistoryItem:
                    var tabDisplayTypeText = fileBrowserHistoryItem.IsDetailsView ? GUIUtils.GetStringResource("MoTab_FileViews_Tab_ColumnTable") : GUIUtils.GetStringResource("MoTab_FileViews_Tab_SimpleList");
                    // As in the Mae branch, a directory name or count appears only when something
                    // is selected, while the view-mode label goes into the title.
                    item = new(GUIUtils.GetStringResource("IDS_MAINWND_TAB_MEDIA_FILES") + " - " + tabDisplayTypeText, fileBrowserHistoryItem.SelectedDirectories.Count > 0 ? GetFileBrowserSelectionName(fileBrowserHistoryItem) ?? "" : "");
                    break;
                case ImproveFilesHistoryItem improveFilesHistoryItem:
                    item = new(GUIUtils.GetStringResource("IDS_MAINWND_TAB_IMPROVE"), improveFilesHistoryItem.Tab.ToTranslatedString() ?? "");
                    break;
                case CaptureAudioHistoryItem captureAudioHistoryItem:
                    // Queued captures get the detail "<queue label> - <view mode>"; normal
                    // captures show only the normal label, so the table-view flag has no visible
                    // effect for them.
                    var tabDisplayMode = captureAudioHistoryItem.ShowItemsInTableView ? GUIUtils.GetStringResource("MoTab_FileViews_Tab_ColumnTable") : GUIUtils.GetStringResource("MoTab_FileViews_Tab_SimpleList");
                    var captureType = captureAudioHistoryItem.IsQueuedItem ? GUIUtils.GetStringResource("ViewHistory_Audio_Queue") : GUIUtils.GetStringResource("ViewHistory_Audio_Normal");
                    if (captureAudioHistoryItem.IsQueuedItem)
                    {
                        captureType += " - " + tabDisplayMode;
                    }
                    item = new(GUIUtils.GetStringResource("IDS_MAINWND_TAB_CAPTURE_AUDIO"), captureType);
                    break;
                case CaptureVideoHistoryItem captureVideoHistoryItem:
                    item = new(GUIUtils.GetStringResource("IDS_MAINWND_TAB_CAPTURE_VIDEO"), captureVideoHistoryItem.Tab.ToTranslatedString() ?? "");
                    break;
                case OptionsHistoryItem optionsHistoryItem:
                    item = new (GUIUtils.GetStringResource("MainWnd_MainTab_Settings"), optionsHistoryItem.PageTitle);
                    break;
                case MediaServerHistoryItem mediaServerHistoryItem:
                    item = new(GUIUtils.GetStringResource("MainWnd_MainTab_MediaServer"), mediaServerHistoryItem.DeviceName);
                    break;
                case BrowserHistoryItem browserHistoryItem:
                    return new HistoryDropDownItem(GUIUtils.GetStringResource("ViewHistory_Browser"), browserHistoryItem.Link);
                case UnifiedSearchHistoryItem unifiedSearchHistoryItem:
                    // The translated tab text is the whole title here, with the filter text as the
                    // detail.
                    item = new(unifiedSearchHistoryItem.Tab.ToTranslatedString() ?? "", unifiedSearchHistoryItem.FilterText);
                    break;
                // Returning null lets the binding show nothing for unrecognized entries.
                default:
                    return null;
            }

            // Keeps a reference to the originating entry on the display item; the as cast yields
            // null if the value is not a HistoryItem.
            item.Source = value as HistoryItem;

            return item;
        }



        /// <summary>
        /// Builds "&lt;breadcrumbs&gt; - &lt;current location&gt;" with duplicate breadcrumbs
        /// dropped. Example: breadcrumbs ["Shows","Shows","News"] and location "Jazz" give "Shows -
        /// News - Jazz"; with no location, the localized "All" text is used instead.
        /// </summary>
        private string GetPodcastsDisplayText(PodcastHistoryItem podcastHistoryItem)
        {
            var strHisItem = "";
            var breadcrumbItem = "";
            // Null LocationData or a null or empty breadcrumb list skips the join and leaves no
            // prefix.
            if (podcastHistoryItem.LocationData?.Breadcrumbs?.Any() ?? false)
            {
                breadcrumbItem = string.Join(" - ", podcastHistoryItem.LocationData?.Breadcrumbs.Distinct());
            }
            strHisItem = strHisItem + (string.IsNullOrEmpty(breadcrumbItem) ? "" : (breadcrumbItem + " - "));
            strHisItem = strHisItem + (string.IsNullOrEmpty(podcastHistoryItem.LocationData?.CurrentLocation) ? GUIUtils.GetStringResource("IDS_All") : podcastHistoryItem.LocationData?.CurrentLocation);
            return strHisItem;
        }


        /// <summary>
        /// Builds "[country] - breadcrumbs - " and then a part chosen by ActionType. Example:
        /// country "Italy", breadcrumbs ["Genres","Rock"] and a default action with an empty
        /// location give "[Italy] - Genres - Rock - " followed by the localized "All" text.
        /// </summary>
        private string GetRadioDisplayText(RadioHistoryItem radioHistoryItem)
        {
            string strHisItem = "";
            strHisItem += (!string.IsNullOrEmpty(radioHistoryItem.LocationData?.Country) ? ("[" + radioHistoryItem.LocationData?.Country + "] - ") : "");
            string breadcrumbItem = "";
            if (radioHistoryItem.LocationData?.BreadCrumbItems?.Any() ?? false)
            {
                breadcrumbItem = string.Join(" - ", radioHistoryItem.LocationData?.BreadCrumbItems);
            }
            strHisItem += (!string.IsNullOrEmpty(breadcrumbItem) ? breadcrumbItem + " - " : "");
            // Computed up front but appended only by the default case and the top-ten-by-country
            // case.
            string currentLocation = (!string.IsNullOrEmpty(radioHistoryItem.LocationData?.CurrentLocation) ? (radioHistoryItem.LocationData?.CurrentLocation) : GUIUtils.GetStringResource("IDS_All"));
            /******
             * 
             * Add UI text for different actiontypes
             * 
             ******/
            switch (radioHistoryItem.ActionType)
            {
                case RadioHistoryItemActionTypes.SearchResult:
                    // Appends the first "query" value from the request parameters; if the key is
                    // missing, FirstOrDefault gives null and nothing is appended.
                    if (radioHistoryItem.RequestParameter is NameValueCollection queryList)
                    {
                        strHisItem += queryList.GetValues("query")?.FirstOrDefault();
                    }
                    break;
                case RadioHistoryItemActionTypes.FromLeftSideFilter:
                    // Needs an array of at least three entries whose third entry is a string;
                    // otherwise the prefix is returned unchanged.
                    if (radioHistoryItem.RequestParameter is object[] equeryList)
                    {
                        if (equeryList.Length < 3)
                            break;
                        if (!(equeryList[2] is string))
                            break;
                        strHisItem += equeryList[2];
                    }
                    break;
                case RadioHistoryItemActionTypes.FromPlayer:
                    if (radioHistoryItem.StreamItem is not null)
                    {
                        strHisItem += radioHistoryItem.StreamItem.StreamName;
                    }
                    break;
                case RadioHistoryItemActionTypes.TopTenListItem:

                    if (radioHistoryItem.ListItem is RTListLabelItem rtListLabelItem)
                    {
                        strHisItem += rtListLabelItem.Name;
                    }
                    break;
                case RadioHistoryItemActionTypes.RadioTopTenListItemByCountry:

                    if (radioHistoryItem.ListItem is RTListLeftSideItem)
                    {
                        strHisItem += currentLocation;
                    }
                    break;
                case RadioHistoryItemActionTypes.FromSingleStationTab:
                    // Expects the tab at index 0 and the stream item at index 1; any mismatch
                    // leaves only the country and breadcrumb prefix.
                    if (radioHistoryItem.RequestParameter is object[] equery)
                    {
                        if (equery.Length < 2)
                            break;
                        if (equery[0] is not TormeraComponents.RadioSingleStationTab)
                            break;
                        var tabs = (TormeraComponents.RadioSingleStationTab)equery[0];
                        if (equery[1] is not TormeraComponents.AutoRipContext.RTStreamItem st)
                            break;
                        var stationName = st.StreamName;
#pragma warning restore
                        // Tab values other than the four listed map to "", so the text then ends
                        // in "<station name> - ".
                        string typeTabs = tabs switch
    {
        TormeraComponents.RadioSingleStationTab.Suggestions => GUIUtils.GetStringResource("TabHeaderContent_Suggestions"),
        TormeraComponents.RadioSingleStationTab.Playlists => GUIUtils.GetStringResource("TabHeaderContent_Playlists"),
        TormeraComponents.RadioSingleStationTab.News => GUIUtils.GetStringResource("TabHeaderContent_News"),
        TormeraComponents.RadioSingleStationTab.Shows => GUIUtils.GetStringResource("TabHeaderContent_Shows"),
        _ => ""
    };
                        strHisItem += stationName + " - " + typeTabs;
                    }
                    break;
                case RadioHistoryItemActionTypes.LiveRadioStationTypeFilter:
                    // This case replaces the whole text and drops the country and breadcrumb
                    // prefix. Countries gets its own label, and every other navigation type gets
                    // the subgenres label.
                    if (radioHistoryItem.RequestParameter is TormeraComponents.AutoRipContext.eLeftSideNavigationType)
                    {
                        var ctype = (TormeraComponents.AutoRipContext.eLeftSideNavigationType)radioHistoryItem.RequestParameter;
                        strHisItem = ctype == TormeraComponents.AutoRipContext.eLeftSideNavigationType.Countries ? GUIUtils.GetStringResource("IDS_CONTEXTMENU_COLTYPE_COUNTRIES") : GUIUtils.GetStringResource("IDS_CONTEXTMENU_COLTYPE_SUBGENRES");
                    }
                    break;
                default:
                    strHisItem += currentLocation;
                    break;
            }
            return strHisItem;
        }


        /// <summary>
        /// Builds "&lt;filter type&gt; - &lt;country&gt;", then appends the left-side selection and
        /// the chosen program or label, each only when non-empty. Example: genre filter, country
        /// "Italy", two selected items and a program item give "&lt;genres label&gt; - Italy -
        /// &lt;two-items text&gt; - &lt;program first line&gt;".
        /// </summary>
        private string GetTvDisplayText(TvHistoryItem tvHistoryItem)
        {
            var filterByType = tvHistoryItem.Parameters.leftFilterType.ToTranslatedString();
            var country = tvHistoryItem.Parameters.tvCountry;
            var selection = GetMultiSelectionString(tvHistoryItem.LeftSelection);

            string singleSelection = null;

            // A single selection is read only for GetTvProgram requests; other request types or
            // parameter types leave it null, and it is then skipped.
            if (tvHistoryItem.RequestParameter != null)
            {
                if (tvHistoryItem.RequestType == ServerRequestType.GetTvProgram)
                {
                    switch (tvHistoryItem.RequestParameter)
                    {
                        case TVProgramItem tvProgramItem:
                            singleSelection = tvProgramItem.ListViewFirstLine;
                            break;
                        case BreadcrumbItem breadcrumbItem:
                            singleSelection = breadcrumbItem.Text;
                            break;
                        case BroadcastLabelItem broadcastLabelItem:
                            singleSelection = broadcastLabelItem.TextWithoutCount;
                            break;
                    }
                }
            }

            var text = $"{filterByType} - {country}";
            if (!string.IsNullOrEmpty(selection))
            {
                text += $" - {selection}";
            }

            if (!string.IsNullOrEmpty(singleSelection))
            {
                text = $"{text} - {singleSelection}";
            }

            return text;
        }

        /// <summary>
        /// Called only when at least one category is selected. One category shows its name, taken
        /// from the group key for a CategoryGroup or from GetMaeMainCategoryTextConverter
        /// otherwise. Two or more show a count; for example, 3 categories fill the format string
        /// with 3.
        /// </summary>
        private string GetMaeSelectionName(MaeHistoryItem videoHistoryItem)
        {
            if (videoHistoryItem.SelectedCategories.Count == 1)
            {
                var category = videoHistoryItem.SelectedCategories.FirstOrDefault();
                return category is CategoryGroup ? ((CategoryGroup)category).Key.Name : new MediaManager.GetMaeMainCategoryTextConverter().Convert(category, null, null, null).ToString();
            }
            else
            {
                return string.Format(GUIUtils.GetStringResource("TabMAE_Breadcrumb_MultipleCategories_StringFormat"), videoHistoryItem.SelectedCategories.Count);
            }
        }

        /// <summary>
        /// Called only when at least one directory is selected. A single DirectoryView shows its
        /// name; otherwise the count is formatted into the multiple-directories string.
        /// </summary>
        private string GetFileBrowserSelectionName(FileBrowserHistoryItem fileBrowserHistoryItem)
        {
            if (fileBrowserHistoryItem.SelectedDirectories.Count == 1)
            {
                var category = fileBrowserHistoryItem.SelectedDirectories.FirstOrDefault();
                if (category is DirectoryView)
                {
                    return ((DirectoryView)category).Name;
                }
            }

            return string.Format(GUIUtils.GetStringResource("TabFiles_Breadcrumb_MultipleCategories_StringFormat"), fileBrowserHistoryItem.SelectedDirectories.Count);
        }

        /// <summary>
        /// A null or empty list gives "", one entry gives that entry, and several give the count
        /// formatted into the multiple-items string. Example: ["A","B","C"] fills the format with
        /// 3. Each Count() call walks the sequence again.
        /// </summary>
        private string GetMultiSelectionString(IEnumerable<string> list)
        {
            if (list != null && list.Count() > 0)
            {
                if (list.Count() == 1)
                {
                    return list.FirstOrDefault()?.ToString();
                }
                else
                {
                    return string.Format(GUIUtils.GetStringResource("cmf_MultipleItems_StringFormat"), list.Count());
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Converting back is not supported, so any binding that writes back gets
        /// NotImplementedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
