/*
 * Lays out a simple list in rows of one shared height. Whenever OneLineHeight, TwoLineHeight or
 * HasTwoLines changes, the base class's ChildHeight becomes the two-line height (default 44) when
 * HasTwoLines is true, and the one-line height (default 22) otherwise. getNextIndex overrides the
 * base class's choice of the next item so that stepping skips every item that is not a normal
 * item.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public class MoSimpleListPanel : RTVirtualStackPanel
    {
        #region attached dependency properties

        /// <summary>
        /// Registered as attached but only read and set on a MoSimpleListPanel through the typed
        /// accessors below.
        /// </summary>
        public static readonly DependencyProperty OneLineHeightProperty =
            DependencyProperty.RegisterAttached
            (
                "OneLineHeight",
                typeof(double),
                typeof(MoSimpleListPanel),
                new PropertyMetadata(22.0, HeightPropertyChanged)
            );

        public static void SetOneLineHeight(MoSimpleListPanel panel, double height)
        {
            panel.SetValue(OneLineHeightProperty, height);
        }
        public static double GetOneLineHeight(MoSimpleListPanel panel)
        {
            return (double)panel.GetValue(OneLineHeightProperty);
        }

        public static readonly DependencyProperty TwoLineHeightProperty =
            DependencyProperty.RegisterAttached
            (
                "TwoLineHeight",
                typeof(double),
                typeof(MoSimpleListPanel),
                new PropertyMetadata(44.0, HeightPropertyChanged)
            );

        public static void SetTwoLineHeight(MoSimpleListPanel panel, double height)
        {
            panel.SetValue(TwoLineHeightProperty, height);
        }
        public static double GetTwoLineHeight(MoSimpleListPanel panel)
        {
            return (double)panel.GetValue(TwoLineHeightProperty);
        }


        public static readonly DependencyProperty HasTwoLinesProperty =
            DependencyProperty.RegisterAttached
            (
                "HasTwoLines",
                typeof(bool),
                typeof(MoSimpleListPanel),
                new PropertyMetadata(false, HeightPropertyChanged)
            );

        public static void SetHasTwoLines(MoSimpleListPanel panel, bool hasTwoLines)
        {
            panel.SetValue(HasTwoLinesProperty, hasTwoLines);
        }
        public static bool GetHasTwoLines(MoSimpleListPanel panel)
        {
            return (bool)panel.GetValue(HasTwoLinesProperty);
        }

        /// <summary>
        /// Shared change callback for all three properties. WPF does not run it for default values,
        /// so ChildHeight is set only after one of the properties is assigned a value that differs
        /// from its current one.
        /// </summary>
        private static void HeightPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MoSimpleListPanel panel = d as MoSimpleListPanel;
            if (panel == null) return;

            panel.updateChildHeight();
        }

        protected void updateChildHeight()
        {
            ChildHeight = GetHasTwoLines(this) ? GetTwoLineHeight(this) : GetOneLineHeight(this);
        }

        #endregion





        /// <summary>
        /// Steps by offsetIdx until it finds a normal item; if there is none, it returns the first
        /// index that falls outside 0..Count-1. Example: for items header, normal, header, normal,
        /// starting from 1 with +1 gives 3, and from 1 with -1 gives -1. Every item must be a
        /// MOP.UVItemViewModel, or the as-cast yields null.
        /// </summary>
        protected override int getNextIndex(int itemIndex, int offsetIdx)
        {
            ItemsControl itemsControl = ItemsControl.GetItemsOwner(this);

            int targetItemIndex = itemIndex + offsetIdx;
            // check the next suitable item which is not the header item
            while (targetItemIndex >= 0 && targetItemIndex < itemsControl.Items.Count)
            {
                MOP.UVItemViewModel item = itemsControl.Items[targetItemIndex] as MOP.UVItemViewModel;

                if (item.IsNormalItem)
                {
                    break;
                }

                targetItemIndex += offsetIdx;
            }

            return targetItemIndex;
        }


        public MoSimpleListPanel() : base()
        {

        }
    }
}
