/*
 * Keeps a single TopLineControl in one of two grid hosts held in static fields: a main host and
 * the most recently shown other host. When a host's visibility changes, or a non-main host gains a
 * child, UpdateParent moves the control. It goes into the main host if that host is visible, and
 * otherwise into the other host. A move happens only when the source's first child is a
 * TopLineControl and the target is empty, and a static flag mutes the child-change callback during
 * a move.
 */
using TormeraComponents;
using SolneTor;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.ItemDisplay
{
    public class TopLineParent : Grid
    {
        public TopLineParent()
        {
            // Sets the attached Dock property, so the grid docks at the top when placed in a
            // DockPanel.
            DockPanel.SetDock(this, Dock.Top);
            IsVisibleChanged += TopLineParent_IsVisibleChanged;
        }

        private void TopLineParent_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this != mainParent)
            {
                // NewValue is boxed, so true.Equals compares it without a cast. A non-main host
                // becoming visible becomes the real parent; hiding it does not clear realParent.
                if (true.Equals(e.NewValue))
                {
                    RealParent = this;
                }
            }
            UpdateParent();
        }

        /// <summary>
        /// Write-only. Moves toward the main host do nothing until it is set, since MoveControl
        /// ignores a null end.
        /// </summary>
        public static TopLineParent MainParent { set => mainParent = value; }
        public static TopLineParent RealParent
        {
            set
            {
                // Before the new host is stored, the control is pulled back from the outgoing host
                // into the main host.
                if (realParent != value)
                {
                    MoveControl(realParent, mainParent);
                    realParent = value;
                }
            }
        }

        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
            // Skips changes caused by MoveControl itself and changes in the main host. A null
            // visualAdded means a child was only removed.
            if (!movingControl && this != mainParent && visualAdded != null)
            {
                UpdateParent();
            }
        }

        private static void UpdateParent()
        {
            // ?. together with == true treats an unset main host as not visible, so the control
            // goes to realParent.
            if (mainParent?.IsVisible == true)
            {
                // show in main
                MoveControl(realParent, mainParent);
            }
            else
            {
                // show in virtual
                MoveControl(mainParent, realParent);
            }
        }

        private static void MoveControl(TopLineParent? source, TopLineParent? target)
        {
            // Either end unset leaves the control where it is.
            if (source == null || target == null) return;
            if (source.Children.Count > 0)
            {
                if (source.Children[0] is TopLineControl toMove)
                {
                    // A target that already has children is never overwritten; the control stays
                    // in the source. Clear below removes every child of the source, not only the
                    // moved one.
                    if (target.Children.Count == 0)
                    {
                        // Set so that the target's OnVisualChildrenChanged does not call
                        // UpdateParent again during the move.
                        movingControl = true;
                        source.Children.Clear();
                        target.Children.Add(toMove);
                        movingControl = false;
                    }
                }
            }
        }

        private static TopLineParent? mainParent;
        private static TopLineParent? realParent;
        private static bool movingControl;
    }
}
