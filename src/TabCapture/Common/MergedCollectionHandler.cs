/*
 * Keeps a WPF list or table view of a merged collection of captured items scrolled and decorated
 * as the collection changes. The data model's ShowItemsInTableView flag picks which of the two
 * controls each operation targets. The ScrollViewer and scroll-bar ProgressBar inside each
 * control's template are looked up lazily and cached per control. On each change of the merged
 * collection the handler may move the scroll position down by one item, then refreshes the track
 * value from the SubCollection2 share. GetVisibleItems records the item container height that the
 * step and middle scroll methods use, so it must run before those give useful offsets.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Capture;

namespace CytaRo.TabCapture.Common
{
    public class MergedCollectionHandler
    {
        private ICaptureDataModel dataModel;
        private IMergedObservableCollection<CapturedItem> mergedCollection;
        private ListBox listView = null;
        private ListView tableView = null;
        private Button jumpButton;
        private ScrollViewer tableViewScrollViewer = null;
        private ScrollViewer listViewScrollViewer = null;
        private ProgressBar tableViewScrollBarTrack = null;
        private ProgressBar listViewScrollBarTrack = null;
        /// <summary>
        /// Height of an item container as last measured by GetVisibleItems. It stays 0 until a
        /// container has been realized, and until then ScrollIntoStep leaves the offset unchanged.
        /// </summary>
        private double actualItemContainerHeight = 0;
        public bool IsActive { get; private set; } = false;
        /// <summary>
        /// A ListView is stored in the ListBox field, since ListView derives from ListBox; apart
        /// from that, both constructors do the same work.
        /// </summary>
        public MergedCollectionHandler(ICaptureDataModel dataModel, IMergedObservableCollection<CapturedItem> mergedCollection, ListView listView, ListView tableView, Button jumpButton)
        {
            this.dataModel = dataModel;
            this.mergedCollection = mergedCollection;
            this.listView = listView;
            this.tableView = tableView;
            this.jumpButton = jumpButton;
            mergedCollection.MergedCollectionChanged += MergedCollection_OnMergedCollectionChanged;
            IsActive = true;
        }

        public MergedCollectionHandler(ICaptureDataModel dataModel, IMergedObservableCollection<CapturedItem> mergedCollection, ListBox listBox, ListView tableView, Button jumpButton)
        {
            this.dataModel = dataModel;
            this.mergedCollection = mergedCollection;
            this.listView = listBox;
            this.tableView = tableView;
            this.jumpButton = jumpButton;
            mergedCollection.MergedCollectionChanged += MergedCollection_OnMergedCollectionChanged;
            IsActive = true;
        }

        /// <summary>
        /// When the vertical scroll bar is shown, scrolls the current view to the end and straight
        /// back to the top. Returns whether that happened, so it returns false when no ScrollViewer
        /// is found or the bar is hidden.
        /// </summary>
        public bool MakeActivationScroll()
        {
            if (mergedCollection != null)
            {
                ScrollViewer scrollViewerCurrentView = GetScrollViewerDueToCurrentView();
                if (scrollViewerCurrentView != null && scrollViewerCurrentView.ComputedVerticalScrollBarVisibility == Visibility.Visible)
                {
                    scrollViewerCurrentView.ScrollToEnd();
                    scrollViewerCurrentView.ScrollToTop();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the current view's scroll-bar track value to the percentage from
        /// CalculateColorOffset; does nothing if the template has no such track.
        /// </summary>
        public void SetColorGradientForProgressTrack()
        {
            if (mergedCollection != null)
            {
                ProgressBar progressBarCurrentView = GetScrollBarTrackDueToCurrentView();
                if (progressBarCurrentView != null)
                {
                    progressBarCurrentView.Value = CalculateColorOffset();
                }
            }
        }

        public void CheckForJumpButtonVisibility()
        {
            // Runs only while the download queue is non-empty. If the visible list is null or
            // empty, the button keeps whatever visibility it already had.
            if (mergedCollection != null && dataModel != null && dataModel.AudioDataModel != null && !dataModel.AudioDataModel.DownloadingQueue.IsDownloadingQueueEmpty())
            {
                List<CapturedItem> visibleItems = GetVisibleItems();
                if (visibleItems != null && visibleItems.Count > 0)
                {
                    // An empty SubCollection1 always collapses the button.
                    if (mergedCollection.SubCollection1.Count > 0)
                    {
                        // The button is collapsed when the top visible item is not queued but the
                        // bottom one is; otherwise it shows only while the mouse is over the
                        // active view.
                        if (visibleItems[0].IsQueuedItem || !visibleItems[visibleItems.Count - 1].IsQueuedItem)
                        {
                            FrameworkElement fe = dataModel.AudioDataModel.ShowItemsInTableView ? tableView : listView;
                            jumpButton.Visibility = fe.IsMouseOver ? Visibility.Visible : Visibility.Collapsed;
                        }
                        else
                        {
                            jumpButton.Visibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        jumpButton.Visibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Moves down by one measured item height; any failure, including a missing ScrollViewer,
        /// is swallowed by the catch.
        /// </summary>
        public void ScrollIntoStep()
        {
            try
            {
                if (mergedCollection != null)
                {
                    ScrollViewer scrollViewer = GetScrollViewerDueToCurrentView();
                    scrollViewer.ScrollToVerticalOffset(scrollViewer.VerticalOffset + actualItemContainerHeight);
                }
            }
            catch { }
        }

        public void ScrollIntoMedium()
        {
            try
            {
                if (mergedCollection != null)
                {
                    ScrollViewer scrollViewer = GetScrollViewerDueToCurrentView();
                    if (scrollViewer != null)
                    {
                        // Targets the point SubCollection1.Count item heights down, less half the
                        // viewport, so that point sits mid-view; e.g. 40 items of height 20 with a
                        // 300 viewport give 800 − 150 = 650.
                        scrollViewer.ScrollToVerticalOffset((mergedCollection.SubCollection1.Count * actualItemContainerHeight) - (scrollViewer.ViewportHeight / 2));
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Does nothing unless the vertical scroll bar is visible; exceptions are swallowed.
        /// </summary>
        public void ScrollToEnd()
        {
            try
            {
                if (mergedCollection != null)
                {
                    ScrollViewer scrollViewer = GetScrollViewerDueToCurrentView();
                    if (scrollViewer != null && scrollViewer.ComputedVerticalScrollBarVisibility == Visibility.Visible)
                    {
                        scrollViewer.ScrollToEnd();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns null when there is no merged collection or no ScrollViewer was found. A null
        /// lookup is not cached, so the visual tree is searched again on the next call.
        /// </summary>
        public ScrollViewer GetScrollViewerDueToCurrentView()
        {
            if (mergedCollection != null)
            {
                if (dataModel.AudioDataModel.ShowItemsInTableView)
                {
                    if (tableViewScrollViewer == null)
                    {
                        tableViewScrollViewer = GetScrollViewer(tableView);
                    }
                    return tableViewScrollViewer;
                }
                else
                {
                    if (listViewScrollViewer == null)
                    {
                        listViewScrollViewer = GetScrollViewer(listView);
                    }
                    return listViewScrollViewer;
                }
            }
            return null;
        }

        private void MergedCollection_OnMergedCollectionChanged(int subcollectionNumber, NotifyCollectionChangedEventArgs args)
        {
            if (subcollectionNumber == 1)
            {
                List<CapturedItem> visibleItems = GetVisibleItems();
                if (visibleItems != null && visibleItems.Count > 0)
                {
                    // Steps down one item when the top and middle visible items are not queued but
                    // the bottom one is; e.g. with 10 visible items, indexes 0 and 5 must be
                    // unqueued and index 9 queued.
                    if (!visibleItems[0].IsQueuedItem && visibleItems[visibleItems.Count - 1].IsQueuedItem && !visibleItems[(int)visibleItems.Count / 2].IsQueuedItem)
                    {
                        ScrollIntoStep();
                    }
                }
            }
            // Runs for changes to either subcollection, so the track follows the latest counts.
            SetColorGradientForProgressTrack();
        }

        /// <summary>
        /// Returns the percentage of all merged items that belong to SubCollection2, e.g. 30 of 120
        /// gives 25. An empty collection gives 0 rather than dividing by zero.
        /// </summary>
        private double CalculateColorOffset()
        {
            if (mergedCollection.Count > 0)
            {
                return ((double)mergedCollection.SubCollection2.Count / (double)mergedCollection.Count) * 100;
            }
            return 0;
        }

        /// <summary>
        /// Caches per view like GetScrollViewerDueToCurrentView; a null result is not stored, so
        /// the lookup is retried on a later call.
        /// </summary>
        private ProgressBar GetScrollBarTrackDueToCurrentView()
        {
            if (dataModel.AudioDataModel.ShowItemsInTableView)
            {
                if (tableViewScrollBarTrack == null)
                {
                    tableViewScrollBarTrack = GetScrollBarTrack(GetScrollViewerDueToCurrentView());
                }
                return tableViewScrollBarTrack;
            }
            else
            {
                if (listViewScrollBarTrack == null)
                {
                    listViewScrollBarTrack = GetScrollBarTrack(GetScrollViewerDueToCurrentView());
                }
                return listViewScrollBarTrack;
            }
        }

        /// <summary>
        /// Collects, in item order, the items whose realized containers lie at least partly within
        /// the list's parent element. Any exception returns null, which callers treat as no visible
        /// items.
        /// </summary>
        private List<CapturedItem> GetVisibleItems()
        {
            try
            {
                ItemContainerGenerator itemContainerGenerator = null;
                FrameworkElement container = null;
                ItemCollection childs = null;
                if (dataModel.AudioDataModel.ShowItemsInTableView)
                {
                    itemContainerGenerator = tableView.ItemContainerGenerator;
                    container = tableView.Parent as FrameworkElement;
                    childs = tableView.Items;
                    // Forces a layout pass so that ContainerFromItem and ActualHeight reflect the
                    // current state before measuring.
                    tableView.UpdateLayout();
                }
                else
                {
                    itemContainerGenerator = listView.ItemContainerGenerator;
                    container = listView.Parent as FrameworkElement;
                    childs = listView.Items;
                    listView.UpdateLayout();
                }

                List<CapturedItem> visibleItems = new List<CapturedItem>();
                foreach (object child in childs)
                {
                    // Items without a realized container give null here and are skipped.
                    FrameworkElement elementIntoContainer = itemContainerGenerator.ContainerFromItem(child as CapturedItem) as FrameworkElement;
                    if (elementIntoContainer != null)
                    {
                        if (IsItemVisible(elementIntoContainer, container))
                        {
                            visibleItems.Add(child as CapturedItem);
                        }
                        // The stored height comes from the last realized container examined.
                        if (actualItemContainerHeight != elementIntoContainer.ActualHeight)
                        {
                            actualItemContainerHeight = elementIntoContainer.ActualHeight;
                        }
                    }
                    else if (visibleItems.Any())
                    {
                        // The first item without a container after some visible items ends the
                        // scan; unrealized items before the first visible one are only skipped.
                        break;
                    }
                }
                return visibleItems;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Counts an element as visible when its top-left or bottom-right corner lies inside the
        /// container's bounds, so partly visible items count; elements that are not visible are
        /// rejected first.
        /// </summary>
        private bool IsItemVisible(FrameworkElement element, FrameworkElement container)
        {
            if (!element.IsVisible)
            {
                return false;
            }

            // TransformToAncestor throws if the container is not an ancestor; that exception
            // reaches the catch in GetVisibleItems.
            Rect bounds = element.TransformToAncestor(container).TransformBounds(new Rect(0.0, 0.0, element.ActualWidth, element.ActualHeight));
            Rect rect = new Rect(0.0, 0.0, container.ActualWidth, container.ActualHeight);
            return rect.Contains(bounds.TopLeft) || rect.Contains(bounds.BottomRight);
        }

        /// <summary>
        /// Depth-first search of the visual tree that returns the first ScrollViewer met, which may
        /// be the element itself.
        /// </summary>
        private ScrollViewer GetScrollViewer(DependencyObject element)
        {
            // Check if the current element is a ScrollViewer
            if (element is ScrollViewer)
            {
                return (ScrollViewer)element;
            }

            // Iterate through the children of the current element
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                ScrollViewer foundScrollViewer = GetScrollViewer(child);
                if (foundScrollViewer != null)
                {
                    return foundScrollViewer;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the vertical scroll bar by its template part name, then the ProgressBar named in
        /// that scroll bar's template; a missing part yields null.
        /// </summary>
        private ProgressBar GetScrollBarTrack(ScrollViewer scrollViewer)
        {
            try
            {
                // A null ScrollViewer leaves template null, and the exception this causes on the
                // next line is caught and turned into null.
                var template = scrollViewer?.Template;
                ScrollBar scrollBar = template.FindName("PART_VerticalScrollBar", scrollViewer) as ScrollBar;
                if (scrollBar != null)
                {
                    ProgressBar scrollBarTrack = scrollBar.Template.FindName("PART_ScrollBarTrack", scrollBar) as ProgressBar;
                    if (scrollBarTrack != null)
                    {
                        return scrollBarTrack;
                    }
                }
                return null;
            }
            catch
            {
                return null;
            }
        }
    }
}
