/*
 * Dynamic content host for the item display that swaps between no-selection, small read-only,
 * normal read-only and edit views. While loaded it listens to the global item display model, its
 * own size and skin changes, and each of these calls UpdateView from the base class. Handlers are
 * removed on unload so the singleton and the static skin event stop calling into it.
 * UpdateViewImpl sets the DataContext, and the base class then asks SelectView for the view, whose
 * type depends on the selected item, edit mode and a height threshold. Crossing that threshold
 * also swaps two skin styles.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using TormeraComponents;
using CytaRo.DebuggingTool;
using SolneTor;
using GlobalPlayer;
using BelsaTra.RSControls;
using RSLogger;
using BelsaTra.Utils;

namespace CytaRo.ItemDisplay
{
    public class ItemDisplayResizable_ContentControl : AbstractDynamicContentControl
    {
        public GlobalItemDisplayDataModel GlobalDm => GlobalItemDisplayDataModel.Instance;

        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            GlobalDm.PropertyChanged += OnGlobalItemDisplayDataModelPropertyChanged;
            GlobalDm.ItemDisplayContentChanged += OnItemDisplayContentChanged;
            this.SizeChanged += OnSizeChanged;
            MainWndBase.SkinChangedEvent += OnSkinChanged;

            base.OnLoaded(sender, e);
        }

        protected override void OnUnloaded(object sender, RoutedEventArgs e)
        {
            GlobalDm.ItemDisplayContentChanged -= OnItemDisplayContentChanged;
            GlobalDm.PropertyChanged -= OnGlobalItemDisplayDataModelPropertyChanged;
            this.SizeChanged -= OnSizeChanged;
            MainWndBase.SkinChangedEvent -= OnSkinChanged;

            base.OnUnloaded(sender, e);
        }

        void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Zero height, as when the control is collapsed, is ignored so the stored height is
            // not overwritten and no view is rebuilt.
            if (e.NewSize.Height == 0)
                return;
            // Only a visible control records its height in the shared model.
            if (this.Visibility == Visibility.Visible)
                GlobalDm.CurrentHeight = e.NewSize.Height;
            UpdateView();
        }

        void OnGlobalItemDisplayDataModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateView();
        }

        void OnItemDisplayContentChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        void OnSkinChanged()
        {
            UpdateView();
        }

        protected override void UpdateViewImpl()
        {
            // With no mini-player, or in item-display-only mode, the playing item is shown, and
            // otherwise the selected display item. View type selection below always looks at the
            // selected item.
            var item = MainWndStatus.Instance.GuiState_NoMiniplay ||
                       GlobalPlayerControlsDataModel.Instance.IsItemDisplayOnlyMode
                ? GlobalPlayerControlsDataModel.Instance.CurrentPlayingItem
                : GlobalDm.CurrentDisplayItem;

            DataContext = item;
            base.UpdateViewImpl();
        }

        protected override UIElement SelectView()
        {
            Type viewType = SelectViewType();
            if (viewType == null)
                return null;

            return CreateView(viewType);
        }

        Type SelectViewType()
        {
            var dm = GlobalDm;
            if (dm == null)
                return null;

            // An absent item and the model's EmptyItem both mean nothing is selected.
            if (dm.CurrentDisplayItem is null || dm.CurrentDisplayItem == dm.EmptyItem)
                return typeof(NoSelectionUserControl);

            // Edit views are used only when edit mode is on and the item allows editing.
            return SelectViewTypeInternal(dm.IsEditMode && dm.CurrentDisplayItem.IsEditable);
        }

        enum ViewSize
        {
            Small,
            Normal
        }

        /// <summary>
        /// Null at first, so the first selection always applies the size styles.
        /// </summary>
        ViewSize? previousViewSize = null;

        private Type SelectViewTypeInternal(bool isEditMode)
        {
            var viewSize = DetermineSize();

            if (viewSize != previousViewSize)
            {
                previousViewSize = viewSize;
                OnViewSizeChanged(viewSize);
            }


            #region EditMode=ON
            if (isEditMode)
            {
                switch (viewSize)
                {
                    // A small height gets the read-only small view even in edit mode.
                    case ViewSize.Small: return typeof(SmallSize_ReadOnly);
                    case ViewSize.Normal: return typeof(EditModeUserControl);
                }
            }
            #endregion
            #region EditMode=OFF
            switch (viewSize)
            {
                case ViewSize.Small: return typeof(SmallSize_ReadOnly);
                case ViewSize.Normal: return typeof(NormalSize_ReadOnly);
            }
            #endregion

            return typeof(NoSelectionUserControl);
        }

        /// <summary>
        /// Points the shared top-line and video player style keys at their small or large variants,
        /// then asks the background page view model to update.
        /// </summary>
        private void OnViewSizeChanged(ViewSize viewSize)
        {
            switch (viewSize)
            {
                case ViewSize.Small:
                    SkinHelper.SetCalculatedResource("Style_ItemDisplayTopLine",
                        GUIUtils.GetResource("Style_ItemDisplayTopLine_SmallMode"));
                    SkinHelper.SetCalculatedResource("Style_VideoPlayerUserControl",
                        GUIUtils.GetResource("Style_VideoPlayerUserControl_Small"));
                    break;
                case ViewSize.Normal:
                    SkinHelper.SetCalculatedResource("Style_ItemDisplayTopLine",
                        GUIUtils.GetResource("Style_ItemDisplayTopLine_LargeMode"));
                    SkinHelper.SetCalculatedResource("Style_VideoPlayerUserControl",
                        GUIUtils.GetResource("Style_VideoPlayerUserControl_Large"));
                    break;
            }

            BackgroundPageVm.Instance.UpdateAll();
        }

        private ViewSize DetermineSize()
        {
            // Example: ActualHeight 169.9 gives Small, while 170 gives Normal.
            if (this.ActualHeight >= 170)
                return ViewSize.Normal;

            return ViewSize.Small;
        }

        /// <summary>
        /// Recomputes from the current height rather than returning the last stored size.
        /// </summary>
        public bool IsSmallMode()
        {
            return DetermineSize() == ViewSize.Small;
        }
    }
}
