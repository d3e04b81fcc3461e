/*
 * Decides whether a queued link belongs to the site being captured, and counts the queue entries
 * that are currently busy. IsRelatedItem lets the recording mode and special source keys decide
 * first. It then compares the selector's source key with the item's key after dropping the last
 * dot-separated part of each. Both counters use the same test, an active item that is processing.
 * The second counter keeps only items whose plugin name matches the download plugin of the next
 * queued item.
 */
using System;
using System.Linq;
using TormeraCapture.Shared.DownloadLinks;
using Capture;
using CaptureCore;
using SolneTor;
using System.Collections.ObjectModel;
using ManagedInterfaces;
using CytaRo.TabCapture.Shared;
using CytaRo.TabCapture.Audio.View;
using CytaRo.Plugins.ViewModel;
using BelsaTra.Utils;
using Microsoft.Win32;

namespace CytaRo.TabCapture.Audio.ViewModel.DownloadingQueue
{
    public static class AudioDownloadingQueueHelper
    {
        public static bool IsRelatedItem(CaptureRecordingModeSelector recordingModeSelector, string itemSource)
        {
            // Key recording with a player app means no queue item counts as related, whatever its
            // key.
            if (recordingModeSelector.RecordingMode == CaptureRecordingMode.CaptureSourceKeyRecording
                && recordingModeSelector.CaptureInfo.HasPlayerApp)
            {
                return false;
            }

            // when source for url empty, then il could not be checked downloading link site, and this plugin could play url addresses from any site
            if (string.IsNullOrEmpty(recordingModeSelector.RecordingSourceKey)
                || SpecialSiteHintSourceKey.IsAnyOfSpecialSiteHintSourceKeys(recordingModeSelector.RecordingSourceKey))
            {
                return true;
            }

            // The comparison ignores case and the trailing type part, so "Site.Audio" and
            // "site.video" both reduce to "site" and match. A null item source stays null through
            // ?., and the equality below then returns false.
            string capturedString = GetSourceKeyWithoutType(recordingModeSelector.RecordingSourceKey).ToLower();
            string itemSourceString = GetSourceKeyWithoutType(itemSource)?.ToLower();

            return string.Equals(capturedString, itemSourceString);
        }

        /// <summary>
        /// Drops the text after the last dot: "a.b.c" gives "a.b". A key with no dot, or a null or
        /// empty key, comes back unchanged.
        /// </summary>
        private static string GetSourceKeyWithoutType(string sourcekey)
        {
            if (!string.IsNullOrEmpty(sourcekey))
            {
                var splitted = sourcekey.Split('.');
                if (splitted != null && splitted.Length > 1)
                {
                    return string.Join(".", splitted, 0, splitted.Length - 1);
                }
            }
            return sourcekey;
        }

        public static int GetNumberOfProcessingItems(ObservableCollection<CapturedItem> filteredItems)
        {
            return filteredItems.Count(item => item.TormeraItem.ActivityState == ActivityStateType.Active && item.TormeraItem.IsProcessing);
        }

        /// <summary>
        /// Returns 0 when the next item has no plugin name, or when no plugin of that name offers
        /// the download method. Otherwise it counts active, processing items whose plugin name
        /// equals that name exactly, case included.
        /// </summary>
        public static int GetNumberOfProcessingItemsUsingTheSamePlugin(ObservableCollection<CapturedItem> filteredItems, CapturedItem nextQueuedItem)
        {
            int counter = 0;

            var associatedPluginName = nextQueuedItem.QueuedItem.AssociatedPluginName;
            if (!string.IsNullOrEmpty(associatedPluginName) && AudioDownloadingQueuePluginHelper.IsPluginByNameExist(associatedPluginName, EnumPluginFunctionality.DownloadMethod))
            {
                foreach (var item in filteredItems)
                {
                    if (item.TormeraItem.ActivityState == ActivityStateType.Active && item.TormeraItem.IsProcessing)
                    {
                        var pluginName = item.CoreItem.PluginName;
                        if (!string.IsNullOrEmpty(pluginName) && pluginName.Equals(associatedPluginName))
                        {
                            counter++;
                        }
                    }
                }
            }
            return counter;
        }
    }
}
