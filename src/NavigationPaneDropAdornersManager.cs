/*
 * Draws coloured highlight rectangles over parts of a navigation panel. Each highlight is a
 * BrushAdorner built from the panel, a brush and a child element's bounds mapped into panel
 * coordinates, and it is added to the panel's adorner layer. Public methods come in preview and
 * final pairs that differ only in which brush resource they fetch. Each method first removes the
 * adorners in its own slot and then adds new ones, so repeated calls replace highlights instead of
 * stacking them. There are four independent slots: the group (group text, second-device text, tab
 * selector area), the convert tab, and two tab buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo
{
    internal class NavigationPaneDropAdornersManager : IDisposable
    {
        /// <summary>
        /// Looked up once in the constructor, and used for every Add and Remove. WPF returns null
        /// here when no adorner layer exists above the panel, so construct this object only after
        /// the panel is in a visual tree that has one.
        /// </summary>
        private AdornerLayer adornerLayer = null;
        private ItemsControl icLeftTabSelectionPanel = null;

        /// <summary>
        /// Each field holds the adorner currently shown in its slot, or null when none is shown.
        /// The Remove methods test for null, so a slot is never removed twice. The first three
        /// fields form the group slot and are cleared together.
        /// </summary>
        private BrushAdorner moGroupTextAdorner = null;
        private BrushAdorner moSecondDeviceTextAdorner = null;
        private BrushAdorner moTabSelectorsAreaAdorner = null;
        private BrushAdorner mo_MusicTabButtonAdorner = null;
        private BrushAdorner mo_MoviesTabButtonAdorner = null;
        private BrushAdorner convertTabAdorner = null;

        internal NavigationPaneDropAdornersManager(ItemsControl icLeftTabSelectionPanel)
        {
            adornerLayer = AdornerLayer.GetAdornerLayer(icLeftTabSelectionPanel);
            this.icLeftTabSelectionPanel = icLeftTabSelectionPanel;
        }

        /// <summary>
        /// The `as` cast gives null when the resource is missing or is not a SolidColorBrush. The
        /// group methods below then draw nothing, while the tab methods pass the null brush
        /// straight on.
        /// </summary>
        private SolidColorBrush GetBrush_PreviewToSecondDevice()
        {
            return GUIUtils.GetResource("RS_Brush_DnD_Preview_ToSecondDevice", null) as SolidColorBrush;
        }

        private SolidColorBrush GetBrush_ToSecondDevice()
        {
            return GUIUtils.GetResource("RS_Brush_DnD_ToSecondDevice", null) as SolidColorBrush;
        }

        private SolidColorBrush GetBrush_PreviewToLocal()
        {
            return GUIUtils.GetResource("RS_Brush_DnD_Preview_ToLocal", null) as SolidColorBrush;
        }

        private SolidColorBrush GetBrush_ToLocal()
        {
            return GUIUtils.GetResource("RS_Brush_DnD_ToLocal", null) as SolidColorBrush;
        }

        internal void AddPreviewHighlightAdornerToMOGroup_LocalCase_ToSecondDevice(TextBlock secondDeviceText, ItemsPresenter moTabSelectorsArea)
        {
            AddHighlightAdornerToMOGroup_LocalCase_ToSecondDevice(secondDeviceText, moTabSelectorsArea, GetBrush_PreviewToSecondDevice());
        }

        internal void AddHighlightAdornerToMOGroup_LocalCase_ToSecondDevice(TextBlock secondDeviceText, ItemsPresenter moTabSelectorsArea)
        {
            AddHighlightAdornerToMOGroup_LocalCase_ToSecondDevice(secondDeviceText, moTabSelectorsArea, GetBrush_ToSecondDevice());
        }

        /// <summary>
        /// The old group highlight is removed before the null checks. A call with any null argument
        /// therefore clears the group and draws nothing. The second-device text uses its own
        /// widened rectangle, and the selector area uses its plain bounds.
        /// </summary>
        private void AddHighlightAdornerToMOGroup_LocalCase_ToSecondDevice(TextBlock secondDeviceText, ItemsPresenter moTabSelectorsArea, SolidColorBrush brush)
        {
            RemoveHighlightFromMoGroup();

            if (secondDeviceText == null || moTabSelectorsArea == null || brush == null)
                return;

            AddAdornerForSecondDeviceText(secondDeviceText, brush);
            AddAdornerForFrameworkElement(moTabSelectorsArea, ref moTabSelectorsAreaAdorner, brush);
        }

        internal void AddPrevieHighlightAdornerToMOGroup_SecondDeviceCase_ToLocal(TextBlock moGroupText, ItemsPresenter moTabSelectorsArea)
        {
            AddHighlightAdornerToMOGroup_SecondDeviceCase_ToLocal(moGroupText, moTabSelectorsArea, GetBrush_PreviewToLocal());
        }

        internal void AddHighlightAdornerToMOGroup_SecondDeviceCase_ToLocal(TextBlock moGroupText, ItemsPresenter moTabSelectorsArea)
        {
            AddHighlightAdornerToMOGroup_SecondDeviceCase_ToLocal(moGroupText, moTabSelectorsArea, GetBrush_ToLocal());
        }

        /// <summary>
        /// This works like the second-device worker above, except that the group text is
        /// highlighted with its exact bounds and no widening.
        /// </summary>
        private void AddHighlightAdornerToMOGroup_SecondDeviceCase_ToLocal(TextBlock moGroupText, ItemsPresenter moTabSelectorsArea, SolidColorBrush brush)
        {
            RemoveHighlightFromMoGroup();

            if (moGroupText == null || moTabSelectorsArea == null || brush == null)
                return;

            AddAdornerForFrameworkElement(moGroupText, ref moGroupTextAdorner, brush);
            AddAdornerForFrameworkElement(moTabSelectorsArea, ref moTabSelectorsAreaAdorner, brush);
        }

        /// <summary>
        /// Preview highlights for both directions at once: the group text gets the local preview
        /// brush and the second-device text gets the second-device preview brush. The tab selector
        /// area is not highlighted here. The brushes are not checked for null in this method.
        /// </summary>
        internal void AddPreviewHighlightAdornerToMOGroup_MixedCase(TextBlock moGroupText, TextBlock moSecondDeviceText)
        {
            RemoveHighlightFromMoGroup();

            if (moGroupText == null || moSecondDeviceText == null)
                return;

            AddAdornerForFrameworkElement(moGroupText, ref moGroupTextAdorner, GetBrush_PreviewToLocal());
            AddAdornerForSecondDeviceText(moSecondDeviceText, GetBrush_PreviewToSecondDevice());
        }

        /// <summary>
        /// The final mixed case commits to one direction only, so it reuses the single-direction
        /// path. That path clears the two-sided preview and adds the selector area.
        /// </summary>
        internal void AddHighlightAdornerToMOGroup_MixedCase_ToLocal(TextBlock moGroupText, ItemsPresenter moTabSelectorsArea)
        {
            AddHighlightAdornerToMOGroup_SecondDeviceCase_ToLocal(moGroupText, moTabSelectorsArea);
        }

        internal void AddHighlightAdornerToMOGroup_MixedCase_ToSecondDevice(TextBlock moSecondDeviceText, ItemsPresenter moTabSelectorsArea)
        {
            AddHighlightAdornerToMOGroup_LocalCase_ToSecondDevice(moSecondDeviceText, moTabSelectorsArea);
        }

        internal void AddPreviewHighlightAdornerToConvertTab(FrameworkElement convertTab)
        {
            AddHighlightAdornerToConvertTab(convertTab, GetBrush_PreviewToLocal());
        }

        internal void AddHighlightAdornerToConvertTab(FrameworkElement convertTab)
        {
            AddHighlightAdornerToConvertTab(convertTab, GetBrush_ToLocal());
        }

        /// <summary>
        /// The old convert-tab adorner is removed before the null check, so passing null only
        /// clears the highlight.
        /// </summary>
        private void AddHighlightAdornerToConvertTab(FrameworkElement convertTab, SolidColorBrush brush)
        {
            RemoveHighlightFromConvertTab();

            if (convertTab == null)
                return;

            AddAdornerForFrameworkElement(convertTab, ref convertTabAdorner, brush);
        }

        /// <summary>
        /// When nothing is shown, this does nothing, so it can be called on every drag leave
        /// without tracking state.
        /// </summary>
        internal void RemoveHighlightFromConvertTab()
        {
            if (convertTabAdorner != null)
            {
                adornerLayer.Remove(convertTabAdorner);
                convertTabAdorner = null;
            }
        }

        internal void AddPreviewHighlightAdornerToMOMusicTab(FrameworkElement moMusicTab)
        {
            AddHighlightAdornerToMOMusicTab(moMusicTab, GetBrush_PreviewToLocal());
        }

        internal void AddHighlightAdornerToMOMusicTab(FrameworkElement moMusicTab)
        {
            AddHighlightAdornerToMOMusicTab(moMusicTab, GetBrush_ToLocal());
        }

        /// <summary>
        /// Works like the convert tab: remove first, and a null element only clears.
        /// </summary>
        private void AddHighlightAdornerToMOMusicTab(FrameworkElement moMusicTab, SolidColorBrush brush)
        {
            RemoveHighlightFromMOMusicTab();

            if (moMusicTab == null)
                return;

            AddAdornerForFrameworkElement(moMusicTab, ref mo_MusicTabButtonAdorner, brush);
        }

        internal void RemoveHighlightFromMOMusicTab()
        {
            if (mo_MusicTabButtonAdorner != null)
            {
                adornerLayer.Remove(mo_MusicTabButtonAdorner);
                mo_MusicTabButtonAdorner = null;
            }
        }

        internal void AddPreviewHighlightAdornerToMOMoviesTab(FrameworkElement moMoviesTabButton)
        {
            AddHighlightAdornerToMOMoviesTab(moMoviesTabButton, GetBrush_PreviewToLocal());
        }

        internal void AddHighlightAdornerToMOMoviesTab(FrameworkElement moMoviesTabButton)
        {
            AddHighlightAdornerToMOMoviesTab(moMoviesTabButton, GetBrush_ToLocal());
        }

        /// <summary>
        /// Works like the music tab, but for the movies slot.
        /// </summary>
        private void AddHighlightAdornerToMOMoviesTab(FrameworkElement moMoviesTabButton, SolidColorBrush brush)
        {
            RemoveHighlightFromMOMoviesTab();

            if (moMoviesTabButton == null)
                return;

            AddAdornerForFrameworkElement(moMoviesTabButton, ref mo_MoviesTabButtonAdorner, brush);
        }

        internal void RemoveHighlightFromMOMoviesTab()
        {
            if (mo_MoviesTabButtonAdorner != null)
            {
                adornerLayer.Remove(mo_MoviesTabButtonAdorner);
                mo_MoviesTabButtonAdorner = null;
            }
        }

        /// <summary>
        /// The new adorner is written through ref into the caller's slot field, so the matching
        /// Remove method can find it later. The previous value is overwritten without being
        /// removed, which is why every caller empties the slot first.
        /// </summary>
        private void AddAdornerForFrameworkElement(FrameworkElement element, ref BrushAdorner adorner, SolidColorBrush brush)
        {
            Rect areaToHighlight = GetChildRectangle(element);
            adorner = new BrushAdorner(icLeftTabSelectionPanel, brush, areaToHighlight);
            adornerLayer.Add(adorner);
        }

        private void AddAdornerForSecondDeviceText(TextBlock secondDeviceText, SolidColorBrush brush)
        {
            Rect areaToHighlight = GetChildRectangle(secondDeviceText);
            // The width is stretched to the panel's right edge instead of the text's own width.
            // For example, a panel 200 wide with text starting at X = 40 gives a band 160 wide.
            areaToHighlight.Width = icLeftTabSelectionPanel.RenderSize.Width- areaToHighlight.X;
            moSecondDeviceTextAdorner = new BrushAdorner(icLeftTabSelectionPanel, brush, areaToHighlight);
            adornerLayer.Add(moSecondDeviceTextAdorner);
        }

        /// <summary>
        /// This clears all three group adorners together, whichever combination was added, so the
        /// preview, final and mixed cases can swap freely.
        /// </summary>
        internal void RemoveHighlightFromMoGroup()
        {
            if (moGroupTextAdorner != null)
            {
                adornerLayer.Remove(moGroupTextAdorner);
                moGroupTextAdorner = null;
            }

            if (moSecondDeviceTextAdorner != null)
            {
                adornerLayer.Remove(moSecondDeviceTextAdorner);
                moSecondDeviceTextAdorner = null;
            }

            if (moTabSelectorsAreaAdorner != null)
            {
                adornerLayer.Remove(moTabSelectorsAreaAdorner);
                moTabSelectorsAreaAdorner = null;
            }
        }

        /// <summary>
        /// Maps the element's local box (0,0,width,height) into panel coordinates, because every
        /// adorner is built on the panel. TransformToAncestor requires the panel to be a visual
        /// ancestor of the element. Example: an 80×20 element laid out at offset (10,30) gives
        /// Rect(10,30,80,20).
        /// </summary>
        private Rect GetChildRectangle(FrameworkElement uieChild)
        {
            GeneralTransform transform = uieChild.TransformToAncestor(icLeftTabSelectionPanel);
            return transform.TransformBounds(new Rect(new Point(0, 0), new Size(uieChild.RenderSize.Width, uieChild.RenderSize.Height)));
        }

        /// <summary>
        /// Only the references are dropped. Adorners still in the layer are not removed from it, so
        /// call the Remove methods first if the highlights should disappear.
        /// </summary>
        public void Dispose()
        {
            adornerLayer = null;
            icLeftTabSelectionPanel = null;

            moGroupTextAdorner = null;
            moSecondDeviceTextAdorner = null;
            moTabSelectorsAreaAdorner = null;
            convertTabAdorner = null;
            mo_MoviesTabButtonAdorner = null;
            mo_MusicTabButtonAdorner = null;
        }
    }
}
