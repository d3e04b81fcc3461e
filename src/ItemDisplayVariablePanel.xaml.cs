/*
 * Lays out two children, a player control and an item display, and switches between a side-by-side
 * and a stacked arrangement each time the panel's rendered size changes. The pair is captured on
 * the first resize at which exactly two children are present, and later resizes reorder and
 * re-dock those two references. After each pass the panel's MinHeight is recomputed from the
 * children's minimum heights.
 */
using BelsaTra.RSControls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class ItemDisplayVariablePanel : DockPanel
    {
        private const double fixedPlayerControlsWidth = 400;
        private UIElement playerCtrl;
        private UIElement itemDisplayCtrl;

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            // Captures the pair once, taking the first child as the player and the second as the
            // item display. The XAML order therefore matters, and the rearranging below relies on
            // this capture having happened.
            if (playerCtrl == null && this.Children.Count == 2)
            {
                playerCtrl = this.Children[0];
                itemDisplayCtrl = this.Children[1];
            }
            if (this.Children.Count > 0)
            {
                // Wide and short layout: the item display comes first, docked left at a fixed
                // 400-unit width, and the player is docked right at the bottom with a 16-unit left
                // gap.
                if (sizeInfo.NewSize.Width > SkinHelper.large_width_threshold
                    && sizeInfo.NewSize.Height < SkinHelper.large_height_threshold)
                {
                    // Children are cleared and re-added only when the order is wrong, so an
                    // ordinary resize does not re-parent them.
                    if (this.Children[0] != itemDisplayCtrl)
                    {
                        this.Children.Clear();
                        this.Children.Add(itemDisplayCtrl);
                        this.Children.Add(playerCtrl);
                    }
                    playerCtrl.SetValue(DockPanel.DockProperty, Dock.Right);
                    playerCtrl.SetValue(DockPanel.VerticalAlignmentProperty, VerticalAlignment.Bottom);
                    playerCtrl.SetValue(DockPanel.MarginProperty, new Thickness(16, 0, 0, 0));
                    itemDisplayCtrl.SetValue(DockPanel.WidthProperty, fixedPlayerControlsWidth);
                    itemDisplayCtrl.SetValue(DockPanel.DockProperty, Dock.Left);
                }
                else
                {
                    if (this.Children[0] != playerCtrl)
                    {
                        this.Children.Clear();
                        this.Children.Add(playerCtrl);
                        this.Children.Add(itemDisplayCtrl);
                    }
                    playerCtrl.SetValue(DockPanel.DockProperty, Dock.Bottom);
                    playerCtrl.SetValue(DockPanel.MarginProperty, new Thickness(0, 0, 0, 0));
                    // NaN resets Width to automatic, undoing the fixed width of the wide layout.
                    itemDisplayCtrl.SetValue(DockPanel.WidthProperty, double.NaN);
                    itemDisplayCtrl.SetValue(DockPanel.DockProperty, Dock.Top);
                }
            }
            RecalculateMinHeight();

            base.OnRenderSizeChanged(sizeInfo);
        }

        public void RecalculateMinHeight()
        {
            if (this.Children.Count > 0)
            {
                // Sums the MinHeight of every child after the first. The stacked case then adds
                // the first child's, while the side-by-side case takes the larger of the two.
                // Since IsHorizontal always returns false the sum is used, so children of 100, 40
                // and 60 give 200.
                double minHeightRest = 0.0;
                for (int i = 1; i < this.Children.Count; i++)
                    minHeightRest += (double)this.Children[i].GetValue(DockPanel.MinHeightProperty);
                double minHeightFirst = (double)this.Children[0].GetValue(DockPanel.MinHeightProperty);

                if (IsHorizontal())
                {
                    minHeightRest = Math.Max(minHeightFirst, minHeightRest);
                }
                else
                {
                    minHeightRest += minHeightFirst;
                }
                this.MinHeight = minHeightRest;
            }
            else
            {
                this.MinHeight = 0;
            }
        }

        public bool IsHorizontal()
        {
            return false;
        }
    }
}
