/*
 * Sort comparer for captured items in a table view. Queued items always go after non-queued ones
 * whatever the direction; other pairs are compared by the column path in sortBy.
 */
using SolneTor.Media;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace CytaRo.TabCapture.Common
{
    internal class CaptureAudioTableViewComparer : IComparer
    {
        private int sortOrderModifier = 1;
        private string sortBy = string.Empty;

        public CaptureAudioTableViewComparer(ListSortDirection sortOrder, string sortBy)
        {
            // Every column comparison is multiplied by this, so descending order just flips the
            // sign.
            this.sortOrderModifier = sortOrder == ListSortDirection.Descending ? -1 : 1;
            this.sortBy = sortBy;
        }

        /// <summary>
        /// Both arguments are expected to be CapturedItem instances.
        /// </summary>
        public int Compare(object x, object y)
        {
            var item1 = x as Capture.CapturedItem;
            var item2 = y as Capture.CapturedItem;

            // This check runs before the direction multiplier is applied, so queued items stay at
            // the end in both ascending and descending order.
            if (item1.IsQueuedItem && !item2.IsQueuedItem)
            {
                return 1;
            }
            else if (!item1.IsQueuedItem && item2.IsQueuedItem)
            {
                return -1;
            }
            else
            {
                switch (sortBy)
                {
                    // Case labels are property paths built with nameof, such as
                    // "CoreItem.Tags.Title", and sortBy must match one exactly. string.Compare is
                    // culture-sensitive and ranks null before any string.
                    case nameof(CoreItem) + "." + nameof(CoreItem.Tags) + "." + nameof(Tags.Title):
                        return string.Compare(item1.CoreItem.Tags.Title, item2.CoreItem.Tags.Title) * sortOrderModifier;
                    case nameof(CoreItem) + "." + nameof(CoreItem.Tags) + "." + nameof(Tags.Artist):
                        return string.Compare(item1.CoreItem.Tags.Artist, item2.CoreItem.Tags.Artist) * sortOrderModifier;
                    case nameof(CoreItem) + "." + nameof(CoreItem.Tags) + "." + nameof(Tags.Album):
                        return string.Compare(item1.CoreItem.Tags.Album, item2.CoreItem.Tags.Album) * sortOrderModifier;
                    case nameof(CoreItem) + "." + nameof(CoreItem.Tags) + "." + nameof(Tags.TrackNumber):
                        var trackNr = item1.CoreItem.Tags.TrackNumber;
                        return trackNr.CompareTo(item2.CoreItem.Tags.TrackNumber) * sortOrderModifier;
                    case nameof(CoreItem) + "." + nameof(CoreItem.ComparableSizeInfo):
                        return item1.CoreItem.ComparableSizeInfo.CompareTo(item2.CoreItem.ComparableSizeInfo) * sortOrderModifier;
                    case nameof(CoreItem) + "." + nameof(CoreItem.Domain):
                        return string.Compare(item1.CoreItem.Domain, item2.CoreItem.Domain) * sortOrderModifier;
                    case nameof(CoreItem) + "." + nameof(CoreItem.RecTime):
                        return DateTime.Compare(item1.CoreItem.RecTime, item2.CoreItem.RecTime) * sortOrderModifier;
                }

                // A sortBy value matching none of the paths above gives -1 for every pair of the
                // same queued state.
                return -1;
            }
        }
    }
}
