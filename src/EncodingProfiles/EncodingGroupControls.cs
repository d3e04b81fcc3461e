/*
 * Two one-way converters turn an EncodingGroupType into display data: one yields the list of tab
 * descriptors for that group, and the other yields a fixed description string. Record and Download
 * are the only values handled; any other value gets an empty list or an empty string.
 */
using System.Collections.Generic;
using System.Windows;
using TormeraComponents;
using CytaRo.Converters;
using BelsaTra.Utils;

namespace CytaRo.EncodingProfiles
{
    public class EncodingGroupTypeToTabDataListConverter : OneWayConverter<EncodingGroupType>
    {
        /// <summary>
        /// Built once when the type initializes, so the tab names are read from string resources at
        /// that moment and not on later calls.
        /// </summary>
        private static List<_TabData> recordTabs = new List<_TabData>
        {
            new _TabData
            {
                _TabButtonName = GUIUtils.GetStringResource("IDS_MAINWND_TAB_MUSIC"),
                _TabButtonResourceType = TabResNames.Music,
                ShowGroupDescription = true
            },
            new _TabData
            {
                _TabButtonName = GUIUtils.GetStringResource("IDS_MAINWND_TAB_CAPTURE_AUDIO"),
                _TabButtonResourceType = TabResNames.ResNameCaptureAudio,
                ShowGroupDescription = true
            }
        };

        /// <summary>
        /// Download has four tabs. Only the first and last show the group description; the middle
        /// two set ShowGroupDescription to false.
        /// </summary>
        private static List<_TabData> downloadTabs = new List<_TabData>
        {
            new _TabData
            {
                _TabButtonName = GUIUtils.GetStringResource("IDS_MAINWND_TAB_MUSIC"),
                _TabButtonResourceType = TabResNames.Music,
                ShowGroupDescription = true
            },
            new _TabData
            {
                _TabButtonName = GUIUtils.GetStringResource("IDS_MAINWND_TAB_RADIO"),
                _TabButtonResourceType = TabResNames.Radio,
                ShowGroupDescription = false
            },
            new _TabData
            {
                _TabButtonName = GUIUtils.GetStringResource("IDS_MAINWND_TAB_PODCASTS"),
                _TabButtonResourceType = TabResNames.Podcasts,
                ShowGroupDescription = false
            },
            new _TabData
            {
                _TabButtonName = GUIUtils.GetStringResource("IDS_MAINWND_TAB_CAPTURE_AUDIO"),
                _TabButtonResourceType = TabResNames.ResNameCaptureAudio,
                ShowGroupDescription = true
            }
        };

        protected override object Convert(EncodingGroupType value, object parameter)
        {
            // Record and Download return the same shared list instance on every call, so a change
            // made to a returned list shows up in later results. Other values get a fresh empty
            // list each time.
            return value switch
            {
                EncodingGroupType.Record => recordTabs,
                EncodingGroupType.Download => downloadTabs,
                _ => new List<_TabData>()
            };
        }
    }

    public class TabResNamesToDescriptionConverter : OneWayConverter<EncodingGroupType>
    {
        /// <summary>
        /// These are literal text rather than string resources, so they read the same in every UI
        /// language.
        /// </summary>
        private const string RecordGroupTypeDescription = "Spotify, Deezer, Amazon, Tidal, Qobuz, ...";
        private const string DownloadGroupTypeDescription = "Youtube, SoundCloud, Vimeo, Dailymotion, ...";

        protected override object Convert(EncodingGroupType groupType, object parameter)
        {
            switch (groupType)
            {
                case EncodingGroupType.Record: return RecordGroupTypeDescription;
                case EncodingGroupType.Download: return DownloadGroupTypeDescription;
            }

            // Reached for any group type other than Record and Download.
            return string.Empty;
        }
    }
}
