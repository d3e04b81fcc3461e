// ReSharper disable CheckNamespace

using TormeraComponents;
using TormeraComponents.TormeraServerAPI;
using Podcast;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo
{
    public partial class PodcastsUserControl: BroadcastTabNormalView, IBroadcastTabView
    {
        /// <summary>
        /// Backs IsVideoPodcasts with a bool dependency property that defaults to false.
        /// </summary>
        public static readonly DependencyProperty IsVideoPodcastsProperty = DependencyProperty.Register("IsVideoPodcasts"
            , typeof(bool), typeof(CommonStatusControlsGrid), new FrameworkPropertyMetadata(false));

        private PodcastBusinessLogic businessLogic = PodcastBusinessLogic.Instance;
        private PlayListForListBoxImpl podcastsPlayList;
        /// <summary>
        /// These three menus are declared as resources and fetched once in the constructor, because
        /// the handlers below read and update their items.
        /// </summary>
        private ContextMenu contextMenuBrowseViewSettings, contextMenuSort, contextMenuOrderDirection;

        #region PodcastUserControl

        public PodcastsUserControl()
        {
            using (var h = new ScopedTraceNETSafe("PodcastsUserControl ctor"))
            {
                using (var h1 = new ScopedTraceNETSafe("PodcastsUserControl.InitializeComponent", this))
                {
                    using (var h2 = new ScopedTraceNETSafe("InitializeComponent", this))
                    {
                        InitializeComponent();
                    }
                }

                // The lookups run after InitializeComponent because the resources only exist once
                // the markup has loaded.
                contextMenuBrowseViewSettings = GUIUtils.GetResource("contextMenuBrowseViewSettings", Resources) as ContextMenu;
                contextMenuSort = (ContextMenu)GUIUtils.GetResource("contextMenuSort", Resources);
                contextMenuOrderDirection = (ContextMenu)GUIUtils.GetResource("contextMenuOrderDirection", Resources);

                // initBroadcastTab runs before initialize, which relies on the menus fetched just
                // above.
                initBroadcastTab();
                initialize();
            }
        }

        #endregion

        #region Scrollable Header

        /// <summary>
        /// Runs from OnLoaded, once the named elements exist. The toolbar serves as the scrolling
        /// header, and the breadcrumbs and headline size themselves to its height.
        /// </summary>
        private void initScrollableHeader()
        {
            // work-around to make the two grids synchron:
            this.scrollableHeader.SetHeader(toolbar_podcasts);
            breadcrumbsControl.TextHeightAdjustingControl = toolbar_podcasts;
            this.programDetailHeadline.HeightAdjustingControl = toolbar_podcasts;

            this.scrollableHeader.SetScrollableContent(this.listBoxPodcasts);
            this.scrollableHeader.SetHeaderBackground(this.scrollableHeaderBgPlaceHolder);
        }

        #endregion

        #region Private Methods
        
        public bool IsVideoPodcasts
        {
            get { return (bool)GetValue(IsVideoPodcastsProperty); }
            set { SetValue(IsVideoPodcastsProperty, value); }
        }

        /// <summary>
        /// The order matters here. The business logic receives this view and its data model first.
        /// The playlist is built and attached to the list box before initListBox receives both of
        /// them.
        /// </summary>
        private void initialize()
        {
            IsVideoPodcasts = true;
            
            businessLogic.setTabView(this);

            this.setBroadcastTabBL(businessLogic, businessLogic.DataModel);
            DataContext = businessLogic.DataModel;
            // A ContextMenu does not inherit the control's DataContext because it sits outside the
            // visual tree, so its DataContext is set explicitly.
            this.contextMenuBrowseViewSettings.DataContext = businessLogic.DataModel;

            podcastsPlayList = new PlayListForListBoxImpl("Podcasts", "MultiSelectionItemDisplayData_Summary_Podcasts", this.listBoxPodcasts);
            CommonPlayListImpl.SetPlayList(this.listBoxPodcasts, podcastsPlayList);
            // Set after SetPlayList, so the flag changes the playlist instance that is already
            // attached to the list box.
            podcastsPlayList.IsTormeraServerList = true;
            podcastsPlayList.setLivingItemSetter(businessLogic);
       
            businessLogic.initListBox(this.listBoxPodcasts, podcastsPlayList);
            
            // The callback passed with each menu lets the checked marks be brought back in line
            // with the data model.
            buttonSort.attachContextMenu(contextMenuSort, this.updateSortMethodsMenuItemsCheckedState);
            updateSortOrderButtonTooltip();

            this.toggleButtonTabOptions.attachContextMenu(contextMenuBrowseViewSettings);
            buttonOrderDirection.attachContextMenu(this.contextMenuOrderDirection, this.updateEpisodesOrderDirectionMenuItemsCheckedState);
        }

        /// <summary>
        /// Every sort item's Tag must be an ItemsOrderType, or the cast throws. The header of the
        /// first match fills the tooltip format. If nothing matches, the tooltip is left unchanged.
        /// </summary>
        void updateSortOrderButtonTooltip()
        {
            foreach (MenuItem item in contextMenuSort.Items)
            {
                if ((ItemsOrderType)item.Tag == businessLogic.DataModel.CurrentItemOrderType)
                {
                    buttonSort.ToolTip = string.Format(GUIUtils.GetStringResource("listHeader_sortOrder_tt"), item.Header.ToString());
                    break;
                }
            }
        }

        void updateSortMethodsMenuItemsCheckedState()
        {
            foreach (MenuItem item in contextMenuSort.Items)
            {
                // Checks the item whose tag equals the current order type and unchecks every other
                // item, so at most one mark shows per value.
                item.IsChecked = businessLogic.DataModel.CurrentItemOrderType == (ItemsOrderType)item.Tag;
            }
        }

        void updateEpisodesOrderDirectionMenuItemsCheckedState()
        {
            foreach (MenuItem item in contextMenuOrderDirection.Items)
            {
                item.IsChecked = (businessLogic.DataModel.EpisodesOrderDirection == (EpisodesOrderDirectionType)item.Tag);
            }
        }

        #endregion
        #region Events

        /// <summary>
        /// Both command menus are optional resources. A missing one makes TryFindResource return
        /// null and is skipped. Both menus act on the same podcast playlist.
        /// </summary>
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // init the contextMenu:
            var contextMenu = TryFindResource("listBoxPodcastsCommandMenu") as CommandMenuPodcasts;
            if (contextMenu != null)
            {
                contextMenu.initCommandMenu(podcastsPlayList);
            }

            // init the contextMenu:
            var currentPodcastCommandMenu = TryFindResource("currentPodcastCommandMenu") as CommandMenuPodcasts;
            if (currentPodcastCommandMenu != null)
            {
                currentPodcastCommandMenu.initCommandMenu(podcastsPlayList);
            }

            this.initScrollableHeader();
        }

        private void OnBroadcastNavigateCommand(object sender, System.Windows.Input.ExecutedRoutedEventArgs args)
        {
            // Asks the server to go to the parent level, passing on the command's parameter as it
            // was received.
            BroadcastBusinessLogic.requestToServer(ServerRequestType.eGoToParent, args.Parameter);
        }

        void selectionChangePodcasts(object sender, SelectionChangedEventArgs e)
        {
            // reset audials concept data
            TormeraConcept.resetCurrentTormeraConcept();
        }

        void clickStopAutoUpdate(object sender, RoutedEventArgs e)
        {
            AllSubscribedPodcasts.Instance.onPauseAutoUpdateToggled();
        }

        void clickOpenLanguageFilter(object sender, RoutedEventArgs e)
        {
            PodcastLanguageFilter filter = new PodcastLanguageFilter();
            // ShowDialog returns null or false when the dialog is cancelled, and
            // GetValueOrDefault(false) treats both as "no change".
            bool? result = filter.ShowDialog();

            if (result.GetValueOrDefault(false))
            {
                businessLogic.UpdateLanguageFilter();
            }
        }

        void clickPinUnpinCurrentView(object sender, RoutedEventArgs e)
        {
            // Acts on the current view, not on a label. It pins when the button state equals the
            // white section-3 value and unpins otherwise.
            this.pinUnpin(false, businessLogic.DataModel.PinnedButtonState == ePinnedButtonState.ePinnedAsSection3ButtonStateWhite);
        }

        private void pinUnpin(bool selectedLabel, bool setPin)
        {
            // The warning appears only when pinning, not when unpinning.
            if (setPin)
                UserConfirmationDialogs.AskPinDlg.ShowWarning();

            if (selectedLabel)
            {
                // If no label item is selected, nothing happens at all, and no call is made.
                if (listBoxPodcasts.SelectedItem is BroadcastLabelItem)
                {
                    businessLogic.pinUnpinCurrentViewOrLabel((listBoxPodcasts.SelectedItem as BroadcastLabelItem).ItemID, setPin);
                }
            }
            else
            {
                // A null ID makes the business logic act on the current view instead of a label.
                businessLogic.pinUnpinCurrentViewOrLabel(null, setPin);
            }
        }

        protected override double getListBoxParentActualWidth()
        {
            return listBody_podcasts.ActualWidth;
        }

        protected override bool isCurrentTilesModeWithoutLeftSide()
        {
            // Returns false while businessLogic is null. It returns true only outside the detail
            // view and with the two-column view on.
            return businessLogic != null && !businessLogic.DataModel.IsPodcastDetailView && businessLogic.DataModel.IsTwoColumnsViewOn;
        }

        #endregion

        #region SubViews

        void IBroadcastTabView.setSelectedItem(object item)
        {
            // Clearing the selection first means exactly one item stays selected, even in
            // multi-selection mode.
            listBoxPodcasts.SelectedItems.Clear();
            listBoxPodcasts.SelectedItems.Add(item);
            listBoxPodcasts.SelectedItem = item;

            // After the selection changes, the display list is switched to this tab's playlist.
            ItemDisplayAndPlayerBusinessLogic.changeDisplayList(podcastsPlayList);
        }

        void IBroadcastTabView.focus()
        {
            // Background priority delays the focus until work of higher priority, such as layout,
            // has run.
            UIDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                this.listBoxPodcasts.Focus();
            }));
        }

        void IBroadcastTabView.ResetToTop()
        {
            // Invoke is synchronous, so the header is already scrolled to the top when this call
            // returns, whichever thread made it.
            UIDispatcher.Invoke(new Action(() =>
            {
                this.scrollableHeader.resetToTop();
            }));
        }

        private void breadcrumbsControl_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as BreadcrumbsControl)?.SetHandler(businessLogic);
        }

        private void clickSortOrderMenuItem(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                // The menu item's Tag holds the order type. The tooltip and the view are then
                // updated to match.
                businessLogic.DataModel.CurrentItemOrderType = (ItemsOrderType)(sender as MenuItem).Tag;
                this.updateSortOrderButtonTooltip();
                this.refreshCurrentView();
            }
        }

        private void clickOrderDirection(object sender, RoutedEventArgs e)
        {
            if (sender is MenuItem)
            {
                // The checked marks are refreshed right away, before the view is reloaded in the
                // new direction.
                businessLogic.DataModel.EpisodesOrderDirection = (EpisodesOrderDirectionType)(sender as MenuItem).Tag;
                this.updateEpisodesOrderDirectionMenuItemsCheckedState();
                this.refreshCurrentView();
            }
        }
        #endregion

        #region HomeRelevant
        private void buttonHomeFromDetailView_Click(object sender, RoutedEventArgs e)
        {
            this.businessLogic.navigateHome();
        }

        #endregion

        private void GoToMyLibrary_Click(object sender, RoutedEventArgs e)
        {
            GUITabSelector.Instance.selectTab(ManagedInterfaces.TormeraTabViews.PodcastFavorites);
        }
    }
}
