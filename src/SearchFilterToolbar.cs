/*
 * Drives a WPF search filter toolbar that shows one toggle button per search plugin, plus special
 * All and None buttons, and re-runs the current search whenever the filter text, a checkbox, a
 * plugin toggle or the quality slider changes. The hosting code must call initFilterToolbar to
 * choose the audio and video panels and then initSearchFilterToolbarBusinessLogic to supply the
 * logic and data model that the other methods read. Plugin buttons call back into the toolbar
 * through the isShowingResultsChanged action on each SearchPluginInfo, posted to the UI
 * dispatcher. The toolbar then recounts which selected plugins show results and refreshes the
 * search. Small converters and a quality view model used by the search UI follow the toolbar.
 */
using TormeraComponents;
using SearchMusic;
using BelsaTra.ArtistBrowser;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using ManagedInterfaces;
using Utils;

namespace CytaRo
{
    /// <summary>
    /// Interaction logic for SearchFilterToolbar.xaml
    /// </summary>
    public partial class SearchFilterToolbar : UserControlEx
    {
        /// <summary>
        /// Created in initFilterToolbar around the filter text box; it reports text changes through
        /// filterTextChangedDelegate.
        /// </summary>
        private Utils.TextBoxTimerNotifier filterTextBoxTimerNotifier;
        /// <summary>
        /// Set by resetFilterText so that clearing the text in code swallows the next text callback
        /// instead of refreshing the search.
        /// </summary>
        private bool ignoreFirstTextChange = false;

        private SearchMusicBusinessLogic businessLogic = null;
        private SearchMusicDataModel dataModel = null;

        /// <summary>
        /// Static, so it is shared by every toolbar instance: it holds the first child found in the
        /// audio panel on the first initFilterToolbar call, and AddPluginButton puts it back at
        /// index 0.
        /// </summary>
        static UIElement audioFakeIconState = null;
        static UIElement videoFakeIconState = null;

        private DockPanel audioSearchPluginsPanel = null;
        private DockPanel videoSearchPluginsPanel = null;

        /// <summary>
        /// Cleared during bulk changes in selectAllPlugins and SearchPluginNoneIsCalled, so that
        /// NormalSearchPlugin_IsShowingResults_Changed returns at once if it is reached mid-loop
        /// and runs only once at the end.
        /// </summary>
        private bool canCountResultShowing = true;

        /// <summary>
        /// Turned off while the toolbar resets filter defaults on show, so that slider moves caused
        /// by the reset do not refresh the search.
        /// </summary>
        private bool refreshSearchOnQualitySliderValueChanged = true;
        
        public SearchFilterToolbar()
        {
            using (new ScopedTraceNETSafe("SearchFilterToolbar.InitializeComponent", this))
            {
                using (new ScopedTraceNETSafe("InitializeComponent",this))
                {
                    InitializeComponent();
                    var pluginsViewModel = PluginDialogsManager.Instance.GetPluginsViewModel();
                    // The listener may fire on another thread, so the rebuild is posted to the UI
                    // dispatcher; RefreshPluginButtons needs both init calls to have run first.
                    pluginsViewModel.StateNotifier.AddListener(() => UIDispatcher.BeginInvoke(() => RefreshPluginButtons()));
                }
            }
        }

        public void initFilterToolbar()
        {
            // The Tormera universe layout has its own pair of panels; every later add, clear and
            // visibility change works on whichever pair is chosen here.
            audioSearchPluginsPanel = TormeraInfo.Instance.IsTormeraUniverse ? tormeraUniverse_searchPluginsHolder_audio : searchPluginsHolder_audio;
            videoSearchPluginsPanel = TormeraInfo.Instance.IsTormeraUniverse ? tormeraUniverse_searchPluginsHolder_video : searchPluginsHolder_video;
            filterTextBoxTimerNotifier = new TextBoxTimerNotifier(filterInfoText.TextBoxNormal, filterTextChangedDelegate);
            
            // The null check means the placeholder is captured from the first toolbar only; later
            // calls keep the static value, even though they still clear their own panel children.
            if (audioSearchPluginsPanel.Children.Count > 0 && audioFakeIconState == null)
            {
                audioFakeIconState = audioSearchPluginsPanel.Children[0];
            }
            
            if (videoSearchPluginsPanel.Children.Count > 0 && videoFakeIconState == null)
            {
                videoFakeIconState = videoSearchPluginsPanel.Children[0];
            }

            // Clearing follows the capture, so the placeholder is held only in the static field
            // until AddPluginButton reinserts it.
            audioSearchPluginsPanel.Children.Clear();
            videoSearchPluginsPanel.Children.Clear();

            AddSpecial_AllNone_Plugins();
            
        }

        public void initSearchFilterToolbarBusinessLogic(SearchMusicBusinessLogic logic)
        {
            businessLogic = logic;
            dataModel = businessLogic.DataModel;
        }

        void filterTextChangedDelegate(string newText)
        {
            // Consumes exactly one callback after a programmatic clear; each later edit refilters
            // as usual.
            if (ignoreFirstTextChange)
            {
                ignoreFirstTextChange = false;
            }
            else
                refilterCurrentView();
        }

        public void resetFilterText()
        {
            // The flag is set only when there is text to clear, because clearing empty text
            // produces no change for the flag to absorb.
            if (!string.IsNullOrEmpty(filterInfoText.NormalText))
            {
                ignoreFirstTextChange = true;
                filterInfoText.NormalText = string.Empty;
            }
        }

        private void checkBoxMusicCollectionMatches_Click(object sender, RoutedEventArgs e)
        {
            refilterCurrentView();
        }

        void refilterCurrentView()
        {
            if(businessLogic != null)
                businessLogic.refreshCurrentSearch();
        }
        
        public void CheckNewSearchPlugins()
        {
            PluginsViewModel pluginsViewModel = PluginDialogsManager.Instance.GetPluginsViewModel();

            using (new BelsaTra.Utils.ScopedTraceNETSafe("SearchFilterToolbar.CheckNewSearchPlugins", this))
            {

                int selectedCount = 0;
          
                // Only plugins not yet marked IsAddedToGUI get a button, so repeated calls add
                // only newly found plugins while still counting all selected ones.
                List<SearchPluginInfo> plugins = businessLogic.getPluginsForCurrentAudioVideoSettings();
         
                foreach (var searchPluginInfo in plugins)
                {
                    if (!searchPluginInfo.IsAddedToGUI)
                    {
                        Logger.Instance().WriteLog(LogLevels.DETAIL_USER, "Added search plugin to GUI: " + searchPluginInfo.Name);
                        PluginStateModel pluginModel = pluginsViewModel.BusinessLogicBridge.GetPluginByName(searchPluginInfo.Name);

                        AddPluginButton(searchPluginInfo, true, true, new Action(NormalSearchPlugin_IsShowingResults_Changed), pluginModel);
                    }
                    if (searchPluginInfo.IsSelectedForSearch)
                        selectedCount++;

                }
                // All and None become active only when more than two plugins are selected: three
                // selected sets both true, and two sets both false.
                pluginAll.IsSelectedForSearch = (selectedCount > 2); 
                pluginNone.IsSelectedForSearch = (selectedCount > 2);

                // Recomputes the All and None states and refreshes the search after any additions.
                NormalSearchPlugin_IsShowingResults_Changed();
            }
        }

        void NormalSearchPlugin_IsShowingResults_Changed()
        {
            if (!canCountResultShowing)
                return;

            // Only plugins selected for search are counted. With 2 showing and 1 hidden, All gets
            // true (one is still hidden) and None gets true (some are showing).
            int showingCount = 0;
            int HidingCount = 0;

            List<SearchPluginInfo> plugins = businessLogic.getPluginsForCurrentAudioVideoSettings();
            
                foreach (SearchPluginInfo spi in plugins)
                {
                    if (spi.IsSelectedForSearch)
                    {
                        if (spi.IsShowingResults)
                            showingCount++;
                        else
                            HidingCount++;
                    }

                }
            // A special button is updated only while it is itself selected for search, which
            // CheckNewSearchPlugins ties to having more than two selected plugins.
            if(pluginAll.IsSelectedForSearch)
               pluginAll.IsShowingResults = (HidingCount != 0);
            if(pluginNone.IsSelectedForSearch)
               pluginNone.IsShowingResults = (showingCount != 0);

            refilterCurrentView();
        }


        /// <summary>
        /// Turns on results for every selected real plugin and returns true only if one was hidden;
        /// in that case the search has already been refreshed through
        /// NormalSearchPlugin_IsShowingResults_Changed.
        /// </summary>
        private bool selectAllPlugins()
        {
            bool somethingWasChanged = false;

            canCountResultShowing = false;

            List<SearchPluginInfo> plugins = businessLogic.getPluginsForCurrentAudioVideoSettings();

                foreach (SearchPluginInfo spi in plugins)
                {
                    // Fake plugins (All and None) are skipped, so their own state is set only by
                    // the recount.
                    if (spi.IsSelectedForSearch && !spi.isFakePlugin)
                    {
                        if (!spi.IsShowingResults)
                        {
                            somethingWasChanged = true;
                            spi.IsShowingResults = true;
                        }
                    }
                }

            canCountResultShowing = true;

            if (somethingWasChanged)
            {
                NormalSearchPlugin_IsShowingResults_Changed();
                return true;
            }
            
            return false;
        }


        private void SearchPluginAllIsCalled()
        {
            
            selectAllPlugins();
        }

         /// <summary>
         /// Hides results of every selected real plugin. Unlike selectAllPlugins, any such plugin
         /// counts as a change even if it was already hidden, so the recount and refresh run
         /// whenever one exists.
         /// </summary>
         private void SearchPluginNoneIsCalled()
        {
            bool somethingWasChanged = false;

            canCountResultShowing = false;

            List<SearchPluginInfo> plugins = businessLogic.getPluginsForCurrentAudioVideoSettings();

                foreach (SearchPluginInfo spi in plugins)
                {
                    if (spi.IsSelectedForSearch && !spi.isFakePlugin)
                    {
                        somethingWasChanged = true;
                        spi.IsShowingResults = false;
                    }
                }

            canCountResultShowing = true;

            if (somethingWasChanged)
            {
                NormalSearchPlugin_IsShowingResults_Changed();
            }
            
        }


        private void AddSpecial_AllNone_Plugins()
        {
            // The lambda is invoked at once, so both special plugins exist before this method
            // returns.
            new Action(() =>
            {
                string pluginAllStr = GUIUtils.GetStringResource("SearchMusic_pluginALL", "aLL");
                string pluginNoneStr = GUIUtils.GetStringResource("SearchMusic_pluginNONE", "nOne");

                // None is created before All, so None is added first to the holder.
                pluginNone = InitSpecialPlugin("None", pluginNoneStr, new Action(SearchPluginNoneIsCalled));
                pluginNone.IsShowingResults = false;

                pluginAll = InitSpecialPlugin("All", pluginAllStr, new Action(SearchPluginAllIsCalled));
                pluginAll.IsShowingResults = true;
            }).Invoke();
        }

        private SearchPluginInfo pluginAll = null;
        private SearchPluginInfo pluginNone = null;
        /// <summary>
        /// Builds a fake plugin entry that is not selected for search, docks its button on the
        /// right, and wires the given action as its click handler.
        /// </summary>
        SearchPluginInfo InitSpecialPlugin(string name, string displayText, Action actionShowingResultsChanged)
        {
            SearchPluginInfo spi = SearchPluginInfo.BuildFakePluginInfo(name, displayText);
            spi.IsSelectedForSearch = false;

            AddPluginButton(spi, false, true, actionShowingResultsChanged);

            return spi;
        }

        /// <summary>
        /// Creates one button for a plugin, places it by kind, and keeps the placeholder first and
        /// the panel visibility in line with the panel contents. Without a state model the plugin
        /// gets an empty model and is marked as having no local player functionality, in state
        /// Idle.
        /// </summary>
        public void AddPluginButton(SearchPluginInfo spi, bool dockLeft, bool allowAudioPlugins, Action actionShowingPlaginFIlter = null, PluginStateModel pluginStateModel = null)
        {
            if(pluginStateModel == null)
            {
                pluginStateModel = new PluginStateModel();
                spi.HasLocalPlayerFunctionality = false;
                spi.LocalPlayerFunctionalityState = EnumPluginState.Idle;
            }
            else
            {
                spi.HasLocalPlayerFunctionality = true;
            }

            pluginStateModel.SetSearchPluginInfo(spi);
            PluginButton pluginButton = new PluginButton(pluginStateModel);
            DockPanel.SetDock(pluginButton, dockLeft ? Dock.Left : Dock.Right);
            pluginButton.DataContext = spi;
            // The plugin is marked as added even when an audio button is not placed because
            // allowAudioPlugins is false; CheckNewSearchPlugins will then not retry it.
            spi.IsAddedToGUI = true;

            if (!spi.isFakePlugin)
            {
                if (spi.IsAudio)
                {
                    if (allowAudioPlugins)
                    {
                        audioSearchPluginsPanel.Children.Add(pluginButton);
                        spi.isShowingResultsChanged = actionShowingPlaginFIlter;
                    }
                }
                else
                {
                    videoSearchPluginsPanel.Children.Add(pluginButton);
                    spi.isShowingResultsChanged = actionShowingPlaginFIlter;
                }
            }
            else
            {
                // Fake plugins go to the All/None holder, which neither panel clear touches, so
                // these buttons survive RefreshPluginButtons.
                searchPluginsHolder_ForMore_None_Btns.Children.Add(pluginButton);
                spi.isShowingResultsChanged = actionShowingPlaginFIlter;
            }

            // Once any button is added, the placeholder is reinserted at index 0 if it is not
            // already there; it then counts as a child and keeps the panel visible.
            if (audioSearchPluginsPanel.Children.Count > 0 && audioSearchPluginsPanel.Children[0] != audioFakeIconState && audioFakeIconState != null)
            {
                audioSearchPluginsPanel.Children.Insert(0, audioFakeIconState);
            }
            if (videoSearchPluginsPanel.Children.Count > 0 && videoSearchPluginsPanel.Children[0] != videoFakeIconState && videoFakeIconState != null)
            {
                videoSearchPluginsPanel.Children.Insert(0, videoFakeIconState);
            }

            // Panels with no children are collapsed so that empty plugin rows take no space.
            if (audioSearchPluginsPanel.Children.Count > 0)
                audioSearchPluginsPanel.Visibility = Visibility.Visible;
            else
                audioSearchPluginsPanel.Visibility = Visibility.Collapsed;

            if (videoSearchPluginsPanel.Children.Count > 0)
                videoSearchPluginsPanel.Visibility = Visibility.Visible;
            else
                videoSearchPluginsPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Rebuilds both panels from the full plugin list, whatever IsAddedToGUI says, and uses the
        /// current media type to decide whether audio buttons are placed.
        /// </summary>
        public void RefreshPluginButtons()
        {
            audioSearchPluginsPanel.Children.Clear();
            videoSearchPluginsPanel.Children.Clear();

            List<SearchPluginInfo> plugins = businessLogic.getPluginsForCurrentAudioVideoSettings();

            foreach (var searchPluginInfo in plugins)
            {
                PluginStateModel pluginModel = PluginDialogsManager.Instance.GetPluginsViewModel().BusinessLogicBridge.GetPluginByName(searchPluginInfo.Name);
                AddPluginButton(searchPluginInfo, true, dataModel.selectedMediaTypeAllowsAudioPlugins(), new Action(NormalSearchPlugin_IsShowingResults_Changed), pluginModel);
            }

            NormalSearchPlugin_IsShowingResults_Changed();   
        }

        public void toggleVisibility()
        {
            setToolbarVisibility(!dataModel.IsFilterToolbarVisible);
        }
        
        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            setToolbarVisibility(false);
        }

        //set whether the filter toolbar is visible 
        private void setToolbarVisibility(bool value)
        {
            // The equality guard makes repeated calls with the same value do nothing.
            if (value != dataModel.IsFilterToolbarVisible)
            {
                dataModel.IsFilterToolbarVisible = value;

                if (value)
                {
                    //show toolbar:
                    //when toolbar is shown first time and a search is done then the search results should not be refreshed
                    refreshSearchOnQualitySliderValueChanged = false;
                    //reset filter values like default (search results will not be updated)
                    dataModel.Filter.resetValuesToDefault();
                    refreshSearchOnQualitySliderValueChanged = true;
                }
                else
                {
                    //hide toolbar:

                    //reset filter values like default -> if the values have changed then update the search results if needed
                    bool settingHasChanged = dataModel.Filter.resetValuesToDefault();

                    //when some search plugins are not showing results then show all results (if some plugins are not showing results then also the search results are updated)
                    bool pluginHasChanged = selectAllPlugins();
                    
                    //update search results if needed
                    if (settingHasChanged && !pluginHasChanged)
                    {
                        businessLogic.refreshCurrentSearch();
                    }
                }
            }
        }
        
        //refreshes the search results when the quality settings filter has changed
        //only when the toolbar is visible the search results are updated
        private void qualityQuantitySlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // A refresh needs the business logic set, the toolbar visible and no reset in
            // progress; a slider move while the toolbar is hidden does nothing.
            if (businessLogic != null)
            {
                if (dataModel.IsFilterToolbarVisible)
                {
                    if (refreshSearchOnQualitySliderValueChanged)
                    {
                        businessLogic.refreshCurrentSearch(true);
                    }
                }
            }
        }  
    }

    
    public partial class PluginButton : UserControl
    {
        /// <summary>
        /// The inner grid binds to the state model, while the button's own DataContext is set later
        /// to the SearchPluginInfo by AddPluginButton.
        /// </summary>
        public PluginButton(PluginStateModel pluginModel)
        {
            InitializeComponent();
            pluginModel.SetPluginStateChangedAction(PluginStateChangedAction);
            pluginInformationAreaGrid.DataContext = pluginModel;
        }

        /// <summary>
        /// Reads the SearchPluginInfo from DataContext, so state changes before AddPluginButton
        /// sets it are ignored; the callback is posted to the UI dispatcher, not run inline.
        /// </summary>
        private void PluginStateChangedAction()
        {
            SearchPluginInfo info = DataContext as SearchPluginInfo;
            if (info != null)
            {
                if (info.isShowingResultsChanged != null)
                {
                    UIDispatcher.BeginInvoke(info.isShowingResultsChanged);
                }
            }
        }

        private void WPFButton_Click(object sender, RoutedEventArgs e)
        {
            SearchPluginInfo spi = DataContext as SearchPluginInfo;
            if (spi != null)
            {
                // Real plugins toggle their result display. The All/None buttons are always set to
                // showing and post their action, SearchPluginAllIsCalled or
                // SearchPluginNoneIsCalled, so a click always triggers it.
                if (!spi.isFakePlugin)
                    spi.IsShowingResults = !spi.IsShowingResults;
                else
                {
                    spi.IsShowingResults = true;
                    if (spi.isShowingResultsChanged != null)
                        UIDispatcher.BeginInvoke(spi.isShowingResultsChanged);
                }
            }
        }

    }

    public class SearchCoverPictureIndexConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// True maps to the Cover index. False, null or any non-bool value maps to CoverBrand, so
        /// the binding always gets a valid index.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                return (bool)value ? (int)UIElements.Cover : (int)UIElements.CoverBrand;
            }
            else
                return (int)UIElements.CoverBrand;
        }

        /// <summary>
        /// Supports one-way bindings only.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Not supported!");
        }

        #endregion
    }

    public class TopSongsDropdownButtonImageConverter : IValueConverter
    {
        static BitmapImage topChartsImage = null;
        static BitmapImage similarArtistAlbumOrSongImage = null;
        static BitmapImage stationImage = null;
        static BitmapImage genreImage = null;

        /// <summary>
        /// The images are loaded once per process by the static constructor and shared by every
        /// converter instance; a resource that is not a BitmapImage leaves its field null.
        /// </summary>
        static TopSongsDropdownButtonImageConverter()
        {
            topChartsImage = GUIUtils.GetResource("ic_artistBrowser_topcharts") as BitmapImage;
            similarArtistAlbumOrSongImage = GUIUtils.GetResource("ic_artistBrowser_similar_to") as BitmapImage;
            stationImage = GUIUtils.GetResource("ic_artistBrowser_radioStationPlaceholder") as BitmapImage;
            genreImage = GUIUtils.GetResource("ic_genre_Pathfinder") as BitmapImage;
        }


        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed directly, so a null or non-SearchProposals value throws instead
            // of returning null; proposal kinds without a case here return no image.
            SearchProposals ss = (SearchProposals)value;
            switch (ss)
            {
                case SearchProposals.LAST_FM_TOP_CHARTS:
                    return topChartsImage;
                case SearchProposals.LAST_FM_SIMILAR_ARTISTS:
                case SearchProposals.LAST_FM_SIMILAR_ALBUMS:
                case SearchProposals.LAST_FM_SIMILAR_SONGS:
                case SearchProposals.LAST_FM_SIMILAR_RASITOS:
                    return similarArtistAlbumOrSongImage;
                case SearchProposals.LAST_FM_MUSIC_SEARCH_PROPOSALS:
                    return stationImage;
                case SearchProposals.LAST_FM_TAG_CLOUD_SEARCH_PROPOSALS:
                case SearchProposals.LAST_FM_TOP_GENRE:
                    return genreImage;
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Not supported!");
        }

        #endregion
    }
    

    /// <summary>
    /// A quality view model for the search view: it reports an empty current item id, offers no
    /// quality formats and returns false for both download requests.
    /// </summary>
    public class SearchDownloadQualitySelectionViewModel : DownloadQualitySelectionViewModel
    {
        public SearchDownloadQualitySelectionViewModel(bool showAudio)
            : base(EncodingProfilesDataModel.Instance.ConversionSettings, false, true)
        {
            _showAudio = showAudio;
        }

        /// <summary>
        /// An empty id, as the search view has no single current item.
        /// </summary>
        public override string CurrentItemId => "";

        public override List<AlternativeQualityFormat> GetQualityFormats()
        {
            return new List<AlternativeQualityFormat>();
        }

        public override bool DownloadItem(DownloadQualitySelectionViewModel.QualityItem qualityItem)
        {
            return false;
        }

        public override bool DownloadItem(NoQualityItem noQualityItem)
        {
            return false;
        }

    }
}
