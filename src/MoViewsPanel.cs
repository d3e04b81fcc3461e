/*
 * Lays out three tagged children (a first panel, a splitter and a second panel) in a row when the
 * UI state's HorizontalLayout is true, and in a column otherwise. init stores the business logic,
 * finds the children by Tag, applies the orientation and then follows UI state changes. Measure
 * computes the three slots with layout, and arrange places the children in them, computing the
 * slots again only when the final size differs from the measured one. After each arrange, the
 * first panel's size on the current axis is saved, and it is restored as the panel's height when
 * the layout returns to a column.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using BelsaTra.Utils;
using BelsaTra.BaseServices;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using ManagedInterfaces;
using MOP;

namespace CytaRo
{
    public class MoViewsPanel : Panel
    {
        #region declarations

        protected FrameworkElement firstPanel;
        protected MoViewsSplitterCtrl splitter;
        protected FrameworkElement secondPanel;

        protected bool isHorizontal = false;
        protected IMoTabBusinessLogic businessLogic = null;

        /// <summary>
        /// Width holds the size saved in row layout and Height holds the size saved in column
        /// layout, so each orientation keeps its own value. Both are NaN until the first arrange.
        /// </summary>
        protected Size firstPanelSavedSize = new Size(double.NaN, double.NaN);
        
        protected Rect firstPanelRect = new Rect();
        protected Rect splitterRect = new Rect();
        protected Rect secondPanelRect = new Rect();
        protected Size measuredSize = new Size(0, 0);

        #endregion // declarations

        #region Init methods

        /// <summary>
        /// Children are found before the orientation is applied because updateOrientation sizes the
        /// first panel.
        /// </summary>
        public void init(IMoTabBusinessLogic businessLogic)
        {
            using (new ScopedTraceNET("MoViewsPanel.init"))
            {
                this.businessLogic = businessLogic;
                setChildren();
                updateOrientation();
                businessLogic.getViewModel().UIState.PropertyChanged += UIState_PropertyChanged;
            }
        }
        /// <summary>
        /// A HorizontalLayout change reruns the full orientation switch. A ViewsVisibility change
        /// only needs a new measure, and only in row layout, where the first panel's width comes
        /// from its content.
        /// </summary>
        protected void UIState_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            bool orientChanged = (businessLogic.getViewModel().UIState.HorizontalLayout);
            switch (e.PropertyName)
            {
            case "HorizontalLayout":
                updateOrientation();
                break;
            case "ViewsVisibility":
                if (businessLogic.getViewModel().UIState.HorizontalLayout)
                    InvalidateMeasure();
                break;
            }
        }

        /// <summary>
        /// In row layout the first panel sizes to its content. In column layout it gets back the
        /// height saved from the last column arrange, or NaN, which layout turns into half the
        /// space.
        /// </summary>
        protected void updateOrientation()
        {
            isHorizontal = businessLogic.getViewModel().UIState.HorizontalLayout;
            if (null != firstPanel)
            {
                double savedSize = getSavedSize();
                if (isHorizontal)
                {
                    firstPanel.Width = double.NaN;
                    firstPanel.Height = double.NaN;
                }
                else
                {
                    firstPanel.Width = double.NaN;
                    firstPanel.Height = savedSize;
                }
            }
            updateSplitterOrientation();
            InvalidateMeasure();
        }

        /// <summary>
        /// The splitter lies across the stacking direction. It can resize only in column layout,
        /// because in row layout the first panel's width comes from its content.
        /// </summary>
        protected void updateSplitterOrientation()
        {
            if (null != splitter)
            {
                splitter.IsHorizontal = !isHorizontal;
                splitter.CanResize = !isHorizontal;
            }
        }

        /// <summary>
        /// Writes only the component for the current axis, leaving the other orientation's saved
        /// value intact.
        /// </summary>
        protected void saveSize(Size size)
        {
            double dim = getDim(size);
            setDim(ref firstPanelSavedSize, getDim(size));
        }

        protected double getSavedSize()
        {
            return getDim(firstPanelSavedSize);
        }

        protected bool hadChildrenSet()
        {
            return ((null != firstPanel) && (null != splitter) && (null != secondPanel));
        }

        /// <summary>
        /// Scans the children only until all three are found. A child without a string Tag is
        /// skipped. The splitter child must be a MoViewsSplitterCtrl, or the cast throws.
        /// </summary>
        protected void setChildren()
        {
            if (hadChildrenSet())
                return;
            foreach (FrameworkElement child in Children)
            {
                string tag = child.Tag as string;
                if (null == tag)
                    continue;
                if (tag == "moViewsFirstPanel")
                    firstPanel = child;
                else if (tag == "moViewsSplitter")
                    splitter = (MoViewsSplitterCtrl)child;
                else if (tag == "moViewsSecondPanel")
                    secondPanel = child;
            }
        }
        #endregion // Init methods

        #region Measure and arrange

        /// <summary>
        /// These helpers read or write the component along the stacking axis: the width in row
        /// layout and the height in column layout.
        /// </summary>
        protected double getDim(Size size)
        {
            return isHorizontal ? size.Width : size.Height;
        }

        protected void setDim(ref Size size, double dim)
        {
            if (isHorizontal)
                size.Width = dim;
            else
                size.Height = dim;
        }

        protected double getDim(FrameworkElement elem)
        {
            return isHorizontal ? elem.Width : elem.Height;
        }

        protected void setDim(FrameworkElement elem, double dim)
        {
            if (isHorizontal)
                elem.Width = dim;
            else
                elem.Height = dim;
        }

        /// <summary>
        /// An explicit size takes priority. NaN means the size is unset, and then the measured
        /// desired size is used.
        /// </summary>
        protected double getDesiredDim(FrameworkElement elem)
        {
            double dim = getDim(elem);
            if (!double.IsNaN(dim))
                return dim;
            return getDim(elem.DesiredSize);
        }

        protected bool hasDim(FrameworkElement elem)
        {
            double dim = getDim(elem);
            bool hasDim = !double.IsNaN(dim);
            return hasDim;
        }

        /// <summary>
        /// Places a slot directly after the previous one: at its top-right corner in a row, or its
        /// bottom-left corner in a column. The cross-axis size comes from finalSize, and
        /// default(Rect) starts the first slot at the origin.
        /// </summary>
        protected Rect makeRect(double actualDx, Size finalSize, Rect afterRect)
        {
            Rect rect;
            rect = new Rect(isHorizontal ? afterRect.TopRight : afterRect.BottomLeft, finalSize);
            if (isHorizontal)
            {
                rect.Width = actualDx;
            }
            else
            {
                rect.Height = actualDx;
            }
            return rect;
        }

        /// <summary>
        /// The first panel gets its explicit size if one is set, otherwise its desired size in a
        /// row, otherwise half the space left after the splitter. That size is clamped to the space
        /// left, and the second panel gets the rest, never below zero. For example, a height of 600
        /// and a splitter of 6 leave 594, or 297 each; an explicit height of 700 is clamped to 594,
        /// leaving 0 for the second panel.
        /// </summary>
        protected void layout(Size availableSize)
        {
            double splitterDx = getDim(splitter.DesiredSize);
            double finalDx = getDim(availableSize);
            double actualDx;
            double availDx = finalDx - splitterDx;
            double secondDx;

            if (hasDim(firstPanel))
            {
                actualDx = getDim(firstPanel);
            }
            else if (isHorizontal)
            {
                actualDx = getDesiredDim(firstPanel);
            }
            else
            {
                actualDx = availDx / 2;
            }

            if (actualDx > availDx)
            {
                actualDx = availDx;
            }
            secondDx = Math.Max(0, finalDx - actualDx - splitterDx);

            firstPanelRect = makeRect(actualDx, availableSize, default(Rect));
            splitterRect = makeRect(splitterDx, availableSize, firstPanelRect);
            secondPanelRect = makeRect(secondDx, availableSize, splitterRect);
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            return ProfileHelper.Profile<Size>("MeasureOverride", this, () => MeasureOverrideImpl(availableSize));
        }
        /// <summary>
        /// The splitter, and in a row an auto-sized first panel, are measured against the full size
        /// first, because layout reads their DesiredSize. Every child is then measured again with
        /// its own slot size.
        /// </summary>
        protected Size MeasureOverrideImpl(Size availableSize)
        {
            setChildren();
            if (isHorizontal && !hasDim(firstPanel))
                firstPanel.Measure(availableSize);
            splitter.Measure(availableSize);
            layout(availableSize);

            firstPanel.Measure(firstPanelRect.Size);
            splitter.Measure(splitterRect.Size);
            secondPanel.Measure(secondPanelRect.Size);

            // Remembered so that ArrangeOverride can skip layout when it receives the same size.
            measuredSize = availableSize;
            Size desiredSize;
            desiredSize = new Size();
            if (isHorizontal)
            {
                desiredSize.Width = firstPanelRect.Width + splitterRect.Width + secondPanelRect.Width;
                desiredSize.Height = Math.Max(firstPanelRect.Height, splitterRect.Height);
                desiredSize.Height = Math.Max(desiredSize.Height, secondPanelRect.Height);
            }
            else
            {
                desiredSize.Width = Math.Max(firstPanelRect.Width, splitterRect.Width);
                desiredSize.Width = Math.Max(desiredSize.Width, secondPanelRect.Width);
                desiredSize.Height = firstPanelRect.Height + splitterRect.Height + secondPanelRect.Height;
            }
            return desiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            return ProfileHelper.Profile<Size>("ArrangeOverride", this, () => ArrangeOverrideImpl(finalSize));
        }
        /// <summary>
        /// An explicit first-panel size that no longer matches its slot, for instance after
        /// clamping, is cleared to NaN so later layouts stop using it. NaN never equals anything,
        /// so an unset size is simply set to NaN again.
        /// </summary>
        protected Size ArrangeOverrideImpl(Size finalSize)
        {
            if (measuredSize != finalSize)
                layout(finalSize);

            if (firstPanel.Width != firstPanelRect.Width)
                firstPanel.Width = double.NaN;
            if (firstPanel.Height != firstPanelRect.Height)
                firstPanel.Height = double.NaN;
            firstPanel.Arrange(firstPanelRect);
            splitter.Arrange(splitterRect);
            secondPanel.Arrange(secondPanelRect);

            // Saved after every arrange, so the value restored on an orientation change is the
            // last size shown on that axis.
            saveSize(firstPanelRect.Size);
            return finalSize;
        }

        #endregion // Measure and arrange
    }
}
