/*
 * Each property passes its own name, via nameof, to GUIUtils.GetStringResource, so the key always
 * equals the property name. Nothing is cached: the lookup runs again on every get.
 */
using BelsaTra.Utils;

namespace CytaRo.Resources
{
    /// <summary>
    /// Typed access to the program's localised strings: each property is named after its key and
    /// looks the string up at run time.
    /// </summary>
    public static class StringResources
    {
        /// <summary>
        /// Renaming one of these properties also changes the key it looks up, so a rename needs a
        /// matching resource key.
        /// </summary>
        public static string DVDRIP_SIMPLEVIEW_TEXTBLOCKDVDRIPBIG => GUIUtils.GetStringResource(nameof(DVDRIP_SIMPLEVIEW_TEXTBLOCKDVDRIPBIG));
        public static string IDS_MAINWND_TAB_CAPTURE_AUDIO => GUIUtils.GetStringResource(nameof(IDS_MAINWND_TAB_CAPTURE_AUDIO));
        public static string IDS_MAINWND_TAB_CAPTURE_VIDEO => GUIUtils.GetStringResource(nameof(IDS_MAINWND_TAB_CAPTURE_VIDEO));
        public static string IDS_MAINWND_TAB_RADIO => GUIUtils.GetStringResource(nameof(IDS_MAINWND_TAB_RADIO));
        public static string IDS_MAINWND_TAB_TV => GUIUtils.GetStringResource(nameof(IDS_MAINWND_TAB_TV));
        public static string MusicTabControl_Header_Search => GUIUtils.GetStringResource(nameof(MusicTabControl_Header_Search));
        public static string MusicTabControl_Header_Wishes => GUIUtils.GetStringResource(nameof(MusicTabControl_Header_Wishes));
        public static string PodcastsTab_WorldGroup_Caption => GUIUtils.GetStringResource(nameof(PodcastsTab_WorldGroup_Caption));
        public static string VideoOtherToolsForRecordingPopup_ScreenRecordingToolView_Header => GUIUtils.GetStringResource(nameof(VideoOtherToolsForRecordingPopup_ScreenRecordingToolView_Header));
    }
}
