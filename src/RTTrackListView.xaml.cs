/*
 * Defines the pieces of a track list: a second-line user control that restyles its text blocks, a
 * sample list item, and two virtualizing stack panels. RTVirtualStackPanel lays rows out at one
 * fixed ChildHeight and derives the visible range, scroll steps and keyboard focus moves from that
 * height. VirtualStackPanelWithDifferentLinesHeight caches one rectangle per item in itemsRect,
 * sized by a per-item line count that a subclass supplies. Extent, visible range, arrangement,
 * scrolling and navigation all read that cache, so computeSizeOfItems must run whenever the items
 * or the height properties change.
 */
using TormeraComponents.AutoRipContext;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace CytaRo
{
    public partial class RTListServerItem_SecondLine_UserControl : UserControl
    {
        public RTListServerItem_SecondLine_UserControl()
        {
            // The HpcHelperNET instance is created just before InitializeComponent and disposed as
            // soon as it returns, even if it throws.
            using (HpcHelperNET hpc = new HpcHelperNET("RTListServerItem_SecondLine_UserControl.InitializeComponent"))
            {
                InitializeComponent();
            }
        }

        /// <summary>
        /// Defaults to false and has no change callback, so setting it triggers no code in this
        /// class.
        /// </summary>
        public static readonly DependencyProperty IsUsedOnTilesProperty =
            DependencyProperty.Register(nameof(IsUsedOnTiles), typeof(bool), typeof(RTListServerItem_SecondLine_UserControl), new PropertyMetadata(false));

        public bool IsUsedOnTiles
        {
            get { return (bool)GetValue(IsUsedOnTilesProperty); }
            set { SetValue(IsUsedOnTilesProperty, value); }
        }

        public static readonly DependencyProperty selectSecondLineTextStyleProperty =
            DependencyProperty.Register(nameof(selectSecondLineTextStyle), typeof(Style), typeof(RTListServerItem_SecondLine_UserControl), new FrameworkPropertyMetadata(null, OnSelectSecondLineTextStylePropertyChanged));

        public Style selectSecondLineTextStyle
        {
            get { return (Style)GetValue(selectSecondLineTextStyleProperty); }
            set { SetValue(selectSecondLineTextStyleProperty, value); }
        }

        /// <summary>
        /// Copies the new style onto all four text blocks of the second line. Only a Style value is
        /// applied, so setting the property to null leaves the blocks with the style they already
        /// had.
        /// </summary>
        private static void OnSelectSecondLineTextStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RTListServerItem_SecondLine_UserControl ctrl = d as RTListServerItem_SecondLine_UserControl;
            if (e.NewValue is Style style)
            {
                ctrl.TrackTimeText.Style = style;
                ctrl.TrackArtistText.Style = style;
                ctrl.TrackTitleText.Style = style;
                ctrl.GenreInfoText.Style = style;
            }
        }
    }

    /// <summary>
    /// Fills an RTListServerItem with fixed sample text, a Downloaded server status and the
    /// listening flag set.
    /// </summary>
    public class RTListServerItemDummyData : RTListServerItem
    {
        public RTListServerItemDummyData()
            : base()
        {
            ArtistName = "Artist name";
            TitleName = "Track title";

            ServerStatus = AutoRip.eServerStatus.Downloaded;
            IsListening = true;
        }
    }

    /// <summary>
    /// Virtualizing panel in which every row is ChildHeight tall, so a row's position, the extent
    /// and the visible range are all plain multiples of that one value.
    /// </summary>
    public class RTVirtualStackPanel : VirtualizingBasePanelWithScrollInfo
    {
        /// <summary>
        /// Default row height is 37. Because the metadata flags AffectsMeasure and AffectsArrange,
        /// changing it re-runs layout.
        /// </summary>
        public static readonly DependencyProperty ChildHeightProperty =
            DependencyProperty.RegisterAttached(nameof(ChildHeight), typeof(double), typeof(RTVirtualStackPanel), new FrameworkPropertyMetadata(37.0,
                FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// The base version reports every item as visible and lets derived panels override it.
        /// </summary>
        protected virtual bool IsItemVisible(ItemsControl itemsControl, int item)
        {
            return true; // change this in inherited class
        }

        /// <summary>
        /// One scroll line and one wheel step both move exactly one row.
        /// </summary>
        protected override double getVerticalScrollLineSize()
        {
            return ChildHeight;
        }
        protected override double getWheelScrollSize()
        {
            return ChildHeight * 1.0d;
        }

        public double ChildHeight
        {
            get { return (double)GetValue(ChildHeightProperty); }
            set { SetValue(ChildHeightProperty, value); }
        }

        /// <summary>
        /// Position and size come from the overridable GetChildPos and GetChildSize, so a derived
        /// panel can change the layout without overriding this method.
        /// </summary>
        protected override void ArrangeChild(UIElement child, int itemIndex, Size finalSize)
        {
            Point pos = GetChildPos(itemIndex);
            Size size = GetChildSize(itemIndex, finalSize);

            child.Arrange(new Rect(pos, size));
        }

        /// <summary>
        /// Rows share a single fixed height, so there is nothing to precompute.
        /// </summary>
        protected override void computeSizeOfItems()
        {
            return; // Height is fixed known
        }

        /// <summary>
        /// The extent is ChildHeight times the item count. Ceiling of a whole number leaves it
        /// unchanged, so 10 items at 37 give a height of 370.
        /// </summary>
        protected override Size CalculateExtent(Size availableSize, int itemCount)
        {
            return new Size(availableSize.Width, ChildHeight * Math.Ceiling((double)itemCount));
        }

        /// <summary>
        /// Widens the visible range by twice the number of whole rows that fit in the viewport, on
        /// both sides. With a viewport of 111, rows of 37 and visible rows 5..8, it adds 6 on each
        /// side: the start of -1 is clamped to 0 and the end of 14 is capped at count-1. With no
        /// items the end becomes -1.
        /// </summary>
        protected override void GetExtendedVisibleRange(out int firstVisibleItemIndex, out int lastVisibleItemIndex)
        {
            GetVisibleRange(out firstVisibleItemIndex, out lastVisibleItemIndex);

            int visibleItems = (int)(_viewport.Height / ChildHeight);

            lastVisibleItemIndex += (2 * visibleItems);
            firstVisibleItemIndex -= (2 * visibleItems);

            if (firstVisibleItemIndex < 0)
                firstVisibleItemIndex = 0;

            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
            int itemsCount = itemsControl.HasItems ? itemsControl.Items.Count : 0;

            if (lastVisibleItemIndex >= itemsCount)
                lastVisibleItemIndex = itemsCount - 1;
        }

        /// <summary>
        /// Takes the first row that the top edge falls in and the last row that the bottom edge
        /// reaches. For offset 50, viewport 100 and rows of 37: floor(1.35)=1 and ceil(4.05)-1=4,
        /// so rows 1..4 are visible.
        /// </summary>
        protected override void GetVisibleRange(out int firstVisibleItemIndex, out int lastVisibleItemIndex)
        {
            firstVisibleItemIndex = (int)Math.Floor(_offset.Y / ChildHeight);
            lastVisibleItemIndex = (int)Math.Ceiling((_offset.Y + _viewport.Height) / ChildHeight) - 1;

            if (firstVisibleItemIndex < 0)
                firstVisibleItemIndex = 0;

            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
            int itemsCount = itemsControl.HasItems ? itemsControl.Items.Count : 0;

            if (lastVisibleItemIndex >= itemsCount)
                lastVisibleItemIndex = itemsCount - 1;
        }

        protected override Point GetChildPos(int itemIndex)
        {
            return new Point(0, itemIndex * ChildHeight);
        }
        protected override Size GetChildSize(int itemIndex, Size panelSize)
        {
            return new Size(panelSize.Width, ChildHeight);
        }

        #region Navigate Next

        /// <summary>
        /// Maps the current index and a step of -1 or +1 to a target index. The base version just
        /// adds them, and derived panels may override it to skip rows.
        /// </summary>
        protected virtual int getNextIndex(int itemIndex, int offsetIdx)
        {
            int nextIdx = itemIndex + offsetIdx;
            return nextIdx;
        }
        /// <summary>
        /// Moves keyboard focus one row up or down from the row that holds focus, scrolling that
        /// row fully into view first.
        /// </summary>
        private void NavigateNext(int offsetIdx)
        {
            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
            if (!itemsControl.HasItems)
                return;

            // Any step is reduced to its sign, so this always moves a single row, and a zero step
            // does nothing.
            if (offsetIdx == 0) return;
            if (offsetIdx < 0)
                offsetIdx = -1;
            else
                offsetIdx = +1;

            ItemContainerGenerator generator = ItemContainerGenerator.GetItemContainerGeneratorForPanel(this);
            var children = InternalChildren;
            int itemsCount = itemsControl.Items.Count;

            UIElement focusableElement = Keyboard.FocusedElement as UIElement;
            int currentIdx = GUIUtils.FindIndexFromContainer(generator, focusableElement as DependencyObject, out _);
            int nextIdx = getNextIndex(currentIdx, offsetIdx); // based on offsetIdx [-1,+1] the current item index is changed
            // When the target lies outside the list, focus stays where it is and nothing scrolls.
            if (nextIdx < 0 || nextIdx >= itemsCount)
                return;

            // If the target row starts above the viewport, scroll so its top aligns with the top
            // edge. If it ends below the viewport, scroll so its bottom aligns with the bottom
            // edge. UpdateLayout runs layout right away, so ContainerFromIndex below can find a
            // container for a row that was just scrolled in.
            double lOffMin = GetOffsetForFirstVisibleIndex(nextIdx);
            double lOffMax = lOffMin + GetChildSize(nextIdx, _extent).Height;
            if (lOffMin < this.VerticalOffset)
            {
                this.SetVerticalOffset(lOffMin);
                UpdateLayout();
            }
            else if (lOffMax > this.VerticalOffset + _viewport.Height)
            {
                this.SetVerticalOffset(lOffMax - _viewport.Height);
                UpdateLayout();
            }

            // The container can still be null when it was not generated, and in that case focus
            // does not move.
            DependencyObject newDOItem = generator.ContainerFromIndex(nextIdx);
            if (newDOItem != null)
                (newDOItem as UIElement).Focus();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Arrow keys move focus by one row. Page Down (Key.Next) and Page Up (Key.Prior) use
            // the inherited PageDown and PageUp. Every other key goes to the base handler.
            switch (e.Key)
            {
                case Key.Right:
                case Key.Down:
                    NavigateNext(+1);
                    e.Handled = true;
                    break;
                case Key.Left:
                case Key.Up:
                    NavigateNext(-1);
                    e.Handled = true;
                    break;
                case Key.Next:
                    PageDown();
                    e.Handled = true;
                    break;
                case Key.Prior:
                    PageUp();
                    e.Handled = true;
                    break;
                default:
                    base.OnKeyDown(e);
                    break;
            }
        }

        #endregion // Navigate Next
    }

    /// <summary>
    /// Panel whose items can each be one, two or three lines tall. A subclass classifies each item,
    /// and the resulting heights are stacked into itemsRect.
    /// </summary>
    public abstract class VirtualStackPanelWithDifferentLinesHeight : RTVirtualStackPanel
    {
        /// <summary>
        /// Each of the three height properties recomputes itemsRect when it changes and then,
        /// through its metadata flags, triggers a new measure and arrange. The defaults are 48, 37
        /// and 15.
        /// </summary>
        public static readonly DependencyProperty ThreeLinesItemHeightProperty =
            DependencyProperty.RegisterAttached(nameof(ThreeLinesItemHeight), typeof(double), typeof(VirtualStackPanelWithDifferentLinesHeight),
            new FrameworkPropertyMetadata(48.0, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                new PropertyChangedCallback(OnItemHeightValueChanged)));

        public static readonly DependencyProperty TwoLinesItemHeightProperty =
            DependencyProperty.RegisterAttached(nameof(TwoLinesItemHeight), typeof(double), typeof(VirtualStackPanelWithDifferentLinesHeight),
            new FrameworkPropertyMetadata(37.0, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                new PropertyChangedCallback(OnItemHeightValueChanged)));

        public static readonly DependencyProperty OneLineItemHeightProperty =
            DependencyProperty.RegisterAttached(nameof(OneLineItemHeight), typeof(double), typeof(VirtualStackPanelWithDifferentLinesHeight),
            new FrameworkPropertyMetadata(15.0, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange,
                new PropertyChangedCallback(OnItemHeightValueChanged)));

        /// <summary>
        /// The values are ordered by height, and NavigateNext depends on that order when it
        /// compares with "&gt; One".
        /// </summary>
        protected enum LineHeightType
        {
            One = 0,
            Two = 1,
            Three = 2
        }

        /// <summary>
        /// Called once per item during computeSizeOfItems and again while NavigateNext skips over
        /// items.
        /// </summary>
        protected abstract LineHeightType getItemLineHeight(object o);

        /// <summary>
        /// Holds one rectangle per item, in item order and stacked from top 0. It starts empty.
        /// Indexing it during arrange, child sizing and navigation assumes computeSizeOfItems has
        /// run for the current item count.
        /// </summary>
        private Rect[] itemsRect = new Rect[0];

        public VirtualStackPanelWithDifferentLinesHeight() : base()
        {
        }

        public double ThreeLinesItemHeight
        {
            get { return (double)GetValue(ThreeLinesItemHeightProperty); }
            set { SetValue(ThreeLinesItemHeightProperty, value); }
        }

        public double TwoLinesItemHeight
        {
            get { return (double)GetValue(TwoLinesItemHeightProperty); }
            set { SetValue(TwoLinesItemHeightProperty, value); }
        }

        public double OneLineItemHeight
        {
            get { return (double)GetValue(OneLineItemHeightProperty); }
            set { SetValue(OneLineItemHeightProperty, value); }
        }

        private static void OnItemHeightValueChanged(DependencyObject dependencyObj, DependencyPropertyChangedEventArgs dependencyPropChangeArgs)
        {
            VirtualStackPanelWithDifferentLinesHeight panel = dependencyObj as VirtualStackPanelWithDifferentLinesHeight;
            if (panel != null)
            {
                panel.computeSizeOfItems();
            }
        }

        /// <summary>
        /// Sums the cached heights, then pads the total so the largest scroll offset lands on an
        /// item boundary. With ten 37-high items and a viewport of 100, the total is 370 and the
        /// raw maximum offset is 270. Item 7 spans 259..296, so the code adds 26, giving 396 and a
        /// maximum offset of 296. When the content is shorter than the viewport, no item matches
        /// and nothing is added.
        /// </summary>
        protected override Size CalculateExtent(Size availableSize, int itemCount)
        {
            Size extent = new Size(availableSize.Width, 0);

            Array.ForEach(itemsRect, (item) => extent.Height += item.Height);
            double offset = extent.Height - base.ViewportHeight;

            int index = Array.FindLastIndex(itemsRect, (item) => { return item.Top < offset; });
            if (index != -1)
            {
                extent.Height += itemsRect[index].Bottom - offset;
            }
            return extent;
        }

        /// <summary>
        /// Rebuilds itemsRect from the owner's current items. When there is no owner the count is 0
        /// and the array is emptied.
        /// </summary>
        protected override void computeSizeOfItems()
        {
            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);

            int count = 0;
            if (itemsControl != null && itemsControl.Items != null)
            {
                count = itemsControl.Items.Count;
            }

            double itemHeightThreeLine = ThreeLinesItemHeight;
            double itemHeightTwoLine = TwoLinesItemHeight;
            double itemHeightOneLine = OneLineItemHeight;

            // Array.Resize keeps old entries, but the loop overwrites every field of every entry,
            // so stale values never survive.
            Array.Resize(ref itemsRect, count);
            double top = 0;
            for (int index = 0; index < count; ++index)
            {
                itemsRect[index].X = 0;
                itemsRect[index].Y = top;
                itemsRect[index].Width = ViewportWidth;
                // A value outside the three known kinds falls through to the one-line height. With
                // the default heights, the kinds Two, One, Three give tops of 0, 37 and 52 and a
                // final bottom of 100.
                switch (getItemLineHeight(itemsControl.Items[index]))
                {
                    default:
                    case LineHeightType.One:
                        itemsRect[index].Height = itemHeightOneLine;
                        break;
                    case LineHeightType.Two:
                        itemsRect[index].Height = itemHeightTwoLine;
                        break;
                    case LineHeightType.Three:
                        itemsRect[index].Height = itemHeightThreeLine;
                        break;
                }
                top = itemsRect[index].Bottom;
            }
        }

        /// <summary>
        /// Uses the cached left, top and height, but takes the width from the panel size passed in
        /// rather than from the cached ViewportWidth.
        /// </summary>
        protected override void ArrangeChild(UIElement child, int itemIndex, Size panelSize)
        {
            child.Arrange(new Rect(itemsRect[itemIndex].Left, itemsRect[itemIndex].Top, panelSize.Width, itemsRect[itemIndex].Height));
        }

        protected override Size GetChildSize(int itemIndex, Size panelSize)
        {
            return new Size(panelSize.Width, itemsRect[itemIndex].Height);
        }

        /// <summary>
        /// Estimates how many items fit from the inherited fixed ChildHeight, not from the cached
        /// heights, and then widens the range by three times that count on each side.
        /// </summary>
        protected override void GetExtendedVisibleRange(out int firstVisibleItemIndex, out int lastVisibleItemIndex)
        {
            GetVisibleRange(out firstVisibleItemIndex, out lastVisibleItemIndex);

            int visibleItems = (int)(_viewport.Height / ChildHeight);

            lastVisibleItemIndex += (3 * visibleItems);
            firstVisibleItemIndex -= (3 * visibleItems);

            if (firstVisibleItemIndex < 0)
                firstVisibleItemIndex = 0;

            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
            // With no items the end is set to -1, so the caller sees an empty range.
            if (!itemsControl.HasItems) { lastVisibleItemIndex = -1; return; }

            int itemsCount = itemsControl.HasItems ? itemsControl.Items.Count : 0;

            if (lastVisibleItemIndex >= itemsCount)
                lastVisibleItemIndex = itemsCount - 1;
        }

        /// <summary>
        /// The first visible item is the first one whose bottom lies below the offset. The last is
        /// the last one whose top lies above the viewport bottom. With tops 0, 37, 52, bottoms 37,
        /// 52, 100, offset 40 and viewport 30, the range is 1..2.
        /// </summary>
        protected override void GetVisibleRange(out int firstVisibleItemIndex, out int lastVisibleItemIndex)
        {
            firstVisibleItemIndex = Array.FindIndex(itemsRect, (item) => { return this.VerticalOffset < item.Bottom; });
            double offset = this.VerticalOffset + base.ViewportHeight;
            lastVisibleItemIndex = Array.FindLastIndex(itemsRect, (item) => { return item.Top < offset; });

            if (firstVisibleItemIndex < 0)
                firstVisibleItemIndex = 0;

            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
            if (!itemsControl.HasItems) return;

            int itemsCount = itemsControl.HasItems ? itemsControl.Items.Count : 0;

            if (lastVisibleItemIndex >= itemsCount)
                lastVisibleItemIndex = itemsCount - 1;
        }

        /// <summary>
        /// An index outside the cache gives the origin instead of throwing.
        /// </summary>
        protected override Point GetChildPos(int itemIndex)
        {
            if (0 <= itemIndex && itemIndex < itemsRect.Length)
            {
                return itemsRect[itemIndex].TopLeft;
            }

            return new Point(0, 0);
        }

        /// <summary>
        /// Scrolls to the top of the nearest item that starts above the current offset. Flooring
        /// the offset lets an offset such as 37.4 count as sitting on the boundary at 37. With tops
        /// 0, 37, 52 and offset 40 it goes to 37, and from 37 it goes to 0.
        /// </summary>
        public override void LineUp()
        {
            double offset = Math.Floor(this.VerticalOffset);
            int index = Array.FindLastIndex(itemsRect, (item) => { return offset > item.Top; });
            if (index != -1)
                this.SetVerticalOffset(itemsRect[index].Top);
        }

        /// <summary>
        /// Scrolls to the first item that starts below the floored offset. With tops 0, 37, 52,
        /// going down from 37 gives 52. When no item starts lower, nothing moves.
        /// </summary>
        public override void LineDown()
        {
            double offset = Math.Floor(this.VerticalOffset);
            int index = Array.FindIndex(itemsRect, (item) => { return offset < item.Top; });
            if (index != -1)
                this.SetVerticalOffset(itemsRect[index].Top);
        }

        /// <summary>
        /// Goes one item further than LineUp does, clamped at the first item. From offset 60 with
        /// tops 0, 37, 52, LineUp would pick 52 and this picks 37.
        /// </summary>
        public override void MouseWheelUp()
        {
            double offset = Math.Floor(this.VerticalOffset);
            int index = Array.FindLastIndex(itemsRect, (item) => { return offset > item.Top; });
            if (index != -1)
            {
                index--;
                if (index < 0)
                    index = 0;
                this.SetVerticalOffset(itemsRect[index].Top);
            }
        }

        /// <summary>
        /// Goes one item beyond LineDown's target, clamped to the last index, since
        /// GetUpperBound(0) equals Length-1.
        /// </summary>
        public override void MouseWheelDown()
        {
            double offset = Math.Floor(this.VerticalOffset);
            int index = Array.FindIndex(itemsRect, (item) => { return offset < item.Top; });
            if (index != -1)
            {
                index++;
                if (index > itemsRect.GetUpperBound(0))
                    index = itemsRect.GetUpperBound(0);
                this.SetVerticalOffset(itemsRect[index].Top);
            }
        }

        #region Navigate Next

        private enum Navigation
        {
            OneLineDown = 0,
            OneLineUp = 1,

            OnePageDown = 2,
            OnePageUp = 3,
        }

        /// <summary>
        /// Unlike the base panel, Page Down and Page Up here move focus through NavigateNext
        /// instead of only scrolling.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Right:
                case Key.Down:
                    NavigateNext(Navigation.OneLineDown);
                    e.Handled = true;
                    break;
                case Key.Left:
                case Key.Up:
                    NavigateNext(Navigation.OneLineUp);
                    e.Handled = true;
                    break;
                case Key.Next:
                    NavigateNext(Navigation.OnePageDown);
                    e.Handled = true;
                    break;
                case Key.Prior:
                    NavigateNext(Navigation.OnePageUp);
                    e.Handled = true;
                    break;
                default:
                    base.OnKeyDown(e);
                    break;
            }
        }

        /// <summary>
        /// Works out a target item from the focused item and the kind of move, skips one-line
        /// items, scrolls the target into view and then focuses it. treeLevel records how many
        /// first-child steps to go down inside the new container so focus lands at the same depth.
        /// </summary>
        private void NavigateNext(Navigation nav)
        {
            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);
            if (!itemsControl.HasItems) return;

            ItemContainerGenerator generator = ItemContainerGenerator.GetItemContainerGeneratorForPanel(this);
            var children = InternalChildren;
            int itemsCount = itemsControl.Items.Count;

            UIElement focusableElement = Keyboard.FocusedElement as UIElement;
            int itemIndex = GUIUtils.FindIndexFromContainer(generator, focusableElement as DependencyObject, out var treeLevel);

            int newItemIndex = -1;
            int offsetNav = 0;
            if (nav == Navigation.OneLineDown)
            {
                offsetNav = 1;
                newItemIndex = itemIndex + 1;
            }
            else if (nav == Navigation.OnePageDown)
            {
                offsetNav = 1;
                // Page Down first targets the last item that is fully visible, meaning its bottom
                // is at or above the viewport bottom, which is capped at the extent. If focus is
                // already there or beyond, it looks a page below the focused item. For example,
                // with 37-high items, viewport 100 and offset 0, it targets item 1 (bottom 74).
                // From item 1 it uses 74+100=174 and targets item 3 (bottom 148).
                double offset = Math.Floor(this.VerticalOffset + base.ViewportHeight);
                if (offset > base.ExtentHeight) offset = Math.Floor(base.ExtentHeight);
                newItemIndex = Array.FindLastIndex(itemsRect, (item) => { return offset >= item.Bottom; });
                if (newItemIndex == -1) newItemIndex = (itemsCount - 1);
                if (itemIndex >= newItemIndex)
                {
                    offset = Math.Floor(itemsRect[itemIndex].Bottom + base.ViewportHeight); // one page lower
                    newItemIndex = Array.FindLastIndex(itemsRect, (item) => { return offset >= item.Bottom; });
                    if (newItemIndex == -1) newItemIndex = (itemsCount - 1);
                }
            }
            else if (nav == Navigation.OneLineUp)
            {
                offsetNav = -1;
                newItemIndex = itemIndex - 1;
            }
            else if (nav == Navigation.OnePageUp)
            {
                offsetNav = -1;
                // Page Up mirrors Page Down. It first targets the first item whose top is at or
                // below the floored offset. If focus is already there or above, it searches from
                // one viewport height above the focused item's top.
                double offset = Math.Floor(this.VerticalOffset);
                newItemIndex = Array.FindIndex(itemsRect, (item) => { return offset <= item.Top; });
                if (newItemIndex == -1) newItemIndex = 0;
                if (itemIndex <= newItemIndex)
                {
                    offset = Math.Floor(itemsRect[itemIndex].Top - base.ViewportHeight); // one page further
                    newItemIndex = Array.FindIndex(itemsRect, (item) => { return offset <= item.Top; });
                    if (newItemIndex == -1) newItemIndex = 0;
                }
            }

            // IMPORTANT: next item MUST have content!
            while (newItemIndex >= 0 && newItemIndex < itemsCount)
            {
                // Steps in the direction of travel past items classified as One. For example,
                // moving down from item 4 when items 5 and 6 are one-line and item 7 is two-line
                // lands on item 7. If no such item is found before the end of the list, the index
                // goes out of range and the method returns.
                if (getItemLineHeight(itemsControl.Items[newItemIndex]) > LineHeightType.One)
                {
                    break;
                }
                newItemIndex += offsetNav;
            }

            if (newItemIndex < 0 || newItemIndex >= itemsCount)
                return;

            // Brings the target fully into view using its cached edges. With offset 0, viewport
            // 100 and a target spanning 74..111, the offset becomes 11. UpdateLayout makes the
            // container available to ContainerFromIndex below.
            double lOffMin = itemsRect[newItemIndex].Top;
            double lOffMax = itemsRect[newItemIndex].Bottom;
            if (lOffMin < this.VerticalOffset)
            {
                this.SetVerticalOffset(lOffMin);
                UpdateLayout();
            }
            else if (lOffMax > this.VerticalOffset + base.ViewportHeight)
            {
                this.SetVerticalOffset(lOffMax - base.ViewportHeight);
                UpdateLayout();
            }

            DependencyObject newDOItem = generator.ContainerFromIndex(newItemIndex);
            if (newDOItem != null)
            {
                // Goes down through the first visual child treeLevel times, so focus lands on the
                // element at the same depth as the one that was focused before.
                while (treeLevel > 0)
                {
                    newDOItem = VisualTreeHelper.GetChild(newDOItem, 0);
                    treeLevel--;
                }
                (newDOItem as UIElement).Focus();
            }
        }
        #endregion // Navigate Next
    }
}
