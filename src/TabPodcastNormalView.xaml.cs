/*
 * Code-behind for a podcast browsing tab that ties its list box, search control and command menus
 * to a PodcastBusinessLogic instance. The constructor loads the XAML, looks up the settings
 * context menu and registers the list with the broadcast tab base. SetBusinessLogic then gives the
 * view, the playlist and both command menus the same business logic and data model. The click
 * handlers use businessLogic without a null check, so that call must come first. Server requests
 * go through the doServerRequest override to the business logic.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using TormeraComponents;
using Podcast;
using BelsaTra.BaseServices.DebugUtils;
using SolneTor;
using BelsaTra.Utils;

namespace CytaRo
{
    public partial class TabPodcastNormalView : BroadcastTabNormalView, IBroadcastTabView
    {
        public TabPodcastNormalView()
        {
            using (new ScopedTraceNET("TabPodcastNormalView ctor"))
            {
                using (new ScopedTraceNETSafe("TabPodcastNormalView.InitializeComponent", this))
                using (new ScopedTraceNETSafe("InitializeComponent", this))
                    InitializeComponent();
                // The as cast gives null when the resource is missing or is not a ContextMenu;
                // SetBusinessLogic and the menu button handler use this field directly.
                contextMenuBrowseViewSettings = GUIUtils.GetResource("contextMenuBrowseViewSettings", Resources) as ContextMenu;
                initBroadcastTab(searchControl, listBoxPodcasts, 750);
            }
        }

        public void SetBusinessLogic(PodcastBusinessLogic businessLogic)
        {
            // The field is set before the list box and tab view are passed on, so the handlers and
            // overrides below can reach the business logic once this returns.
            this.businessLogic = businessLogic;
            businessLogic.setListBox(listBoxPodcasts);
            businessLogic.setTabView(this);
            // The view and broadcastDataModel share one DataModel instance, and the settings menu
            // gets it too, because a ContextMenu's DataContext is set here directly.
            DataContext = businessLogic.DataModel;
            broadcastDataModel = businessLogic.DataModel;
            contextMenuBrowseViewSettings.DataContext = businessLogic.DataModel;

            // The playlist wraps the same list box as the business logic; setPlaylist and
            // setLivingItemSetter link the two in both directions.
            podcastsPlayList = new PlayListForListBoxImpl(
                                "PODCAST PODCASTS",
                                @"MultiSelectionItemDisplayData_Summary_Podcasts",
                                listBoxPodcasts,
                                null);
            podcastsPlayList.IsTormeraServerList = true;
            businessLogic.setPlaylist(podcastsPlayList);
            podcastsPlayList.setLivingItemSetter(businessLogic);
            // Both command menus get the same logic and playlist; the helper skips a menu that is
            // null.
            SetBusinessLogic(listBoxPodcastsCommandMenu, businessLogic, podcastsPlayList);
            SetBusinessLogic(CurrentPodcastCommandMenu, businessLogic, podcastsPlayList);
        }

        private void SetBusinessLogic(CommandMenuPodcasts commandMenu, PodcastBusinessLogic businessLogic, PlayListForListBoxImpl playList) {
            if (commandMenu != null) {
                commandMenu.BusinessLogic = businessLogic;
                commandMenu.PlayList = playList;
            }
        }

        /// <summary>
        /// The routed command's parameter is passed on unchanged as the browse target.
        /// </summary>
        private void OnBroadcastNavigateCommand(object sender, ExecutedRoutedEventArgs args)
        {
            requestToServer(ServerRequestType.ENT_BrowseAll, args.Parameter);
        }


        #region public interface

        public void Navigate(PodcastItem item)
        {
            requestToServer(ServerRequestType.ENT_BrowseAll, item);
        }


        #endregion

        #region private implementation

        private void clickHomeBrowser(object sender, RoutedEventArgs e)
        {
            // The current concept is reset before the categories are requested, so the home view
            // does not start from the concept of the earlier selection.
            TormeraConcept.resetCurrentTormeraConcept();
            requestToServer(ServerRequestType.ENT_GetCategories);
        }


        ContextMenu contextMenuBrowseViewSettings;
        PlayListForListBoxImpl podcastsPlayList = null;
        PodcastBusinessLogic businessLogic = null;
        ContextMenu currentSettingsContextMenu = null;

        private void selectionChangePodcasts(object sender, SelectionChangedEventArgs e)
        {
            TormeraConcept.resetCurrentTormeraConcept();
        }

        private void clickAutoUpdate(object sender, RoutedEventArgs e)
        {
            businessLogic.toggleSubscribeDetailView();
        }

        private void clickBackBrowser(object sender, RoutedEventArgs e)    // Back browser of the selection
        {
            TormeraConcept.resetCurrentTormeraConcept();
            businessLogic.NavigateBack();
        }

        /// <summary>
        /// The handler flips the toggle state itself on mouse down and opens or closes the menu to
        /// match.
        /// </summary>
        private void openPodcastsContextMenuLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            buttonOpenPodcastsContextMenu.IsChecked = !buttonOpenPodcastsContextMenu.IsChecked.Value;
            currentSettingsContextMenu = contextMenuBrowseViewSettings;
            if (buttonOpenPodcastsContextMenu.IsChecked.Value)
            {
                currentSettingsContextMenu.PlacementTarget = buttonOpenPodcastsContextMenu;
                currentSettingsContextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;

                // StaysOpen stays true while the button is held; the mouse-up handler sets it back
                // to false, so a later click elsewhere closes the menu.
                currentSettingsContextMenu.StaysOpen = true;

                currentSettingsContextMenu.IsOpen = true;

                // The handler is declared as null first so the lambda can refer to itself and
                // unsubscribe; each opening adds one handler, and it runs once.
                RoutedEventHandler contextMenuClosedEventHandler = null;

                contextMenuClosedEventHandler = (senderObj, eventArgs) =>
                {
                    currentSettingsContextMenu.Closed -= contextMenuClosedEventHandler;
                    // Closing the menu by any route unchecks the button, so the next mouse down
                    // opens it again.
                    buttonOpenPodcastsContextMenu.IsChecked = false;
                };
                currentSettingsContextMenu.Closed += contextMenuClosedEventHandler;
            }
            else
            {
                currentSettingsContextMenu.IsOpen = false;
            }

        }

        private void openPodcastsContextMenuLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            buttonOpenPodcastsContextMenu.ReleaseMouseCapture();
            // currentSettingsContextMenu stays null until the first mouse down has run.
            if (currentSettingsContextMenu != null)
            {
                currentSettingsContextMenu.StaysOpen = false;
            }
        }

        private void clickCancelSubscribedPodcastsRecording(object sender, RoutedEventArgs e)
        {
            MessageBoxResult msgboxResult = MessageBox.Show(
                Application.Current.MainWindow,
                GUIUtils.GetStringResource("IDS_PODCASTS_MESSAGE_CANCELALLSUBSCRIPTIONS"),
                Application.Current.MainWindow.Title,
                MessageBoxButton.YesNo,
                MessageBoxImage.Question);

            // Subscriptions are cancelled only on Yes; No leaves them unchanged.
            if (msgboxResult == MessageBoxResult.Yes)
                businessLogic.CancelSubscribedPodcastsRecording();
        }

        private void clickContinueAutoUpdate(object sender, RoutedEventArgs e)
        {
            businessLogic.ContinueAutoUpdate();
        }

        private void clickStopAutoUpdate(object sender, RoutedEventArgs e)
        {
            businessLogic.StopAutoUpdate();
        }

        private void clickOpenLanguageFilter(object sender, RoutedEventArgs e)
        {
            // The dialog starts with the current three config values.
            PodcastLanguageFilter podcastLanguageFilter = new PodcastLanguageFilter();
            podcastLanguageFilter.PrimaryLanguage = businessLogic.Config.PrimaryLanguage;
            podcastLanguageFilter.IsSecondaryLanguageActive = businessLogic.Config.IsSecondaryLanguageActive;
            podcastLanguageFilter.SecondaryLanguage = businessLogic.Config.SecondaryLanguage;
            podcastLanguageFilter.ShowDialog();
            // DialogResult is null or false when the dialog is cancelled or closed, so the config
            // changes only on confirmation. UpdateLanguageFilter runs after all three values are
            // written.
            if (podcastLanguageFilter.DialogResult.HasValue && podcastLanguageFilter.DialogResult.Value) {
                businessLogic.Config.PrimaryLanguage = podcastLanguageFilter.PrimaryLanguage;
                businessLogic.Config.IsSecondaryLanguageActive = podcastLanguageFilter.IsSecondaryLanguageActive;
                businessLogic.Config.SecondaryLanguage = podcastLanguageFilter.SecondaryLanguage;
                businessLogic.UpdateLanguageFilter();
            }
        }

        private void clickPinUnpinCurrentView(object sender, RoutedEventArgs e)
        {
            // True when the data model reports the view as unpinned; that flag is passed to
            // pinUnpin as its second argument.
            bool isCurrentViewUnpinned = businessLogic.DataModel.PinnedButtonState == PinnedButtonStates.ePBS_Unpinned;
            pinUnpin(false, isCurrentViewUnpinned);
        }
        private void InformAboutCategoryPinning()
        {
            if(businessLogic.CommonConfig.getShowPinCategoriesWarningMessage()){
                CytaRo.UserConfirmationDialogs.AskPinDlg dlg = new CytaRo.UserConfirmationDialogs.AskPinDlg();
                dlg.ShowDialog();
                // The flag is saved as the inverse of DontAskAgain, so ticking it stops the dialog
                // from showing again.
                businessLogic.CommonConfig.setShowPinCategoriesWarningMessage(!dlg.DontAskAgain);
            }
        }

        #endregion

        protected override void doServerRequest(ServerRequestType requestType, object parameter = null)
        {
            businessLogic.doServerRequest(requestType, parameter);
        }

        #region override for commonView

        protected override double getListBoxParentActualWidth()
        {
            return parentOfPodcastsListBox.ActualWidth;
        }

        protected override bool isCurrentTilesModeWithoutLeftSide()
        {
            // Returns false before SetBusinessLogic has run; otherwise it returns true only when
            // the two-column view is on and the podcast detail view is not shown.
            return (businessLogic != null) ? (!businessLogic.DataModel.IsPodcastDetailView && businessLogic.DataModel.IsTwoColumnsViewOn) : false;
        }

        #endregion

        #region implementation of ITabViewController

        public override void navigateToItemOnTabActivation(object item)
        {
            // The base class handles activation first, then the item is browsed.
            base.navigateToItemOnTabActivation(item);
            doServerRequest(ServerRequestType.ENT_BrowseAll, item);
        }

        #endregion

        private void comboBoxAudioVideo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Acts only when one item replaces another. On the first selection nothing is removed
            // (0 removed, 1 added), so no request is sent.
            if (e.RemovedItems.Count == 1 && e.AddedItems.Count == 1)
            {
                requestToServer(ServerRequestType.ENT_ChangeCountryAndGetCategories);
            }
        }

        #region IBroadcastTabView Members

        void IBroadcastTabView.setSelectedItem(object item)
        {
            // Clearing first leaves the given item as the only selection, even in multi-select
            // mode.
            listBoxPodcasts.SelectedItems.Clear();
            listBoxPodcasts.SelectedItems.Add(item);
            listBoxPodcasts.SelectedItem = item;
            // Makes this tab's playlist the global current display list.
            GlobalItemDisplayDataModel.Instance.CurrentDisplayList = podcastsPlayList;
        }

        void IBroadcastTabView.focus()
        {
            // Focus is queued at Background priority, so it runs after pending work of higher
            // priority, such as layout, has been handled.
            UIDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
        {
            listBoxPodcasts.Focus();
        }));
        }

        #endregion
    }
}
