/*
 * Lays out a virtualized, vertically scrolling column of MOP.IRichPanelItem entries of header,
 * normal and image kinds. computeTotalSize walks the owning ItemsControl's items once and caches
 * each item's top and bottom in mapItemsPositions. MeasureOverride combines that cache with the
 * current scroll offset to realize containers only for the visible index range and discard the
 * rest. ArrangeOverride then places each realized child at its cached top, with an x position and
 * width that depend on its kind. Scrolling goes through the IScrollInfo members: SetVerticalOffset
 * clamps and stores the offset, shifts the whole panel with a TranslateTransform and forces a new
 * measure pass so the realized range follows.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Media;
using System.Windows.Controls.Primitives;

using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.Utils;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;



namespace CytaRo
{
    /// <summary>
    /// Acts as its own IScrollInfo, so a hosting ScrollViewer reads extent, viewport and offset
    /// from the members below and forwards scroll requests to them.
    /// </summary>
    public class MoRichPanel : VirtualizingBasePanel, IScrollInfo
    {
        #region ctor

        /// <summary>
        /// Field initializers run before this body, so _trans already exists here. Every later
        /// offset change moves content only through this transform, because children are arranged
        /// at their unscrolled tops.
        /// </summary>
        public MoRichPanel()
        {
            // required for scrolling
            this.RenderTransform = _trans;
        }

        #endregion

        #region dependency properties

        /// <summary>
        /// Height of a one-line item, used when displayOnTwoLines is false. It also sets the scroll
        /// steps: LineSize is this value and WheelSize is three times it.
        /// </summary>
        public double OneLineItemHeight
        {
            get { return (double)GetValue(OneLineItemHeightProperty); }
            set { SetValue(OneLineItemHeightProperty, value); }
        }
        /// <summary>
        /// Registered with RegisterAttached but read and written only on this panel through the
        /// wrapper. The metadata flags invalidate measure and arrange on a change, while item
        /// heights enter the position cache only when computeTotalSize runs.
        /// </summary>
        public static readonly DependencyProperty OneLineItemHeightProperty =
            DependencyProperty.RegisterAttached("OneLineItemHeight",
                                                typeof(double),
                                                typeof(MoRichPanel),
                                                new FrameworkPropertyMetadata((double)20,
                                                                              FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                              FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Height of a header or normal item whose displayOnTwoLines returns true; image items use
        /// ImageHeight instead.
        /// </summary>
        public double TwoLinesItemHeight
        {
            get { return (double)GetValue(TwoLinesItemHeightProperty); }
            set { SetValue(TwoLinesItemHeightProperty, value); }
        }
        public static readonly DependencyProperty TwoLinesItemHeightProperty =
            DependencyProperty.RegisterAttached("TwoLinesItemHeight",
                                                typeof(double),
                                                typeof(MoRichPanel),
                                                new FrameworkPropertyMetadata((double)20,
                                                                              FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                              FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Width given to image items. When UseImageWidthForNormalItemsHorizontalOffset is true, it
        /// is also the left indent of normal items, so they start beside the image column at x = 0.
        /// </summary>
        public double ImageWidth
        {
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }
        public static readonly DependencyProperty ImageWidthProperty =
            DependencyProperty.RegisterAttached("ImageWidth",
                                                typeof(double),
                                                typeof(MoRichPanel),
                                                new FrameworkPropertyMetadata((double)40,
                                                                              FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                              FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Height of image items. Because images do not advance the running top, this can reach
        /// below the rows beside them and push the next header down.
        /// </summary>
        public double ImageHeight
        {
            get { return (double)GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }
        public static readonly DependencyProperty ImageHeightProperty =
            DependencyProperty.RegisterAttached("ImageHeight",
                                                typeof(double),
                                                typeof(MoRichPanel),
                                                new FrameworkPropertyMetadata((double)40,
                                                                              FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                              FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// When true, normal items start at x = ImageWidth and lose that much width; when false
        /// they start at 0 and span the whole panel.
        /// </summary>
        public bool UseImageWidthForNormalItemsHorizontalOffset
        {
            get { return (bool)GetValue(UseImageWidthForNormalItemsHorizontalOffsetProperty); }
            set { SetValue(UseImageWidthForNormalItemsHorizontalOffsetProperty, value); }
        }
        public static readonly DependencyProperty UseImageWidthForNormalItemsHorizontalOffsetProperty =
            DependencyProperty.RegisterAttached("UseImageWidthForNormalItemsHorizontalOffset",
                                                typeof(bool),
                                                typeof(MoRichPanel),
                                                new FrameworkPropertyMetadata((bool)true,
                                                                              FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                              FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Gap added above each header except one at index 0; zero or negative values add nothing.
        /// </summary>
        public double SpaceAboveHeaderItems
        {
            get { return (double)GetValue(SpaceAboveHeaderItemsProperty); }
            set { SetValue(SpaceAboveHeaderItemsProperty, value); }
        }
        public static readonly DependencyProperty SpaceAboveHeaderItemsProperty =
            DependencyProperty.RegisterAttached("SpaceAboveHeaderItems",
                                                typeof(double),
                                                typeof(MoRichPanel),
                                                new FrameworkPropertyMetadata((double)0,
                                                                              FrameworkPropertyMetadataOptions.AffectsMeasure |
                                                                              FrameworkPropertyMetadataOptions.AffectsArrange));




        #endregion

        #region class private members

        // will be computed in MeasureOverride
        protected Size totalSize = new Size(0, 0);

        // to determine in which areas are the items
        private class ItemTopAndBottom
        {
            /// <summary>
            /// Bottom minus top, the height each child is measured and arranged with.
            /// </summary>
            public double getHeight()
            {
                return bottom - top;
            }
            /// <summary>
            /// Offsets in unscrolled panel coordinates, measured from the top of the content;
            /// scrolling never changes them.
            /// </summary>
            public double top = 0;
            public double bottom = 0;
        }

        /// <summary>
        /// Keyed by item index 0..Count-1 with no gaps, which GetVisibleRange relies on when it
        /// indexes the map with a plain loop counter. An empty map is the signal for
        /// MeasureOverride to rebuild it.
        /// </summary>
        private Dictionary<int, ItemTopAndBottom> mapItemsPositions = new Dictionary<int, ItemTopAndBottom>();

        #endregion

        #region overrides

        /// <summary>
        /// Each pass refreshes the scroll data and finds the visible index range from the cached
        /// positions and the current offset. It then realizes and measures the containers for that
        /// range in generator order, and finally drops the containers outside it.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            // Runs only while the map is empty, as on a first pass or whenever the owner has no
            // items; in that case it reruns cheaply on every pass.
            if (mapItemsPositions.Count == 0)
            {
                // availableSize has no height or the items have been changed - so recompute positions
                computeTotalSize();
            }

            // Must come before GetVisibleRange, which reads _viewport.Height to decide where the
            // visible range ends.
            UpdateScrollInfo(availableSize);

            int minDesiredGenerated, maxDesiredGenerated;
            // On an empty map this yields 0 and -1, so the loop below realizes nothing and
            // CleanUpItems removes every child.
            GetVisibleRange(out minDesiredGenerated, out maxDesiredGenerated);

            // Get the generator position of the first visible data item
            UIElementCollection children = base.InternalChildren;
            IItemContainerGenerator generator = base.ItemContainerGenerator;

            GeneratorPosition startPos = generator.GeneratorPositionFromIndex(minDesiredGenerated);

            // Offset 0 means the first visible item already has a container at child Index. A
            // nonzero offset means it lies after that realized child, so a new container belongs
            // at Index + 1. This keeps the children in the same order as their items.
            int childIndex = (startPos.Offset == 0) ? startPos.Index : startPos.Index + 1;
            // The true argument lets generation start on an already realized item, which
            // GenerateNext then returns unchanged with newlyRealized false.
            using (generator.StartAt(startPos, GeneratorDirection.Forward, true))
            {
                for (int itemIndex = minDesiredGenerated; itemIndex <= maxDesiredGenerated; ++itemIndex, ++childIndex)
                {
                    bool newlyRealized;

                    // Get or create the child
                    UIElement child = generator.GenerateNext(out newlyRealized) as UIElement;
                    // Only new containers are inserted into the children and prepared. Every
                    // child, new or reused, is then measured with the width from getChildSize for
                    // availableSize and its cached height.
                    if (newlyRealized)
                    {
                        // Figure out if we need to insert the child at the end or somewhere in the middle
                        if (childIndex >= children.Count)
                        {
                            base.AddInternalChild(child);
                        }
                        else
                        {
                            base.InsertInternalChild(childIndex, child);
                        }
                        generator.PrepareItemContainer(child);
                    }

                    // Measurements
                    child.Measure(getChildSize(itemIndex, availableSize));
                }
            }

            // Runs after generation so that only containers for the current range survive.
            CleanUpItems(minDesiredGenerated, maxDesiredGenerated);

            // restrict to actual height if less than available height of the ListBox
            if (availableSize.Height > totalSize.Height)
                availableSize.Height = totalSize.Height;

            // This is necessary to avoid infinite on a ListBox
            if (availableSize.Width == Double.PositiveInfinity)
                availableSize.Width = 0;

            // The reported height shrinks to the content height when the content is shorter, and
            // an infinite width becomes 0 because a measure result must be finite. Example:
            // available 300 by 500 with content 90 high reports 300 by 90.
            return availableSize;
        }

        /// <summary>
        /// Applies the same kind-dependent position and size rules as measure, with finalSize as
        /// the panel size.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            IItemContainerGenerator generator = base.ItemContainerGenerator;

            UpdateScrollInfo(finalSize);

            for (int i = 0; i < base.Children.Count; i++)
            {
                UIElement child = base.Children[i];

                // map the child position to the item index
                int itemIndex = generator.IndexFromGeneratorPosition(new GeneratorPosition(i, 0));

                // The child's item index comes from IndexFromGeneratorPosition with a zero offset,
                // which is valid because measure inserted the children in generator order.
                ArrangeChild(itemIndex, child, finalSize);
            }

            return finalSize;
        }

        /// <summary>
        /// When items are removed, remove the corresponding UI if necessary
        /// </summary>
        private void CleanUpItems(int minDesiredGenerated, int maxDesiredGenerated)
        {
            UIElementCollection children = base.InternalChildren;
            IItemContainerGenerator generator = base.ItemContainerGenerator;

            // Walks backwards so that removing child i only shifts children already checked. The
            // generator entry and the child are removed together to keep both in step.
            for (int i = children.Count - 1; i >= 0; i--)
            {
                GeneratorPosition childGeneratorPos = new GeneratorPosition(i, 0);
                int itemIndex = generator.IndexFromGeneratorPosition(childGeneratorPos);
                if (itemIndex < minDesiredGenerated || itemIndex > maxDesiredGenerated)
                {
                    generator.Remove(childGeneratorPos, 1);
                    RemoveInternalChildRange(i, 1);
                }
            }
        }

        /// <summary>
        /// Determine the height of an item
        /// </summary>
        /// <param name="itemVM"></param>
        /// <returns></returns>
        private double getItemHeight(MOP.IRichPanelItem itemVM)
        {
            // Image items take ImageHeight regardless of the line setting; headers and normal
            // items take the two-line or one-line height.
            if (itemVM.isImageItem())
            {
                return ImageHeight;
            }

            return itemVM.displayOnTwoLines() ? TwoLinesItemHeight : OneLineItemHeight;
        }

        /// <summary>
        /// Rebuilds the position cache and the content height. A header starts below the lowest
        /// bottom so far plus SpaceAboveHeaderItems, and an image item does not move the running
        /// top, so the items after it start level with it. Example with one-line height 20, image
        /// height 40 and gap 10, for header, image, normal, header: 0 to 20, 20 to 60, 20 to 40, 70
        /// to 90, total height 90.
        /// </summary>
        protected void computeTotalSize()
        {
            mapItemsPositions.Clear(); // recompute positions

            // The panel must be an items host with an owner, and every item must implement
            // MOP.IRichPanelItem, since the as-cast below yields null otherwise and the next call
            // throws.
            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);

            double curTop = 0.0;
            double maxBottom = 0.0;

            for (int i = 0; i < itemsControl.Items.Count; ++i)
            {
                MOP.IRichPanelItem richItem = itemsControl.Items[i] as MOP.IRichPanelItem;

                if (richItem.isHeaderItem())
                {
                    // Starting at maxBottom rather than curTop puts the header below an image that
                    // ends lower than the last normal item.
                    curTop = maxBottom;

                    // gap
                    if (i > 0 && SpaceAboveHeaderItems > 0)
                    {
                        curTop += SpaceAboveHeaderItems;
                    }
                }

                double curBottom = curTop + getItemHeight(richItem);

                mapItemsPositions[i] = new ItemTopAndBottom() { top = curTop, bottom = curBottom };

                if (curBottom > maxBottom)
                {
                    maxBottom = curBottom;
                }

                // Only non-image items advance curTop, which is why maxBottom, not curTop, gives
                // the total height.
                if (!richItem.isImageItem()) // image items are off to the right side and do not reduce height
                    curTop = curBottom;
            }

            totalSize.Height = maxBottom;
        }

        /// <summary>
        /// Remove, Replace and Move drop args.ItemUICount containers starting at child index
        /// args.Position.Index. Every action then rebuilds the position cache, so measure finds a
        /// filled map and skips its own rebuild.
        /// </summary>
        protected override void OnItemsChanged(object sender, ItemsChangedEventArgs args)
        {
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    RemoveInternalChildRange(args.Position.Index, args.ItemUICount);
                    break;
            }

            computeTotalSize();
        }

        #endregion

        #region new members

        /// <summary>
        /// Calcula el tamaño del extent con el nuevo viewport y el número de ítems actual
        /// </summary>
        /// <param name="availableSize">Viewport</param>
        /// <param name="itemCount">Número de elementos del Data template agregados en el panel respectivamente</param>
        private Size CalculateExtent(Size availableSize, int itemCount)
        {
            // Extent width follows the viewport width, so there is no horizontal scroll range; the
            // height is the content height from computeTotalSize.
            return new Size(availableSize.Width, totalSize.Height);
        }

        /// <summary>
        /// The first visible item is the lowest index whose bottom lies below the offset line. The
        /// last is the one before the first later item whose top is at or past the viewport bottom.
        /// Example with the positions above, offset 30 and viewport 50: the image (bottom 60) is
        /// first, and no top reaches 80, so the last index is 3.
        /// </summary>
        private void GetVisibleRange(out int firstVisibleItemIndex, out int lastVisibleItemIndex)
        {
            firstVisibleItemIndex = -1;
            lastVisibleItemIndex = -1;

            // find first visible item
            for (int i = 0; i < mapItemsPositions.Count; ++i)
            {
                if (mapItemsPositions[i].bottom > _offset.Y)
                {
                    firstVisibleItemIndex = i;
                    break;
                }
            }

            // Reached when no bottom exceeds the offset, which happens on an empty map or an
            // offset past all content; the range becomes 0 to -1, which is empty.
            if (firstVisibleItemIndex < 0) // scrolled to top
            {
                firstVisibleItemIndex = 0;
            }
            else
            {
                lastVisibleItemIndex = mapItemsPositions.Count - 1;

                // find last visible item
                for (int i = firstVisibleItemIndex; i < mapItemsPositions.Count; ++i)
                {
                    if (mapItemsPositions[i].top >= _offset.Y + _viewport.Height)
                    {
                        lastVisibleItemIndex = i - 1;
                        break;
                    }
                }

                ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
                int nrItemsInItemsControl = itemsControl.HasItems ? itemsControl.Items.Count : 0;
                // Clamps the end of the range to the owner's current item count so it never names
                // an index the owner lacks.
                if (lastVisibleItemIndex >= nrItemsInItemsControl) lastVisibleItemIndex = nrItemsInItemsControl - 1;
            }
        }


        private double getNormalItemHorizontalOffset()
        {
            if (UseImageWidthForNormalItemsHorizontalOffset)
                return ImageWidth;

            return 0.0;
        }
        /// <summary>
        /// Returns the unscrolled top-left corner. y is the cached top; x is
        /// getNormalItemHorizontalOffset for normal items and 0 for headers, images and any other
        /// kind.
        /// </summary>
        private Point getChildPos(int itemIndex, Size panelSize)
        {
            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
            MOP.IRichPanelItem richItem = itemsControl.Items[itemIndex] as MOP.IRichPanelItem;

            double x, y;
            y = mapItemsPositions[itemIndex].top;

            if (richItem.isNormalItem())
            {
                x = getNormalItemHorizontalOffset();
            }
            else if (richItem.isHeaderItem())
            {
                x = 0.0;
            }
            else if (richItem.isImageItem())
            {
                x = 0.0;
            }
            else // same as "richItem.isInvalidItem()" )
            {
                x = 0.0;
            }

            return new Point(x, y);
        }
        /// <summary>
        /// Height always comes from the cache, and width depends on kind. Example with panel width
        /// 300, ImageWidth 40 and the indent flag on: a normal item gets 260 (never below 0), an
        /// image 40, and a header or other item 300.
        /// </summary>
        private Size getChildSize(int itemIndex, Size panelSize)
        {
            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
            MOP.IRichPanelItem richItem = itemsControl.Items[itemIndex] as MOP.IRichPanelItem;

            double w, h;
            h = mapItemsPositions[itemIndex].getHeight();

            if (richItem.isNormalItem())
            {
                w = Math.Max(0.0, panelSize.Width - getNormalItemHorizontalOffset());
            }
            else if (richItem.isHeaderItem())
            {
                w = panelSize.Width;
            }
            else if (richItem.isImageItem())
            {
                w = ImageWidth;
            }
            else
            {
                w = panelSize.Width;
            }

            return new Size(w, h);
        }
        private void ArrangeChild(int itemIndex, UIElement child, Size finalSize)
        {
            Point childPos = getChildPos(itemIndex, finalSize);

            Size childSize = getChildSize(itemIndex, finalSize);

            child.Arrange(new Rect(childPos, childSize));
        }

        #endregion

        #region ItemsControl hookups

        /// <summary>
        /// Both visible-index queries recompute the range from the cache and the current offset.
        /// </summary>
        public override int GetFirstVisibleIndex()
        {
            int firstIndex, lastIndex;
            GetVisibleRange(out firstIndex, out lastIndex);
            return firstIndex;
        }

        /// <summary>
        /// Scrolls so that the item's top sits at the viewport top, subject to SetVerticalOffset
        /// clamping.
        /// </summary>
        public override void SetFirstVisibleIndex(int index)
        {
            BringIndexIntoView(index);
        }

        public override int GetLastVisibleIndex()
        {
            int firstIndex, lastIndex;
            GetVisibleRange(out firstIndex, out lastIndex);
            return lastIndex;
        }

        protected override void BringIndexIntoView(int index)
        {
            double offset = this.GetOffsetForFirstVisibleIndex(index);
            SetVerticalOffset(offset);
        }

        /// <summary>
        /// Out-of-range indexes map to offset 0; otherwise the result is the item's cached top.
        /// _extent serves only as the panel size, which affects just the discarded x.
        /// </summary>
        private double GetOffsetForFirstVisibleIndex(int index)
        {
            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
            if (index < 0 || index >= itemsControl.Items.Count) return 0.0;

            return this.getChildPos(index, _extent).Y;
        }

        /// <summary>
        /// Moves keyboard focus one normal item forward or backward from the focused container,
        /// skipping every non-normal item. It scrolls just enough to show the target and focuses
        /// the element at the same depth inside the new container. Nothing happens with no items, a
        /// zero step, no normal item in that direction, or no container for the target.
        /// </summary>
        private void NavigateNext(int offsetIdx)
        {
            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);

            if (!itemsControl.HasItems) return;

            if (offsetIdx == 0)
            {
                return;
            }

            // Any magnitude collapses to a single step in its direction.
            if (offsetIdx < 0) offsetIdx = -1;
            else offsetIdx = 1;


            // The concrete generator is needed for ContainerFromIndex below.
            ItemContainerGenerator generator = base.ItemContainerGenerator.GetItemContainerGeneratorForPanel(this);
            UIElementCollection children = base.InternalChildren;
            int nrItems = itemsControl.Items.Count;

            int focusedContainerIndex = -1, focusLevel = 0;
            // focusLevel comes back from the helper and is used below as the number of first-child
            // steps from the target container down to the element that receives focus.
            focusedContainerIndex = GUIUtils.FindIndexFromContainer(generator,
                                                                    Keyboard.FocusedElement as UIElement,
                                                                    ref focusLevel);

            int targetItemIndex = focusedContainerIndex + offsetIdx;

            // check the next suitable item which is not the header item
            while (targetItemIndex >= 0 && targetItemIndex < nrItems)
            {
                MOP.IRichPanelItem richItem = itemsControl.Items[targetItemIndex] as MOP.IRichPanelItem;

                if (richItem.isNormalItem())
                {
                    break;
                }

                targetItemIndex += offsetIdx;
            }

            if (targetItemIndex < 0 || targetItemIndex >= nrItems) return; // no next normal item found



            double targetTop = GetOffsetForFirstVisibleIndex(targetItemIndex);
            // totalSize serves only as the panel size here; just the cached height is used.
            double targetBottom = targetTop + getChildSize(targetItemIndex, totalSize).Height;

            // Scrolls only if the target is outside the viewport. If it is above, its top is
            // aligned with the viewport top; if below, its bottom is aligned with the viewport
            // bottom. Example: viewport 50 at offset 0 and a target from 60 to 80 gives offset 30.
            if (targetTop < this.VerticalOffset)
            {
                SetVerticalOffset(targetTop);
                // A synchronous layout pass realizes the target's container now, which
                // ContainerFromIndex needs; otherwise the container may not exist yet and focus
                // would not move.
                base.UpdateLayout();
            }
            else if (targetBottom > this.VerticalOffset + _viewport.Height)
            {
                SetVerticalOffset(targetBottom - _viewport.Height);
                base.UpdateLayout();
            }


            DependencyObject parent = generator.ContainerFromIndex(targetItemIndex);
            if (parent == null) return;
            // Descends through the first visual child focusLevel times to reach the element
            // matching the one that had focus.
            while (focusLevel != 0)
            {
                parent = VisualTreeHelper.GetChild(parent, 0);
                --focusLevel;
            }
            (parent as UIElement).Focus();
        }

        /// <summary>
        /// Right and Down move focus to the next normal item, and Left and Up to the previous one.
        /// Page Down and Page Up (Key.Next, Key.Prior) scroll by one viewport height, and other
        /// keys go to the base class.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Right:
                case Key.Down:
                    NavigateNext(1);
                    break;

                case Key.Left:
                case Key.Up:
                    NavigateNext(-1);
                    break;

                case Key.Next:
                    PageDown();
                    break;

                case Key.Prior:
                    PageUp();
                    break;

                default:
                    base.OnKeyDown(e);
                    break;
            }
        }

        #endregion

        #region IScrollInfo Members

        /// <summary>
        /// Called from both measure and arrange; the ScrollViewer is told to re-read scroll data
        /// only when the extent or the viewport actually changed.
        /// </summary>
        private void UpdateScrollInfo(Size availableSize)
        {
            // See how many items there are
            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
            int itemCount = itemsControl.HasItems ? itemsControl.Items.Count : 0;

            Size extent = CalculateExtent(availableSize, itemCount);

            if (extent != _extent)
            {
                _extent = extent;

                if (_owner != null)
                    _owner.InvalidateScrollInfo();
            }

            if (availableSize != _viewport)
            {
                _viewport = availableSize;

                if (_owner != null)
                    _owner.InvalidateScrollInfo();
            }
        }

        #region implementation of IScrollInfo interface

        /// <summary>
        /// Set by the hosting ScrollViewer; while it is null, changes are not reported.
        /// </summary>
        private ScrollViewer _owner;
        public ScrollViewer ScrollOwner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        private bool _canHScroll = false;
        public bool CanHorizontallyScroll
        {
            get { return _canHScroll; }
            set { _canHScroll = value; }
        }

        private bool _canVScroll = false;
        public bool CanVerticallyScroll
        {
            get { return _canVScroll; }
            set { _canVScroll = value; }
        }

        // extent (the size representing all the content of the IScrollInfo)
        private Size _extent = new Size(0, 0);
        public double ExtentHeight
        {
            get { return _extent.Height; }
        }
        public double ExtentWidth
        {
            get { return _extent.Width; }
        }

        // viewport (the size of the view port, e.g. the physical size of the ScrollViewer)
        private Size _viewport = new Size(0, 0);
        public double ViewportHeight
        {
            get { return _viewport.Height; }
        }
        public double ViewportWidth
        {
            get { return _viewport.Width; }
        }

        /// <summary>
        /// Only Y is ever written. GetVisibleRange reads it to choose the realized range.
        /// </summary>
        private Point _offset;
        public override double VerticalOffset
        {
            get { return _offset.Y; }
        }
        public double HorizontalOffset
        {
            get { return _offset.X; }
        }

        #region scrolling

        public void LineUp()
        {
            SetVerticalOffset(this.VerticalOffset - this.LineSize);
        }
        public void LineDown()
        {
            SetVerticalOffset(this.VerticalOffset + this.LineSize);
        }

        public void PageUp()
        {
            SetVerticalOffset(this.VerticalOffset - this.ViewportHeight);
        }
        public void PageDown()
        {
            SetVerticalOffset(this.VerticalOffset + this.ViewportHeight);
        }

        public void MouseWheelUp()
        {
            SetVerticalOffset(this.VerticalOffset - this.WheelSize);
        }
        public void MouseWheelDown()
        {
            SetVerticalOffset(this.VerticalOffset + this.WheelSize);
        }

        public void LineLeft()
        {
        }
        public void LineRight()
        {
        }

        public Rect MakeVisible(Visual visual, Rect rectangle)
        {
            return new Rect();
        }

        public void MouseWheelLeft()
        {
        }
        public void MouseWheelRight()
        {
        }

        public void PageLeft()
        {
        }
        public void PageRight()
        {
        }

        public void SetHorizontalOffset(double offset)
        {
            // Do nothing
        }
        /// <summary>
        /// Clamps the offset to 0..extent - viewport, and to 0 whenever the content fits. It then
        /// stores the value, notifies the owner, moves the content and requests a new measure.
        /// Example: extent 90 and viewport 50, a request of 60 gives 40 and a request of -5 gives
        /// 0.
        /// </summary>
        public override void SetVerticalOffset(double offset)
        {
            if (offset < 0 || _viewport.Height >= _extent.Height)
            {
                offset = 0;
            }
            else
            {
                if (offset + _viewport.Height >= _extent.Height)
                {
                    offset = _extent.Height - _viewport.Height;
                }
            }

            _offset.Y = offset;

            if (_owner != null)
                _owner.InvalidateScrollInfo();

            // The panel is shifted up by the offset instead of rearranging its children, so the
            // cached tops stay valid. The following measure pass then realizes the items now in
            // view.
            _trans.Y = -offset;
            InvalidateMeasure();
        }

        #endregion

        // for smooth scrolling
        private TranslateTransform _trans = new TranslateTransform();

        /// <summary>
        /// Like in editors
        /// </summary>
        protected double LineSize
        {
            get { return this.OneLineItemHeight; }
        }
        /// <summary>
        /// Three lines per MouseWheelUp or MouseWheelDown call, for example 60 with a one-line
        /// height of 20.
        /// </summary>
        protected double WheelSize
        {
            get { return this.OneLineItemHeight * 3; }
        }

        #endregion

        #endregion
    }
}
