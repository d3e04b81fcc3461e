/*
 * Lays out a virtualized vertical list whose items have one of two fixed heights, chosen per item
 * by the subclass through isThreeLinesItem. computeSizeOfItems stacks one rectangle per item into
 * itemsRect, and sizing, arranging, visible-range, scrolling and keyboard focus all read that
 * cached array, so it must be rebuilt whenever the items change. Scrolling snaps the offset to
 * item tops. Keyboard navigation moves focus only between three-line items and scrolls the target
 * item into view before focusing it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace CytaRo
{
    abstract class KetEsHaromSor_VirtualStackPanel : RTVirtualStackPanel
    {
        #region ThreeLinesItemHeight

        /// <summary>
        /// ThreeLinesItemHeight Dependency Property
        /// </summary>
        public static readonly DependencyProperty ThreeLinesItemHeightProperty =
            DependencyProperty.RegisterAttached("ThreeLinesItemHeight", typeof(double), typeof(KetEsHaromSor_VirtualStackPanel),
                new FrameworkPropertyMetadata(48.0,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Height given to items for which isThreeLinesItem returns true; it defaults to 48 and a
        /// change forces a new measure and arrange pass.
        /// </summary>
        public double ThreeLinesItemHeight
        {
            get { return (double)GetValue(ThreeLinesItemHeightProperty); }
            set { SetValue(ThreeLinesItemHeightProperty, value); }
        }
        #endregion //ThreeLinesItemHeight

        #region TwoLinesItemHeight

        /// <summary>
        /// TwoLinesItemHeight Dependency Property
        /// </summary>
        public static readonly DependencyProperty TwoLinesItemHeightProperty =
            DependencyProperty.RegisterAttached("TwoLinesItemHeight", typeof(double), typeof(KetEsHaromSor_VirtualStackPanel),
                new FrameworkPropertyMetadata(37.0,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange));
        
        /// <summary>
        /// Height given to every other item; it defaults to 37.
        /// </summary>
        public double TwoLinesItemHeight
        {
            get { return (double)GetValue(TwoLinesItemHeightProperty); }
            set { SetValue(TwoLinesItemHeightProperty, value); }
        }
        #endregion //TwoLinesItemHeight

        /// <summary>
        /// Decides per data item which of the two heights it gets; keyboard focus also lands only
        /// on items for which this returns true.
        /// </summary>
        protected abstract bool isThreeLinesItem(object o);

        /// <summary>
        /// Sums all item heights and then pads the extent so that the largest scroll offset falls
        /// exactly on an item's top.
        /// </summary>
        protected override Size CalculateExtent(Size availableSize, int itemCount)
        {
            var extent = new Size(availableSize.Width, 0);
            Array.ForEach(itemsRect, item => extent.Height += item.Height);
            var offset = extent.Height - this.ViewportHeight;
            // Example with heights 48, 37, 48 (tops 0, 48, 85) and a viewport of 100: the sum is
            // 133 and offset is 33. The last item starting above 33 is item 0, so 48 - 33 = 15 is
            // added, giving 148. The largest offset is then 148 - 100 = 48, the top of item 1.
            // When everything fits, index is -1 and nothing is added.
            var index = System.Array.FindLastIndex(itemsRect, item => item.Top < offset);
            if (index != -1)
                extent.Height += (itemsRect[index].Bottom - offset);
            return extent;
        }

        /// <summary>
        /// Rebuilds itemsRect from the owner's items, placing each rectangle directly under the
        /// previous one. It uses the current ViewportWidth for every width.
        /// </summary>
        protected override void computeSizeOfItems()
        {
            var ownerControl = ItemsControl.GetItemsOwner(this);
            var emptyRect = new Rect(0, 0, this.ViewportWidth, 0);

            // Rect is a struct, so each array slot is an independent copy that can be changed in
            // place below.
            itemsRect = Enumerable
                .Repeat(emptyRect, ownerControl.Items.Count)
                .ToArray();
            double yOffset = 0;
            for (int n = 0; n < ownerControl.Items.Count; n++)
            {
                // Moves the zero-height rectangle down to the previous item's bottom before its
                // height is set, so the tops accumulate.
                itemsRect[n].Offset(0, yOffset);
                itemsRect[n].Height = this.isThreeLinesItem(ownerControl.Items[n])
                    ? ThreeLinesItemHeight
                    : TwoLinesItemHeight;
                yOffset = itemsRect[n].Bottom;
            }
        }

        /// <summary>
        /// One rectangle per item, indexed like the owner's Items; it stays empty until
        /// computeSizeOfItems runs.
        /// </summary>
        private Rect[] itemsRect = new Rect[0];

        /// <summary>
        /// Arranges the child at its cached position, stretched to the panel width rather than the
        /// cached width.
        /// </summary>
        protected override void ArrangeChild(UIElement child, int itemIndex, Size panelSize)
        {
            child.Arrange(new Rect(itemsRect[itemIndex].Left,
                                    itemsRect[itemIndex].Top,
                                    panelSize.Width,
                                    itemsRect[itemIndex].Height));
        }

        protected override Size GetChildSize(int itemIndex, Size panelSize)
        {
            return new Size(panelSize.Width, itemsRect[itemIndex].Height);
        }

        protected override void GetVisibleRange(out int firstVisibleItemIndex, out int lastVisibleItemIndex)
        {
            // The first visible item is the first whose bottom lies below the offset, so a partly
            // scrolled-out item still counts. The last is the last whose top lies above the
            // viewport's bottom edge.
            firstVisibleItemIndex = System.Array.FindIndex(itemsRect, item => this.VerticalOffset < item.Bottom);

            var height = this.VerticalOffset + this.ViewportHeight;
            lastVisibleItemIndex = System.Array.FindLastIndex(itemsRect, item => item.Top < height);
            // With no items both searches give -1; only the first index is reset to 0, so the last
            // index stays -1.
            if (firstVisibleItemIndex == -1)
                firstVisibleItemIndex = 0;
        }

        #region scrolling

        /// <summary>
        /// Snaps back to the top of the item that starts above the current offset. With tops 0, 48,
        /// 85 and offset 60 this gives 48, and from 48 it gives 0. Flooring keeps a fractional
        /// offset just past a top from counting as above it.
        /// </summary>
        public override void LineUp()
        {
            var offset = Math.Floor(this.VerticalOffset);
            var index = System.Array.FindLastIndex(itemsRect, item => (offset > item.Top));
            if (index != -1)
                this.SetVerticalOffset(itemsRect[index].Top);
        }

        /// <summary>
        /// Snaps to the next item top below the current offset. With tops 0, 48, 85 and offset 48
        /// this gives 85.
        /// </summary>
        public override void LineDown()
        {
            var offset = Math.Floor(this.VerticalOffset);
            var index = System.Array.FindIndex(itemsRect, item => (offset < item.Top));
            if (index != -1)
                this.SetVerticalOffset(itemsRect[index].Top);
        }

        public override void MouseWheelUp()
        {
            var offset = Math.Floor(this.VerticalOffset);
            var index = System.Array.FindLastIndex(itemsRect, item => (offset > item.Top));
            if (index != -1)
            {
                // Steps two items further than LineUp, so one wheel notch moves up to three items,
                // clamped at the first item.
                index -= 2;
                if (index < 0)
                    index = 0;
                this.SetVerticalOffset(itemsRect[index].Top);
            }
        }

        public override void MouseWheelDown()
        {
            var offset = Math.Floor(this.VerticalOffset);
            var index = System.Array.FindIndex(itemsRect, item => (offset < item.Top));
            if (index != -1)
            {
                // Steps two items further than LineDown and is clamped to the last item.
                index += 2;
                if (index > itemsRect.GetUpperBound(0))
                    index = itemsRect.GetUpperBound(0);
                this.SetVerticalOffset(itemsRect[index].Top);
            }
        }
        #endregion

        #region keyboard navigation

        enum Navigation { OneLineDown, OneLineUp, OnePageDown, OnePageUp };

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                // Left and Right act like Down and Up. Each handled key is marked so it does not
                // reach other handlers.
                case Key.Down :
                case Key.Right :
                    this.NavigateNext(Navigation.OneLineDown);
                    e.Handled = true;
                    break;

                case Key.Up :
                case Key.Left :
                    this.NavigateNext(Navigation.OneLineUp);
                    e.Handled = true;
                    break;

                case Key.PageDown :
                    this.NavigateNext(Navigation.OnePageDown);
                    e.Handled = true;
                    break;

                case Key.PageUp :
                    this.NavigateNext(Navigation.OnePageUp);
                    e.Handled = true;
                    break;

                default :
                    base.OnKeyDown(e);
                    break;
            }
        }

        /// <summary>
        /// Moves keyboard focus to another three-line item according to nav, scrolling it into view
        /// first. It does nothing when the owner has no items.
        /// </summary>
        private void NavigateNext(Navigation nav)
        {
            var ownerControl = ItemsControl.GetItemsOwner(this);
            if (!ownerControl.HasItems)
                return;

            var containerGenerator = this.ItemContainerGenerator.GetItemContainerGeneratorForPanel(this);
            var itemCount = ownerControl.Items.Count;

            UIElement element = Keyboard.FocusedElement as UIElement;
            int itemIndex = containerGenerator.IndexFromContainer(element);
            // Counts how many visual levels the focused element sits below its item container, so
            // the same depth can be found inside the target container later.
            int visualParentsDec = 0;
            /* because of ItemsControl.ItemTemplate the container can be a content presenter, thus parent visuals are to examine */
            while (itemIndex == -1)
            {
                element = VisualTreeHelper.GetParent(element) as UIElement;
                itemIndex = containerGenerator.IndexFromContainer(element);
                ++visualParentsDec;
            }

            int newIndex = -1;
            int incr = 0;
            if (nav == Navigation.OneLineDown)
            {
                incr = 1;
                newIndex = itemIndex + 1;
            }
            else if (nav == Navigation.OnePageDown)
            {
                incr = 1;
                // Page down targets the last item fully visible at the current scroll position,
                // with the bottom edge capped at the extent.
                var offset = Math.Floor(this.VerticalOffset + this.ViewportHeight);
                if (offset > this.ExtentHeight)
                    offset = Math.Floor(this.ExtentHeight);
                newIndex = System.Array.FindLastIndex(itemsRect, item => offset >= item.Bottom);
                if (newIndex == -1)
                    newIndex = itemCount - 1;
                // If focus is already on or past that item, it instead targets the last item
                // ending within one viewport height below the focused item's bottom.
                if (itemIndex >= newIndex)
                {
                    offset = Math.Floor(itemsRect[itemIndex].Bottom + this.ViewportHeight);
                    newIndex = System.Array.FindLastIndex(itemsRect, item => offset >= item.Bottom);
                    if (newIndex == -1)
                        newIndex = itemCount - 1;
                }
            }
            else if (nav == Navigation.OneLineUp)
            {
                incr = -1;
                newIndex = itemIndex - 1;
            }
            else if (nav == Navigation.OnePageUp)
            {
                incr = -1;
                var offset = Math.Floor(this.VerticalOffset);
                // Page up targets the first item whose top is at or below the current offset, so
                // it is fully visible from its top.
                newIndex = System.Array.FindIndex(itemsRect, item => offset <= item.Top);
                if (newIndex == -1)
                    newIndex = 0;
                // If focus is already on or before that item, it targets the first item starting
                // within one viewport height above the focused item's top.
                if (itemIndex <= newIndex)
                {
                    offset = Math.Floor(itemsRect[itemIndex].Top - this.ViewportHeight);
                    newIndex = System.Array.FindIndex(itemsRect, item => offset <= item.Top);
                    if (newIndex == -1)
                        newIndex = 0;
                }
            }

            // check /jump if item belongs with 3 lines

            for (;newIndex >= 0 && newIndex < itemCount; newIndex += incr)
                if (this.isThreeLinesItem(ownerControl.Items[newIndex]))
                    break;
            // The loop above walks in the direction of incr until it reaches a three-line item. If
            // it runs off either end, focus stays where it is.
            if (newIndex < 0 || newIndex >= itemCount)
                return;

            // make item visible

            var front = itemsRect[newIndex].Top;
            // Scrolls only as far as needed: the top aligns with the viewport top when the item is
            // above, and the bottom aligns with the viewport bottom when it is below.
            var back = itemsRect[newIndex].Bottom;
            if (front < this.VerticalOffset)
            {
                this.SetVerticalOffset(front);
                // Runs layout at once so the newly scrolled range is arranged before
                // ContainerFromIndex is asked for the target container below.
                this.UpdateLayout();
            }
            else if (back > this.VerticalOffset + this.ViewportHeight)
            {
                this.SetVerticalOffset(back - ViewportHeight);
                this.UpdateLayout();
            }

            // set focus

            var ele = containerGenerator.ContainerFromIndex(newIndex);
            // A null container leaves focus unchanged.
            if (ele != null)
            {
                // Walks down the first child at each level, as many levels as were climbed
                // earlier, to focus the element matching the previously focused one.
                while (visualParentsDec > 0)
                {
                    ele = VisualTreeHelper.GetChild(ele, 0);
                    --visualParentsDec;
                }
                (ele as UIElement).Focus();
            }
        }

        #endregion //keyboard navigation
    }
}
