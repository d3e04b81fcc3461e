/*
 * Runs the TV tab's main view. It binds to the business logic's data model, wraps the program list
 * box in a playlist, and manages the sort and settings context menus. User actions are routed to
 * the business logic through requestToServer, whose override refreshes the country list once
 * before the first server request. The view also plays items in the browser for the global player
 * and exposes user station import to other assemblies through a callback that first switches to
 * the TV tab. A converter passes only TVProgramItem values through to bindings.
 */
using System;
using System.Windows.Input;


using ManagedInterfaces;

using BelsaTra.BaseServices;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using BelsaTra.Utils;

using TVPrograms;
using GlobalPlayer;

using System.Windows;

using CefSharp;
using SolneTor;
using BelsaTra.TaskDialog;
using TormeraComponents;
using Capture;
using System.Windows.Controls;
using System.Windows.Threading;


namespace CytaRo
{
    public partial class TabTVNormalView : BroadcastTabNormalView, IBroadcastTabView, GlobalPlayer.ICustomLivePlayer
    {
        #region private data
        private TVProgramsBusinessLogic businessLogic = null;
        private TVProgramsDataModel dataModel = null;
        private PlayListForListBoxImpl tvPlayList = null;
        private ContextMenu contextMenuSettings;
        private ContextMenu contextMenuSort;
        /// <summary>
        /// Set on the first server request, right after the countries are refreshed. Until then,
        /// country combo selection changes are ignored, so loading the list does not trigger
        /// refreshes.
        /// </summary>
        private bool areCountriesInitialized;
        #endregion

        public TabTVNormalView()
        {
            using (new ScopedTraceNET("TabTVNormalView ctor"))
            {
                using(new ScopedTraceNETSafe("TabTVNormalView.InitializeComponent", this))
                {
                    using (new ScopedTraceNETSafe("InitializeComponent", this))
                    {
                        InitializeComponent();
                    }
                }

                // Both menus come from the view's resources. The sort menu's items are later cast
                // to MenuItem and their Tag to ItemsOrderType, so each item must be a MenuItem
                // tagged with an ItemsOrderType.
                contextMenuSettings = GUIUtils.GetResource("contextMenuSettings", Resources) as ContextMenu;
                contextMenuSort = GUIUtils.GetResource("contextMenuSort", Resources) as ContextMenu;
                
                initBroadcastTab(searchControl, listBoxTVPrograms, 750);
            }
        }

        #region IBroadcastTabView and ICustomLivePlayer
        /// <summary>
        /// The handlers dereference businessLogic and dataModel, which stay null until this runs.
        /// It stores the logic, registers this view with it, and makes its data model both the
        /// binding context and the base class's broadcast data model.
        /// </summary>
        public void setBusinessLogic(TVProgramsBusinessLogic businessLogic)
        {
            this.businessLogic = businessLogic;
            businessLogic.setTabView(this);
            this.DataContext = businessLogic.DataModel;

            dataModel = businessLogic.DataModel;
            broadcastDataModel = businessLogic.DataModel;

            // The playlist wraps the program list box and takes the business logic as its living
            // item setter. setSelectedItem later publishes it as the global current display list.
            tvPlayList = new PlayListForListBoxImpl("TV TV", "MultiSelectionItemDisplayData_Summary_TVPrograms", listBoxTVPrograms, this);
            tvPlayList.IsTormeraServerList = true;
            tvPlayList.setLivingItemSetter(businessLogic);
            // attach checked behavior to the list box items context menu for sorting:
            buttonSort.attachContextMenu(contextMenuSort, updateSortMethodsMenuItemsCheckedState);

            // Runs once here so the sort button tooltip shows the data model's initial order
            // before any menu click.
            updateSortOrderButtonTooltip();
            
            // The command menu gets the logic and playlist only when the element exists.
            if (commandMenuTV != null)
            {
                commandMenuTV.BusinessLogic = this.businessLogic;
                commandMenuTV.PlayList = tvPlayList;
            }
            // The delegate reads the URL from the config instance each time it runs instead of
            // capturing the current value.
            UserTVHelper.GetPlayerUrl = () => TVPlayConfigModel.Instance.URL;
            // register ImportUserTV function here, that we don't expose unhandled often used object implementations outside of the current assembly:
            TormeraComponents.CytaRoCallbacks.Action_ImportUserTv = ImportUserTVFile;
            // A file queued before this view was set up is imported now. ImportUserTVFile defers
            // the actual work to the dispatcher.
            if(TabTVImportUserStationsWindow.FileToImportFirstTime != null) ImportUserTVFile(TabTVImportUserStationsWindow.FileToImportFirstTime);
        }

        
        public TVProgramsBusinessLogic getBusinessLogic()
        {
            return businessLogic;
        }
        
        public void setCaptureVideoDataModel(ICaptureVideoDataModel dm)
        {
            dataModel.VideoCaptureDataModel = dm;
        }

        
        public void Navigate(TVProgramItem tvProgramItem)
        {
            requestToServer(ServerRequestType.SRT_Navigate, tvProgramItem);
        }
        
        #endregion
        #region EventHandlers
        private void buttonHome_Click(object sender, RoutedEventArgs e)
        {
            TormeraConcept.resetCurrentTormeraConcept();
            navigateHome();
        }

        private void buttonBack_Click(object sender, RoutedEventArgs e)
        {
            TormeraConcept.resetCurrentTormeraConcept();
            this.businessLogic.navigateBack();
        }

        private void OnBroadcastNavigateCommand(object sender, ExecutedRoutedEventArgs args)
        {
            requestToServer(ServerRequestType.SRT_Navigate, args.Parameter);
        }

        private void clickToggleTwoColumnsView(object sender, RoutedEventArgs e)
        {
            businessLogic.navigateInSameView();
        }

        private void comboBoxleftViewFilterType_SourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            if (e.Property == WPFComboBox.SelectedValueProperty)
            {
                businessLogic.changeFilterType();
            }
        }

        private void clickSortOrderMenuItem(object sender, RoutedEventArgs e)
        {
            if(sender is System.Windows.Controls.MenuItem)
            {
                // The clicked item's Tag holds the order type. The order is stored, the tooltip is
                // updated, and a refresh is requested so the list comes back in the new order.
                dataModel.CurrentItemOrderType = (ItemsOrderType)((sender as System.Windows.Controls.MenuItem).Tag);
                updateSortOrderButtonTooltip();
                requestToServer(ServerRequestType.SRT_Refresh, null);
            }
        }

        private void updateSortOrderButtonTooltip()
        {
            // Finds the item whose Tag matches the current order and formats its header into the
            // localized tooltip. If no item matches, the tooltip keeps its previous text.
            foreach(System.Windows.Controls.MenuItem mi in contextMenuSort.Items)
            {
                if((ItemsOrderType)mi.Tag == dataModel.CurrentItemOrderType)
                {
                    buttonSort.ToolTip = string.Format(GUIUtils.GetStringResource("listHeader_sortOrder_tt"), mi.Header.ToString());
                    break;
                }
            }
        }

        private void updateSortMethodsMenuItemsCheckedState()
        {
            // Used as the attachContextMenu callback. It checks only the item whose Tag equals the
            // current order and unchecks all others.
            foreach (System.Windows.Controls.MenuItem mi in contextMenuSort.Items)
            {
                mi.IsChecked = (dataModel.CurrentItemOrderType == (ItemsOrderType)mi.Tag);
            }
        }

        private void selectionChangedInLeftViewList(object sender, SelectionChangedEventArgs e)
        {
            // The flag is consumed so that one click gives at most one navigation. Selection
            // changes not preceded by a mouse-down on a left list are ignored.
            if (dataModel.IsLeftViewSelectionChangeHandlingAllowed)
            {
                dataModel.IsLeftViewSelectionChangeHandlingAllowed = false;
                businessLogic.navigateInSameView();
            }
        }

        private void listBoxLeftViewItems_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the left list leaves favorites mode. Any other sender keeps favorites as
            // they are but still re-arms the flag.
            if (sender == listBoxLeftViewItems) dataModel.IsFavoritesSelected = false;
            // never block click handling as it can be used to navigate inside
            dataModel.IsLeftViewSelectionChangeHandlingAllowed = true;
        }

        bool ICustomLivePlayer.PlayItem(object item)
        {
            // Always reports false after starting browser playback. An item of another type
            // arrives as null.
            PlayInBrowser(item as TVProgram_LivingItemDisplayData);
            return false;
        }
        
        #endregion

        public void StopVideoCapture()
        {
            TVProgramsPlayer.Instance.stopRecording();
        }

        private void buttonMenu_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            buttonMenu.IsChecked = !buttonMenu.IsChecked.Value;     // see http://stackoverflow.com/questions/268959/wpf-context-menu-always-bound-to-mouse-right-button
            // When the button turns on, the menu opens below it with StaysOpen set, so the same
            // click's mouse-up does not close it. The mouse-up handler then clears StaysOpen.
            if (buttonMenu.IsChecked.Value)
            {
                contextMenuSettings.PlacementTarget = buttonMenu;
                contextMenuSettings.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
                contextMenuSettings.StaysOpen = true;
                contextMenuSettings.IsOpen = true;
                System.Windows.RoutedEventHandler contextMenuClosedEventHandler = null;
                // The handler removes itself on the first Closed event, so each opening adds
                // exactly one subscription and the button is unchecked however the menu closes.
                contextMenuClosedEventHandler = (senderObj, eventArgs) =>
                {
                    contextMenuSettings.Closed -= contextMenuClosedEventHandler;
                    buttonMenu.IsChecked = false;   // sync button state back with open-attribute of context menu
                };
                contextMenuSettings.Closed += contextMenuClosedEventHandler;
            }
            else
            {
                contextMenuSettings.IsOpen = false;
            }
        }

        private void buttonMenu_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing capture and clearing StaysOpen lets a later click outside the menu close
            // it.
            buttonMenu.ReleaseMouseCapture();
            contextMenuSettings.StaysOpen = false;
        }
        
        private void MenuItem_ClickSettings(object sender, RoutedEventArgs e)
        {
            TabTVSettings settingsWindow = new TabTVSettings();
            // The dialog is seeded with the current values, which are written back only when it
            // returns true, so Cancel keeps the old filter.
            settingsWindow.DataModel.MinimalDuration = businessLogic.getMinimalDuration();
            settingsWindow.DataModel.UseMinimalDurationFilter = businessLogic.getUseMinimalDurationFilter();
            bool? result = settingsWindow.ShowDialog();
            if(result.HasValue && result.Value)
            {
                businessLogic.setMinimalDurationValues(settingsWindow.DataModel.MinimalDuration, settingsWindow.DataModel.UseMinimalDurationFilter);
            }
        }

        private void MenuItem_ClickAddCustom(object sender, RoutedEventArgs e)
        {
            // The add window is a resource instance that is reused. Its data model is cleared of
            // earlier input, and the window is shown without blocking this view.
            Window dialog = (sender as FrameworkElement).FindResource("addCustomTvWindow") as Window;
            if(dialog != null)
            {
                dialog.Owner = Window.GetWindow(this);
                (dialog.DataContext as TabTVAddCustomDataModel)?.Clear();
                dialog.Show();
            }
        }

        private void AddCustom_OkPressed(object sender, EventArgs e)
        {
            // The sender must be the TabTVAddCustom window, and its name and URL become a new user
            // station.
            TabTVAddCustomDataModel model = (sender as TabTVAddCustom).DataModel;
            businessLogic.AddUserStation(model.Name, model.Url);
        }
        
        protected override void doServerRequest(ServerRequestType requestType, object parameter = null)
        {
            // Countries are refreshed once, on the first request of any type, before the business
            // logic handles that request.
            if(!areCountriesInitialized)
            {
                businessLogic.RefreshCountries();
                areCountriesInitialized = true;
            }
            businessLogic.doServerRequest(requestType, parameter);
        }

        protected override double getListBoxParentActualWidth()
        {
            return listBoxParent.ActualWidth;
        }

        protected override bool isCurrentTilesModeWithoutLeftSide()
        {
            // The tile count leaves out the left column, which shows in two-column mode outside program details.
            return !dataModel.IsProgramDetailsView && (dataModel.IsTwoColumnsViewOn);
        }

        public override void navigateToItemOnTabActivation(object item)
        {
            // Base handling runs first, and then the item goes as a navigate request straight to
            // doServerRequest instead of through requestToServer.
            base.navigateToItemOnTabActivation(item);
            doServerRequest(ServerRequestType.SRT_Navigate, item);
        }

        public void PlayInBrowser(TVProgram_LivingItemDisplayData livingItem)
        {
            TVProgramsPlayer.Instance.playInBrowser(livingItem);
        }

        #region IBroadcastTabView implementation
        
        void IBroadcastTabView.setSelectedItem(object item)
        {
            // The item is ignored, and selection only makes this tab's playlist the global current
            // display list.
            GlobalItemDisplayDataModel.Instance.CurrentDisplayList = tvPlayList;
        }

        void IBroadcastTabView.focus()
        {
            // Focus is deferred at Background priority, so it is applied after higher-priority
            // dispatcher work such as input and rendering.
            UIDispatcher.BeginInvoke(DispatcherPriority.Background, () =>
            {
                listBoxTVPrograms.Focus();
            });
        }
        #endregion
        
        private void CountriesComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!areCountriesInitialized) return;   // ignore events while we are still loading our list...
            ComboBox cb = sender as ComboBox;
            // Only a visible box with a selected value triggers a refresh, so cleared or hidden
            // selections do not reach the server.
            if(cb.IsVisible && cb.SelectedValue != null) requestToServer(ServerRequestType.SRT_Refresh, null);
        }

        private void favorites_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Favorites mode is set before the refresh so that the request reflects it. A
            // mouse-down on the left list clears it again.
            dataModel.IsFavoritesSelected = true;
            requestToServer(ServerRequestType.SRT_Refresh, null);
        }

        private void ImportUserTVFile_Click(object sender, RoutedEventArgs e)
        {
            // The settings menu is closed first so it does not stay open behind the import
            // dialogs.
            if (contextMenuSettings != null) contextMenuSettings.IsOpen = false;
            ImportUserTVFileCore(null);
        }

        private void ImportUserTVFileCore(string filePath)
        {
            TabTVImportUserStationsDialog importDialog = new TabTVImportUserStationsDialog()
            {
                Owner = Window.GetWindow(this),
                FileToImport = filePath
            };
            // The first dialog settles the file and whether to validate stations. Only when it
            // returns true does the second window run the import against the business logic.
            if (importDialog.ShowDialog() == true)
            {
                TabTVImportUserStationsWindow importWindow = new TabTVImportUserStationsWindow()
                {
                    Owner = Window.GetWindow(this),
                    FileToImport = importDialog.FileToImport,
                    ValidateStations = importDialog.ValidateStations
                };
                importWindow.SetTvProgramsBusinessLogic(this.businessLogic);
                importWindow.ShowDialog();
            }
        }
        
        private void ImportUserTVFile(string filePath)
        {
            // Both steps are queued at Loaded priority rather than run inline, with the switch to
            // the TV tab queued before the import dialogs. A call arriving through the
            // cross-assembly callback therefore does not open dialogs synchronously.
            UIDispatcher.BeginInvoke(DispatcherPriority.Loaded, () => GUITabSelector.Instance.selectTab(TormeraTabViews.ATV_TV));

            Dispatcher.BeginInvoke(new Action(() => ImportUserTVFileCore(filePath)), DispatcherPriority.Loaded);
        }
    }

	public class TVProgramItemConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Null and any value that is not a TVProgramItem become null, so the binding sees only
        /// program items. ConvertBack returns its input unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null && value is TVProgramItem)
            {
                return value;
            }
            else return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
