/*
 * Extension methods map tab, page, search-tab and TV filter enum values to localized labels by
 * looking up fixed resource keys through GUIUtils.GetStringResource. HistoryItemConverter calls
 * them to compose the titles and detail texts of history drop-down entries. Every mapping returns
 * "" for values it does not list, so callers get an empty segment rather than an exception.
 */
using SearchMusic;
using TVPrograms;
using ManagedInterfaces;
using MediaManager.TabMusic;
using BelsaTra.Utils;

namespace CytaRo
{
    public static class HistoryLabelHelper
    {
        static string fallback = "empty";

        /// <summary>
        /// Covers only the listed tab values; any other value, such as an added enum member, yields
        /// "". Podcasts and MyAudio use group caption keys here, not the main tab keys that
        /// HistoryItemConverter uses for its location label, so the two segments of a Mae title
        /// come from different keys.
        /// </summary>
        public static string ToTranslatedString(this TormeraTabViews tabView)
        {
            return tabView switch
            {
                TormeraTabViews.Dashboard => GUIUtils.GetStringResource("IDS_MAINWND_TAB_DASHBOARD"),
                TormeraTabViews.MusicSearch => GUIUtils.GetStringResource("MusicTabControl_Header_Search"),
                TormeraTabViews.Wishes => GUIUtils.GetStringResource("MusicTabControl_Header_Wishes"),
                TormeraTabViews.MyMusic => GUIUtils.GetStringResource("MusicTabControl_Header_MyMusic"),
                TormeraTabViews.MyVideos => GUIUtils.GetStringResource("VideoTabControl_Header_MyVideos"),
                TormeraTabViews.TV => GUIUtils.GetStringResource("IDS_MAINWND_TAB_TV"),
                TormeraTabViews.Radio => GUIUtils.GetStringResource("IDS_MAINWND_TAB_RADIO"),
                TormeraTabViews.Podcasts => GUIUtils.GetStringResource("PodcastsTab_LocalGroup_Caption"),
                TormeraTabViews.MyAudio => GUIUtils.GetStringResource("MyAudioTab_LocalGroup_Caption"),
                TormeraTabViews.Shows => GUIUtils.GetStringResource("PodcastsTab_WorldGroup_Caption"),
                TormeraTabViews.Playlists => GUIUtils.GetStringResource("IDS_MAINWND_TAB_PLAYLIST"),
                TormeraTabViews.Files => GUIUtils.GetStringResource("IDS_MAINWND_TAB_MEDIA_FILES"),
                TormeraTabViews.AudioCaptureFromScreen => GUIUtils.GetStringResource("CaptureVideo_Tab_NormalRecording"),
                TormeraTabViews.AudioCaptureQueueCapture => GUIUtils.GetStringResource("CaptureVideo_Tab_QueuedRecording"),
                TormeraTabViews.CaptureAudio => GUIUtils.GetStringResource("IDS_MAINWND_TAB_CAPTURE_AUDIO"),
                TormeraTabViews.ImproveVideo => GUIUtils.GetStringResource("ImprovementUC_JobCategory_ImproveQuality_Video"),
                TormeraTabViews.ImproveAudio => GUIUtils.GetStringResource("ImprovementUC_JobCategory_ImproveQuality_Audio"),
                _ => ""
            };
        }

        /// <summary>
        /// Maps the MyMusic page type that forms the second title segment of a MyMusic history
        /// entry; unlisted page types give "", leaving the title ending in " - ".
        /// </summary>
        public static string ToTranslatedString(this ViewDisplayTypes viewDisplayType)
        {
            return viewDisplayType switch
            {
                ViewDisplayTypes.OverviewPage => GUIUtils.GetStringResource("MoTab_FileViews_Tab_Overview"),
                ViewDisplayTypes.NewNewsPage => GUIUtils.GetStringResource("MoTab_FileViews_Tab_News"),
                ViewDisplayTypes.TableModePage => GUIUtils.GetStringResource("MoTab_FileViews_Tab_ColumnTable"),
                ViewDisplayTypes.RichListPage => GUIUtils.GetStringResource("MoTab_FileViews_Tab_RichList"),
                _ => ""
            };
        }

        /// <summary>
        /// Maps the music search sub-tab shown after the tab name in a search history title;
        /// unlisted values give "".
        /// </summary>
        public static string ToTranslatedString(this SearchTabType searchTabType)
        {
            return searchTabType switch
            {
                SearchTabType.Overview => GUIUtils.GetStringResource("SearchTabControl_Header_Search_Overview"),
                SearchTabType.Tracks => GUIUtils.GetStringResource("SearchTabControl_Header_Search_Tracks"),
                SearchTabType.TopCharts => GUIUtils.GetStringResource("SimpleView_More_TopCharts"),
                SearchTabType.TopArtists => GUIUtils.GetStringResource("SimpleView_More_TopArtists"),
                SearchTabType.MusicZoom => GUIUtils.GetStringResource("SimpleView_More_MusicZoom"),
                SearchTabType.News => GUIUtils.GetStringResource("SimpleView_More_News"),
                _ => ""
            };
        }

        /// <summary>
        /// Supplies the first segment of the TV detail text; unlisted filter types give "", so that
        /// text then starts with " - ".
        /// </summary>
        public static string ToTranslatedString(this LeftViewFilterType leftViewFilterType)
        {
            return leftViewFilterType switch
            {
                LeftViewFilterType.WithoutFilter => GUIUtils.GetStringResource("TVTab_FilterTypeComboBoxValue_Channels"),
                LeftViewFilterType.ByGenres => GUIUtils.GetStringResource("TVTab_FilterTypeComboBoxValue_Genres"),
                LeftViewFilterType.ByTime => GUIUtils.GetStringResource("TVTab_FilterTypeComboBoxValue_Time"),
                _ => ""
            };
        }
    }
}
