/*
 * Base classes for the main window's tabs, plus the item filters for the capture command menus.
 * TormeraTabBase supplies default, do-nothing behavior for view switching, capture data and
 * navigation, and raises per-view counter notifications. WpfTormeraTab hosts a tab's views in one
 * GridEx that is added collapsed to the parent given at initialization and shown only when
 * activated; the two-view variant adds a simple view and switches between the two. The filters
 * decide from captured items' states and queue positions which capture commands apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CytaRo.TabCapture.Audio.Cmf;
using CytaRo.TabCapture.Video;
using TormeraComponents;
using TormeraComponents.SearchProposal;
using TormeraComponents.Utils;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using ManagedInterfaces;
using Capture;
using BelsaTra.RSControls.CommandMenuFramework;
using CaptureCore;
using TormeraCapture;


namespace CytaRo
{
    public abstract class TormeraTabBase : BindableObject
    {
        /// <summary>
        /// Each entry's first value is the view type, and its position i gives the counter property
        /// name used by UpdateTabViewCounter.
        /// </summary>
        private List<Tuple<TormeraTabViews, string, string, string, Func<int>>> tabViewsData = new List<Tuple<TormeraTabViews, string, string, string, Func<int>>>();

        public abstract void changeTormeraTabVisibility(bool active);

        public abstract void SetHelpSection(string helpSection);

        /// <summary>
        /// Allows every switch unless a tab overrides it; the ref flag is left unchanged here.
        /// </summary>
        public virtual bool canSwitchTabViewTo(TormeraTabViews tabView, ref bool doCriticalOperationsCheck)
        {
            return true;
        }

        public virtual void onTabViewSwitched(TormeraTabViews tabView, bool activated)
        {
        }

        public virtual object getCaptureDataModel(TormeraTabViews tabView)
        {
            return null;
        }

        public virtual ISearchProposalsHandler getProposalsHandler(TormeraTabViews view)
        {
            return null;
        }

        public virtual void navigateToItemInTabView(object item, TormeraTabViews tabView)
        {
            // Tabs that can be navigated to must override this; the default only logs an error.
            Logger.kernelLog.Error($"Tab {GetType()} doesn't implement navigateToItemOnTabActivation !!!");
        }

        public virtual void OnStopBeforeClosing()
        {
        }

        public void UpdateTabViewCounter(TormeraTabViews tab)
        {
            for (int i = 0; i < tabViewsData.Count; i++)
            {
                if (getTabViewType(i) == tab)
                {
                    // Property names are one-based, so the view at index 0 raises
                    // TabViewCounter_1; only the first matching view is notified.
                    Notify($"TabViewCounter_{i + 1}");
                    return;
                }
            }
        }

        private TormeraTabViews getTabViewType(int tabView)
        {
            // An index past the end gives the enum's default value instead of throwing.
            if (tabView >= tabViewsData.Count)
                return default(TormeraTabViews);
            return tabViewsData[tabView].Item1;
        }

        public virtual Action<TormeraTabViews> NavigateHomeAction { get; }
    }

    internal abstract class WpfTormeraTab<TView> : TormeraTabBase where TView : FrameworkElement
    {
        protected TView normalView;
        /// <summary>
        /// The state a tab takes whenever it is not the active one, both at initialization and in
        /// changeTormeraTabVisibility.
        /// </summary>
        private const Visibility inactiveTabsVisibilityState = Visibility.Collapsed;
        protected GridEx mainTab = new GridEx() { Name = "mainTab" };

        /// <summary>
        /// normalView must be assigned before this call. The tab starts collapsed and is shown only
        /// through changeTormeraTabVisibility.
        /// </summary>
        protected void InitCommonViewsSettings(TormeraTabInitializationData initData, bool hasNoInternetAvailableUserControl, Action actionAfterReconnected = null)
        {
            using (new ScopedTraceNETSafe("WpfTormeraTab.InitCommonViewsSettings"))
            {
                // The offline control is added after the normal view, so it is drawn above it in
                // the grid.
                mainTab.Children.Add(normalView);
                if (hasNoInternetAvailableUserControl)
                    mainTab.Children.Add(new NoInternetAvailableUserControl() { RelatedControl = normalView });
                // The reconnect action is registered with the global InternetStatus and is not
                // tied to this tab's visibility.
                if (actionAfterReconnected != null)
                    InternetStatus.Instance.addInternetReconnectedAction(actionAfterReconnected);
                mainTab.Visibility = inactiveTabsVisibilityState;
                initData.mainTabParent.Children.Add(mainTab);
            }
        }

        protected void InitCommonViewsSettings(TormeraTabInitializationData initData)
        {
            InitCommonViewsSettings(initData, false);
        }

        public override void changeTormeraTabVisibility(bool active)
        {
            mainTab.Visibility = active ? Visibility.Visible : inactiveTabsVisibilityState;
        }

        public override void SetHelpSection(string helpSection)
        {
            // Help is attached to mainTab, so it covers every view the tab hosts.
            Help.SetSection(mainTab, helpSection);
        }
    }

    /// <summary>
    /// A main window tab with a normal view and an optional simple view (null when the tab has none):
    /// the main window activates it, switches between its two views and hands it items to navigate to.
    /// </summary>
    internal abstract class WpfTormeraTab<TView, TSimple> : WpfTormeraTab<TView>, ITormeraTab
        where TView : FrameworkElement
        where TSimple : FrameworkElement
    {
        protected TSimple simpleView;

        /// <summary>
        /// Redeclared so that its call binds to this class's three-argument overload, which also
        /// adds the simple view, instead of the base one.
        /// </summary>
        protected new void InitCommonViewsSettings(TormeraTabInitializationData initData)
        {
            InitCommonViewsSettings(initData, false);
        }

        protected new void InitCommonViewsSettings(TormeraTabInitializationData initData, bool hasNoInternetAvailableUserControl, Action actionAfterReconnected = null)
        {
            base.InitCommonViewsSettings(initData, hasNoInternetAvailableUserControl, actionAfterReconnected);
            // simpleView must be assigned before this call to be hosted; it is added after the
            // normal view and starts collapsed.
            if (simpleView != null)
            {
                simpleView.Visibility = Visibility.Collapsed;
                mainTab.Children.Add(simpleView);
            }
        }

        public virtual void OnActivated(bool active)
        {
            changeTormeraTabVisibility(active);
            // The view reported is the main window's current selection, not one passed in by the
            // caller.
            onTabViewSwitched(MainWndStatus.Instance.CurrentTabSelection, active);
            if (normalView is BroadcastTabNormalView broadcastView)
                broadcastView.onTabActivated(active);
        }

        public virtual void onSelectionInActiveTab(TormeraTabViews tabView)
        {
            // Re-running onTabViewSwitched with activated true lets the active tab react to a view
            // change without being reactivated.
            onTabViewSwitched(tabView, true);
        }

        /// <summary>Shows the simple view instead of the normal one, or back; a tab without one keeps its view.</summary>
        public void SwitchTabView()
        {
            if (simpleView == null)
                return;

            // Decided from the simple view's state: after initialization it is collapsed, so the
            // first call shows it.
            bool showSimple = simpleView.Visibility != Visibility.Visible;
            simpleView.Visibility = showSimple ? Visibility.Visible : Visibility.Collapsed;
            normalView.Visibility = showSimple ? Visibility.Collapsed : Visibility.Visible;
        }

        public void navigateToItemOnTabActivation(object item)
        {
            navigateToItemInTabView(item, MainWndStatus.Instance.CurrentTabSelection);
        }
    }

    public class CommandMenuCaptureAudio_CanHideFilter : ItemFilter<CapturedItem>
    {
        protected override bool PassRelatedItems(IEnumerable<CapturedItem> items)
        {
            // Passes when any of the items is recorded or stopped, so a mixed selection still
            // qualifies; the delete filter below uses the same test.
            return items.Any(i => CaptureAudioTabItemStates.IsRecordedItem(i) || CaptureAudioTabItemStates.IsStoppedItem(i));
        }
    }

    public class CommandMenuCaptureAudio_CanDeleteFilter : ItemFilter<CapturedItem>
    {
        protected override bool PassRelatedItems(IEnumerable<CapturedItem> items)
        {
            return items.Any(i => CaptureAudioTabItemStates.IsRecordedItem(i) || CaptureAudioTabItemStates.IsStoppedItem(i));
        }
    }

    public class CommandMenuCaptureAudio_CanDeleteQueuedItemsFilter : ItemFilter<CapturedItem>
    {
        protected override bool PassRelatedItems(IEnumerable<CapturedItem> items)
        {
            // An empty selection fails; otherwise every item must be queued.
            if (items.Any())
                return items.All((a) => a.IsQueuedItem);
            return false;
        }
    }

    public class CommandMenuCaptureAudio_CanRemoveFromListFilter : ItemFilter<CapturedItem>
    {
        protected override bool PassRelatedItems(IEnumerable<CapturedItem> items)
        {
            // Every item must be queued or still downloading, so a single finished item makes the
            // whole selection fail.
            if (items.Any())
                return items.All((a) => CaptureAudioTabItemStates.IsQueuedItem(a) || CaptureAudioTabItemStates.IsDownloadingItem(a));
            return false;
        }
    }

    public class CommandMenuCaptureAudio_CanMoveToTopOfQueueFilter : ItemFilter<CapturedItem>
    {
        public CommandMenuCaptureAudio Parent { get; internal set; }

        protected override bool PassItem(CapturedItem item)
        {
            // Index 0 is already the top, and a missing parent, model or queue makes the
            // comparison with null false, so those items fail too.
            return CaptureAudioTabItemStates.IsQueuedItem(item) && Parent?.CaptureDataModel?.AudioDataModel?.DownloadingQueue?.GetItemIndexInQueue(item) > 0;
        }
    }

    public class CommandMenuCapture_CanMoveToTopOfQueueFilter : ItemFilter<CapturedItem>
    {
        public CommandMenuVideoMiniWindow Parent { get; internal set; }

        protected override bool PassItem(CapturedItem item)
        {
            // Only recorded videos can move; their position is looked up in the recording queue,
            // where index 0 or -1 fails.
            if (item.ItemType == CapturedItemType.RecordedVideo)
            {
                var model = (Parent?.CaptureDataModel?.VideoDataModel) as CaptureVideoDataModelBase;
                return model != null && model?.RecordingItems.QueuedItems.IndexOf(item) > 0;
            }

            return false;
        }
    }

    public class CommandMenuCapture_CanHideFilter : ItemFilter<CapturedItem>
    {
        protected override bool PassItem(CapturedItem item)
        {
            // Recorded audio or video can be hidden only once its download is no longer in
            // progress.
            return (item.ItemType == CapturedItemType.RecordedAudio || item.ItemType == CapturedItemType.RecordedVideo) && !item.TormeraItem.IsDownloading;
        }
    }
}
