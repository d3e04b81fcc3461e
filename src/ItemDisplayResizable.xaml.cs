/*
 * Hosts the resizable item display and the content control that picks its inner view. The outer
 * control binds to the global item-display model, gives its command menu the mini-player business
 * logic, shows the bulk-edit border only while that menu is visible and the item is editable, and
 * hides extra command menus when the pointer moves below the second-line area. The content control
 * classifies its actual size as Small, Normal or Large against skin thresholds, swaps
 * size-specific styles into the skin when that class changes, and chooses a view type from edit
 * mode, the non-music-video flag and the size class. It reselects on model property changes,
 * content changes, resizes and skin changes, subscribing on load and unsubscribing on unload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MOP;
using ManagedInterfaces;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using System.CodeDom.Compiler;
using CytaRo;
using TormeraComponents;
using SolneTor;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using log4net;

namespace CytaRo {
    public partial class ItemDisplayResizable {

        public ItemDisplayResizable()
        {
            using (new ScopedTraceNET("ItemDisplayResizable.InitializeComponent"))
            {
                InitializeComponent();
                // Assigned after InitializeComponent, so the XAML bindings of this control resolve
                // against the global model singleton.
                DataContext = GlobalItemDisplayDataModel.Instance;
                // The message is set only when the resource exists; otherwise the model keeps
                // whatever message it already holds.
                if(GUIUtils.ExistsResource("ItemDisplay_EditModeNotPossible")) {
                    GlobalItemDisplayDataModel.Instance.setMessage_CannotEnterEditMode(GUIUtils.GetStringResource("ItemDisplay_EditModeNotPossible"));
                }
                commandMenuMo.BusinessLogic = MoTabHolder.MiniPlayerBusinessLogic;
                // The business logic is assigned before the visibility handler is attached, and
                // the handler then ties the bulk-edit border to the menu's visibility.
                commandMenuMo.IsVisibleChanged += CommandMenuMusicMo_IsVisibleChanged;
            }
        }

        void CommandMenuMusicMo_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The border is searched for by name on every visibility change; if the current view
            // has no such border, nothing happens.
            var bulkEditParent = this.FindVisualDescendantByType((System.Windows.Controls.Border b) => b.Name == "BulkEditParent");
            if (bulkEditParent != null)
            {
                // The ?. with == true treats a null data context, or one that is not
                // ItemDisplayData, as not editable, so the border collapses in that case.
                bulkEditParent.Visibility = (bool)e.NewValue && (bulkEditParent.DataContext as ItemDisplayData)?.IsEditable == true
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }

        public static ILog LOGGGER = LogManager.GetLogger(typeof(ItemDisplayResizable));
        private void ItemDisplay_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // The sender is cast with as and used without a check, so this handler must only be
            // attached to an ItemDisplayResizable_ContentControl. In small mode it returns without
            // hiding menus or marking the event handled.
            var control = sender as ItemDisplayResizable_ContentControl;
            if(control.IsSmallMode()) return;

            // A null result from the search becomes an empty list, so the count check below needs
            // no null test.
            List<ItemDisplay_SecondLine> secondLines = GUIUtils.FindVisualChildren<ItemDisplay_SecondLine>(control) ?? new List<ItemDisplay_SecondLine>();
            // GetPosition gives Y relative to each second line's top, so a line with ActualHeight
            // 40 and pointer Y 55 counts as below it. Menus are hidden when there are no second
            // lines or the pointer is below all of them; setting Handled on this preview event
            // also stops the matching bubbling MouseMove for ordinary handlers.
            if (secondLines.Count == 0 || secondLines.All(s => e.GetPosition(s).Y > s.ActualHeight))
            {
                foreach (CommandMenu commandMenu in OverlayHelper.GetAdditionalCommandMenus(control))
                    OverlayHelper.Hide(commandMenu, control);
                e.Handled = true;
            }
        }
    }

    public partial class ItemDisplayResizable_ContentControl : AbstractDynamicContentControl
    {
        private enum ViewSize
        {
            Small,
            Normal,
            Large
        }

        /// <summary>
        /// Null until the first size is determined, so the first size class counts as a change and
        /// applies its styles.
        /// </summary>
        private ViewSize? previousViewSize = null;

        /// <summary>
        /// Each of the four subscriptions here is removed in OnUnloaded, so a control that is
        /// loaded and unloaded repeatedly does not pile up handlers on the singletons.
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            ((ManagedInterfaces.BindableObject)GlobalItemDisplayDataModel.Instance).PropertyChanged += OnGlobalItemDisplayDataModelPropertyChanged;
            GlobalItemDisplayDataModel.Instance.ItemDisplayContentChanged += OnItemDisplayContentChanged;
            SizeChanged += OnSizeChanged;
            MainWndBase.SkinChangedEvent += OnSkinChanged;
            base.OnLoaded(sender, e);
        }

        protected override void OnUnloaded(object sender, RoutedEventArgs e)
        {
            GlobalItemDisplayDataModel.Instance.ItemDisplayContentChanged -= OnItemDisplayContentChanged;
            ((ManagedInterfaces.BindableObject)GlobalItemDisplayDataModel.Instance).PropertyChanged -= OnGlobalItemDisplayDataModelPropertyChanged;
            SizeChanged -= OnSizeChanged;
            MainWndBase.SkinChangedEvent -= OnSkinChanged;
            base.OnUnloaded(sender, e);
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A zero-height resize is ignored entirely: no height is stored and no update runs.
            // Otherwise the height is stored only while visible, but the view is updated either
            // way.
            if (e.NewSize.Height == 0) return;
            if (Visibility == Visibility.Visible) GlobalItemDisplayDataModel.Instance.CurrentHeight = e.NewSize.Height;
            UpdateView();
        }

        private void OnGlobalItemDisplayDataModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e){
            UpdateView();
        }

        private void OnItemDisplayContentChanged(object sender, EventArgs e){
            UpdateView();
        }

        private void OnSkinChanged(){
            UpdateView();
        }

        protected override void UpdateViewImpl()
        {
            // The data context is set before the base update, so the view it creates binds to the
            // current item. Without the miniplayer, or in item-display-only mode, the playing item
            // is shown instead of the selected one.
            DataContext = MainWndStatus.Instance.GuiState_NoMiniplay || GlobalPlayer.GlobalPlayerControlsDataModel.Instance.IsItemDisplayOnlyMode
                ? GlobalPlayer.GlobalPlayerControlsDataModel.Instance.CurrentPlayingItem
                : GlobalItemDisplayDataModel.Instance.CurrentDisplayItem;
            base.UpdateViewImpl();
        }
        
        protected override UIElement SelectView()
        {
            Type viewType = SelectViewType();
            return viewType == null ? null : CreateView(viewType);
        }

        /// <summary>
        /// A null model yields a null type, so SelectView returns null without calling CreateView;
        /// a missing item or the model's EmptyItem gives the no-selection control. Edit mode is
        /// passed only when the model is in edit mode and the item itself is editable.
        /// </summary>
        private Type SelectViewType()
        {
            var currentItemDisplayInfo = GlobalItemDisplayDataModel.Instance;
            if(currentItemDisplayInfo == null) {
                return null;
            } else if(currentItemDisplayInfo.CurrentDisplayItem == null || currentItemDisplayInfo.CurrentDisplayItem == GlobalItemDisplayDataModel.Instance.EmptyItem) {
                return typeof(ItemDisplay.NoSelectionUserControl);
            }else return SelectViewTypeInternal(currentItemDisplayInfo.IsEditMode && currentItemDisplayInfo.CurrentDisplayItem.IsEditable, currentItemDisplayInfo.CurrentDisplayItem.IsNonMusicVideo);
        }

        private Type SelectViewTypeInternal(bool isEditMode, bool isNonMusicVideo){
            // For a non-music video in edit mode the movie edit view is returned before the size
            // is determined, so on this path previousViewSize and the size styles are not updated.
            if(isNonMusicVideo & isEditMode){
                return typeof(ItemDisplayMovieEnt_EditMode);
            }else {
                ViewSize viewSize = DetermineSize();
                // Styles are swapped only when the size class changes, so resizing within one
                // class does not rewrite the skin resources.
                if(viewSize != previousViewSize) {
                    previousViewSize = viewSize;
                    OnViewSizeChanged(viewSize);
                }
                // Edit mode changes the result only for Normal; Small and Large give the same
                // read-only views as outside edit mode.
                if (isEditMode) {
                    switch (viewSize) {
                        case ViewSize.Small:
                            return typeof(ItemDisplaySmallHeight_ReadOnlyMode);
                        case ViewSize.Normal:
                            return typeof(ItemDisplay.EditModeUserControl);
                        case ViewSize.Large:
                            return typeof(ItemDisplayLargeWidth_ReadOnlyMode);
                    }
                }else {
                    switch(viewSize) {
                        case ViewSize.Small:
                            return typeof(ItemDisplaySmallHeight_ReadOnlyMode);
                        case ViewSize.Normal:
                            return typeof(ItemDisplayNormalSize_ReadOnlyMode);
                        case ViewSize.Large:
                            return typeof(ItemDisplayLargeWidth_ReadOnlyMode);
                    }
                }

                // Every defined ViewSize returns above, so only a value outside the enum reaches
                // this line.
                return typeof(ItemDisplay.NoSelectionUserControl);
            }
        }

        private void OnViewSizeChanged(ViewSize viewSize)
        {
            // Normal and Large share the large-mode top-line style and differ only in the video
            // player style, Large versus Wide. The background page view model is refreshed after
            // the resources change.
            switch (viewSize)
            {
                case ViewSize.Small:
                    SkinHelper.SetCalculatedResource("Style_ItemDisplayTopLine",
                        GUIUtils.GetResource("Style_ItemDisplayTopLine_SmallMode", null));
                    SkinHelper.SetCalculatedResource("Style_VideoPlayerUserControl",
                        GUIUtils.GetResource("Style_VideoPlayerUserControl_Small", null));
                    break;
                case ViewSize.Normal:
                    SkinHelper.SetCalculatedResource("Style_ItemDisplayTopLine",
                        GUIUtils.GetResource("Style_ItemDisplayTopLine_LargeMode", null));
                    SkinHelper.SetCalculatedResource("Style_VideoPlayerUserControl",
                        GUIUtils.GetResource("Style_VideoPlayerUserControl_Large", null));
                    break;
                case ViewSize.Large:
                    SkinHelper.SetCalculatedResource("Style_ItemDisplayTopLine",
                        GUIUtils.GetResource("Style_ItemDisplayTopLine_LargeMode", null));
                    SkinHelper.SetCalculatedResource("Style_VideoPlayerUserControl",
                        GUIUtils.GetResource("Style_VideoPlayerUserControl_Wide", null));
                    break;
            }

            DebuggingTool.BackgroundPageVm.Instance.UpdateAll();
        }

        private ViewSize DetermineSize()
        {
            var height = ActualHeight;
            var width = ActualWidth;
            // Small is checked first: below the small height threshold, or below both large
            // thresholds. A wide element shorter than the small height threshold is therefore
            // Small, not Large. Large needs at least the large width and a height from the small
            // to the normal threshold inclusive; a wide element taller than the normal threshold
            // falls through to Normal.
            if ((height < SkinHelper.large_height_threshold && width < SkinHelper.large_width_threshold) 
                || height < SkinHelper.small_height_threshold)
            {
                return ViewSize.Small;
            }
            if (width >= SkinHelper.large_width_threshold && height >= SkinHelper.small_height_threshold && height <= SkinHelper.normal_height_threshold)
            {
                return ViewSize.Large;
            }
            return ViewSize.Normal;
        }
        /// <summary>
        /// The size is recomputed from the current actual size rather than read from
        /// previousViewSize, so this can disagree with the view shown until the next update.
        /// </summary>
        public bool IsSmallMode() => DetermineSize() == ViewSize.Small;
    }
}
