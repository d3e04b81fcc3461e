/*
 * Builds a fixed list of eight sort choices for captured videos and tracks which one is selected.
 * Each choice pairs a localized label and a dotted property path with a sort order made of a
 * property and a direction. The constructor fills the list before resolving the requested order
 * through Item. SelectedItem is therefore the matching entry, or the first entry when none is
 * equal.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ManagedInterfaces;
using BelsaTra.Utils;

namespace CytaRo
{
    public class CaptureVideoSortOrderViewModel
    {
        #region SortOrderItem

        public class SortOrderItem
        {
            public SortOrderItem(string description, string propertyName, CaptureVideoSortOrder sortOrder)
            {
                Description = description;
                // The ascending and descending entries for one property share the same path, such
                // as "CoreItem.RecTime", so the path alone does not tell them apart.
                PropertyName = propertyName;
                SortOrder = sortOrder;
            }

            public string Description { get; protected set; }

            public string PropertyName { get; protected set; }

            public ListSortDirection SortDirection
            {
                get
                {
                    // Any direction other than Descending maps to Ascending.
                    return SortOrder.Direction == CaptureVideoSortOrder.EDirection.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending;
                }
            }

            public CaptureVideoSortOrder SortOrder { get; protected set; }
        }

        #endregion

        /// <summary>
        /// Insertion order sets the order the choices are shown in. It also makes recording date
        /// ascending the fallback at index 0.
        /// </summary>
        private readonly List<SortOrderItem> _items = new List<SortOrderItem>();

        public CaptureVideoSortOrderViewModel(CaptureVideoSortOrder sortOrder)
        {
            _items.Add(new SortOrderItem(GUIUtils.GetStringResource("sortOrder_byRecordingDateAsc"), "CoreItem.RecTime", new CaptureVideoSortOrder(CaptureVideoSortOrder.EProperty.RecordingDate, CaptureVideoSortOrder.EDirection.Ascending)));
            _items.Add(new SortOrderItem(GUIUtils.GetStringResource("sortOrder_byRecordingDateDesc"), "CoreItem.RecTime", new CaptureVideoSortOrder(CaptureVideoSortOrder.EProperty.RecordingDate, CaptureVideoSortOrder.EDirection.Descending)));
            _items.Add(new SortOrderItem(GUIUtils.GetStringResource("sortOrder_byTitleAsc"), "CoreItem.Description", new CaptureVideoSortOrder(CaptureVideoSortOrder.EProperty.Title, CaptureVideoSortOrder.EDirection.Ascending)));
            _items.Add(new SortOrderItem(GUIUtils.GetStringResource("sortOrder_byTitleDesc"), "CoreItem.Description", new CaptureVideoSortOrder(CaptureVideoSortOrder.EProperty.Title, CaptureVideoSortOrder.EDirection.Descending)));
            _items.Add(new SortOrderItem(GUIUtils.GetStringResource("CaptureVideoSortOrder_DomainAsc"), "CoreItem.Domain", new CaptureVideoSortOrder(CaptureVideoSortOrder.EProperty.Domain, CaptureVideoSortOrder.EDirection.Ascending)));
            _items.Add(new SortOrderItem(GUIUtils.GetStringResource("CaptureVideoSortOrder_DomainDesc"), "CoreItem.Domain", new CaptureVideoSortOrder(CaptureVideoSortOrder.EProperty.Domain, CaptureVideoSortOrder.EDirection.Descending)));
            _items.Add(new SortOrderItem(GUIUtils.GetStringResource("CaptureVideoSortOrder_DurationAsc"), "CoreItem.RecordedDuration", new CaptureVideoSortOrder(CaptureVideoSortOrder.EProperty.RecordedDuration, CaptureVideoSortOrder.EDirection.Ascending)));
            _items.Add(new SortOrderItem(GUIUtils.GetStringResource("CaptureVideoSortOrder_DurationDesc"), "CoreItem.RecordedDuration", new CaptureVideoSortOrder(CaptureVideoSortOrder.EProperty.RecordedDuration, CaptureVideoSortOrder.EDirection.Descending)));
            // Must run after the list is filled, because Item returns null for an empty list.
            SelectedItem = Item(sortOrder);
        }

        public List<SortOrderItem> Items { get { return _items; } }

        public SortOrderItem SelectedItem { get; set; }

        public SortOrderItem Item(CaptureVideoSortOrder sortOrder)
        {
            // The list is empty only if a caller has cleared the list exposed by Items.
            if (_items.Count == 0)
                return null;

            foreach (var item in _items)
            {
                // Matching depends on how CaptureVideoSortOrder implements Equals. A separately
                // built order with the same property and direction matches only if Equals compares
                // those values.
                if (item.SortOrder.Equals(sortOrder))
                    return item;
            }

            // An order with no equal entry falls back to the first item, recording date ascending.
            return _items[0];
        }
    }
}
