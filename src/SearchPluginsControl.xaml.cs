/*
 * A WPF user control that lists search plugins and expects a SearchResultFilter as its
 * DataContext. The constructor sets up a shared connect/disconnect command, subscribes to plugin
 * state changes so the filter is refreshed, and wires a drag-and-drop manager to the list. During
 * a drag, DragDropManager_GetDragTarget stores the source and destination indices in two fields,
 * and DragDropManager_OnDrop passes those fields to filter.MovePlugin, so a drop uses whatever the
 * last target computation left. PluginItem_Loaded links each wrapper to its plugin object by name,
 * and pluginOptionsButton_Click later uses that link to open the recording options popup.
 */
using BelsaTra.Utils;
using SearchMusic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using DragDropManager;
using ManagedInterfaces;
using CytaRo.Plugins.Model;
using TormeraCapture.Plugins;
using TormeraComponents.Utils;
using BelsaTra.RSControls;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for SearchPluginsControl.xaml
    /// </summary>
    public partial class SearchPluginsControl : UserControl
    {
        public static readonly DependencyProperty IsInWishSettingsProperty =
           DependencyProperty.Register("IsInWishSettings", typeof(bool), typeof(SearchPluginsControl), new PropertyMetadata(false));

        public bool IsInWishSettings
        {
            get { return (bool)GetValue(IsInWishSettingsProperty); }
            set { SetValue(IsInWishSettingsProperty, value); }
        }

        public static readonly DependencyProperty IsUnskinnedProperty =
            DependencyProperty.Register("IsUnskinned", typeof(bool), typeof(SearchPluginsControl));

        public bool IsUnskinned
        {
            get { return (bool)GetValue(IsUnskinnedProperty); }
            set { SetValue(IsUnskinnedProperty, value); }
        }

        /// <summary>
        /// Called through the plugins StateNotifier. It does nothing while the control is hidden,
        /// and otherwise passes RefreshEverything to UIDispatcher.BeginInvoke rather than calling
        /// it from inside the notifier callback.
        /// </summary>
        private void OnPluginsStateChanged()
        {
            if (IsVisible)
            {
                SearchResultFilter filter = DataContext as SearchResultFilter;
                if (filter != null)
                {
                    UIDispatcher.BeginInvoke(filter.RefreshEverything);
                }
            }
        }

        public SearchPluginsControl()
        {
            InitializeComponent();
            // The command is a static on SearchPluginWrapper, so the first control instance
            // creates it and later instances reuse it. It can execute only for a non-null plugin,
            // and it flips the connection state by passing the negation of IsConnected.
            if (SearchPluginWrapper.ConnectDisconnectLocalPluginCommand == null)
            {
                SearchPluginWrapper.ConnectDisconnectLocalPluginCommand = new RelayCommand<ILocalPlayerPluginManaged>(
                    (p) =>
                    {
                        PluginDialogsManager.Instance.ChangePluginConnectionState(p, !p.IsConnected, true);
                    },
                    (p) =>
                    {
                        return p != null;
                    });
            }
            PluginDialogsManager.Instance.PluginsViewModel.StateNotifier.AddListener(OnPluginsStateChanged);
            var dd = new ListViewDragDropManager<SearchPluginWrapper>(PluginsListBox, "Plugins");
            // The MyMusic entry cannot be picked up. DragDropManager_GetDragTarget also rejects it
            // as a target, so it keeps its position in the list.
            dd.IsSelectedItemDraggable += ((DragInfo d) => { return d.SourceItem != SearchPluginWrapper.MyMusicInstance; });
            dd.GetDragTarget += DragDropManager_GetDragTarget;
            dd.OnDrop += DragDropManager_OnDrop;
        }

        /// <summary>
        /// Runs as each list item loads and matches the wrapper to a plugin by PluginName. A local
        /// player plugin is checked first; a general plugin is attached only when it supports
        /// different content retrieving modes. With no match the wrapper is left unchanged, and its
        /// options button then has nothing to open.
        /// </summary>
        private void PluginItem_Loaded(object sender, RoutedEventArgs e)
        {
            var item = (sender as FrameworkElement).DataContext;
            SearchPluginWrapper wrapper = item as SearchPluginWrapper;
            if (wrapper != null)
            {
                MultiPluginsModel model = PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsViewModel.MultiPlugins;
                ILocalPlayerPluginManaged localPlayerPlugin = model.AllLocalPlugins.FirstOrDefault(p => p.PluginName == wrapper.Name);
                if (localPlayerPlugin != null)
                {
                    wrapper.LocalPlayerPluginManaged = localPlayerPlugin;
                }
                else
                {
                    IPluginManaged plugin = model.AllPlugins.FirstOrDefault(p => p.PluginName == wrapper.Name);
                    if (plugin != null && plugin.SupportsDifferentContentRetrievingModes)
                    {
                        wrapper.PluginManaged = plugin;
                    }
                }
            }
        }

        /// <summary>
        /// Prefers the local player plugin over the general plugin. When neither was attached in
        /// PluginItem_Loaded, no popup is shown; otherwise the clicked button is passed to the
        /// popup call together with the options.
        /// </summary>
        private void pluginOptionsButton_Click(object sender, RoutedEventArgs e)
        {
            SearchPluginWrapper wrapper = (sender as FrameworkElement).DataContext as SearchPluginWrapper;
            if (wrapper != null)
            {
                PluginRecordingOptions options = null;
                if (wrapper.LocalPlayerPluginManaged != null)
                {
                    options = new PluginRecordingOptions(wrapper.LocalPlayerPluginManaged);
                }
                else
                {
                    if (wrapper.PluginManaged != null)
                    {
                        options = new PluginRecordingOptions(wrapper.PluginManaged);
                    }
                }
                if (options != null)
                {
                    PluginDialogsManager.Instance.ShowPluginRecordingOptionsPopup(options, sender as Button);
                }
            }
        }

        /// <summary>
        /// This handler and the next three forward to the filter and do nothing when the
        /// DataContext is not a SearchResultFilter.
        /// </summary>
        private void buttonSelectAll_Click(object sender, RoutedEventArgs e)
        {
            var filter = DataContext as SearchResultFilter;
            if (filter != null)
            {
                filter.SelectAll();
            }
        }

        private void buttonSelectNone_Click(object sender, RoutedEventArgs e)
        {
            var filter = DataContext as SearchResultFilter;
            if (filter != null)
            {
                filter.SelectNone();
            }
        }

        private void buttonSelectAllWebsites_Click(object sender, RoutedEventArgs e)
        {
            var filter = DataContext as SearchResultFilter;
            if (filter != null)
            {
                filter.SelectAllWebsites();
            }
        }

        private void buttonResetPluginsOrderToDefault_Click(object sender, RoutedEventArgs e)
        {
            var filter = DataContext as SearchResultFilter;
            if (filter != null)
            {
                filter.ResetPluginsOrderToDefault();
            }
        }

        /// <summary>
        /// Both fields are written by DragDropManager_GetDragTarget and read by
        /// DragDropManager_OnDrop.
        /// </summary>
        private int currentIndex;
        private int targetIndex;
        private DragInfo.eDropTarget DragDropManager_GetDragTarget(DropInfo dropInfo)
        {
            // Reset before any checks so that a rejected target does not keep the index from an
            // earlier hover.
            targetIndex = -1;
            SearchPluginWrapper sourceItem = dropInfo.DragInfo.SourceItem as SearchPluginWrapper;
            SearchPluginWrapper targetItem;
            // The target is rejected when either item is not a wrapper, when an item is dropped on
            // itself, or when either end is the MyMusic entry.
            if (sourceItem == null
                || (targetItem = dropInfo.TargetItem as SearchPluginWrapper) == null
                || sourceItem == targetItem
                || sourceItem == SearchPluginWrapper.MyMusicInstance
                || targetItem == SearchPluginWrapper.MyMusicInstance)
            {
                return DragInfo.eDropTarget.NotSet;
            }
            // Indices are positions among the wrappers only, taken in the target collection's
            // order.
            List<SearchPluginWrapper> targetCollection = dropInfo.TargetCollection.OfType<SearchPluginWrapper>().ToList();
            this.currentIndex = targetCollection.IndexOf(sourceItem);
            int itemIndex = targetCollection.IndexOf(targetItem);
            // The target index is adjusted as if the source were already removed. For example,
            // with the source at 1 and the target at 4, itemIndex becomes 3, so dropping above
            // gives 3 and dropping below gives 4. With the source at 4 and the target at 1,
            // itemIndex stays 1, giving 1 above or 2 below.
            if (itemIndex > this.currentIndex)
            {
                itemIndex--;
            }
            if (dropInfo.DropSourceItemPosition == DropInfo.eDropSourceItemPosition.AboveDropTarget)
            {
                this.targetIndex = itemIndex;
            }
            else
            {
                this.targetIndex = itemIndex + 1;
            }
            return DragInfo.eDropTarget.SortIntoList;
        }

        private void DragDropManager_OnDrop(DropInfo dropInfo)
        {
            // Uses the currentIndex and targetIndex left by the most recent
            // DragDropManager_GetDragTarget call.
            var filter = DataContext as SearchResultFilter;
            if (filter != null)
            {
                filter.MovePlugin(currentIndex, targetIndex);
            }
        }

        public Style ListStyle
        {
            get
            {
                return (Style)GetValue(ListStyleProperty);
            }
            set
            {
                SetValue(ListStyleProperty, value);
            }
        }
        public static readonly DependencyProperty ListStyleProperty =
           DependencyProperty.Register("ListStyle", typeof(Style), typeof(SearchPluginsControl));

        public Style SecondaryTextStyleStyle
        {
            get
            {
                return (Style)GetValue(SecondaryTextStyleProperty);
            }
            set
            {
                SetValue(SecondaryTextStyleProperty, value);
            }
        }
        public static readonly DependencyProperty SecondaryTextStyleProperty =
            DependencyProperty.Register("SecondaryTextStyle", typeof(Style), typeof(SearchPluginsControl));
    }
}
