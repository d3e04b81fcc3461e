/*
 * The application's main window. The constructor wires global singletons, callbacks and event
 * handlers, and the Loaded handler completes startup: kernel init, hot keys, video windows, the
 * first tab, the message hook and the initial positioning through RepositionMainWindow. Tabs are
 * built lazily by GetTormeraTab and kept in a map, and each new tab is linked to the
 * business-logic and data-model objects registered earlier through AddBusinessLogic and
 * AddDataModel. Layout is driven by AdjustGUIHoriz, which derives the displayed state (normal,
 * miniplayer-folded or item-display-only) from width thresholds scaled by zoom. It also moves the
 * shared item display between parent grids and clamps the splitter heights. AdjustGUIHoriz,
 * SetMinWidth and SetMinHeight do nothing until the first RepositionMainWindow has set
 * isFirstRepositionDone.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security;
using System.Threading;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Windows.Threading;

using ManagedInterfaces;
using TormeraComponents;
using CytaRo.UserConfirmationDialogs;
using TormeraComponents.AutoRipContext;
using TormeraComponents.TormeraSessions;
using TormeraComponents.Utils;
using BelsaTra;
using BelsaTra.BaseServices;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.RSControls;
using BelsaTra.Utils;
using BelsaTra.ArtistBrowser;
using GlobalPlayer;
using ManagedConfig;
using SolneTor;
using Dashboard;
using TVPrograms;
using AutoRip;
using Capture;
using Wishlist;
using Podcast;
using MusicTelevision;
using MOP;
using PluginsManager;
using SearchMusic;
using JobLimit;
using Utils;
using Microsoft.Win32;
using Win32Structures = BelsaTra.Utils.Win32Structures;

namespace CytaRo
{
    public partial class MainWnd : MainWndBase, IGUISearchStarter, IGUITabSelector
    {
        /// <summary>
        /// Routed event that triggers the starting and resuming of rotating backgrounds
        /// </summary>
        public static readonly RoutedEvent StartRotationEvent = EventManager.RegisterRoutedEvent("StartRotation", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MainWnd));

        /// <summary>
        /// Routed event that triggers the starting and resuming of rotating backgrounds
        /// </summary>
        public event RoutedEventHandler StartRotation
        {
            // Handlers go into the element's routed-event handler store rather than a delegate
            // field, so they run when StartRotationEvent is raised on this window or bubbles up
            // from a child.
            add { AddHandler(StartRotationEvent, value); }
            remove { RemoveHandler(StartRotationEvent, value); }
        }

        /// <summary>
        /// Set in the constructor to onNavigateToItemFromOtherTab, and the same delegate is copied
        /// into MainWndBase's static of the same name. It stays null until a MainWnd has been
        /// constructed, so callers must check it before invoking.
        /// </summary>
        public static Action<TormeraTabViews, object> NavigateToItemFromOtherTab = null;

        /// <summary>
        /// Zoom chosen in the options, stored as a fraction: a config value of 125 becomes 1.25. It
        /// stays 1.0 when the config value is zero or negative.
        /// </summary>
        private double zoomFactorFromOptions = 1.0;
        // this is the zoom factor from the skin
        private double zoomFactorFromSkin = 1.0;
        // this is a combination of zoomFactorFromSkin and zoomFactorFromOptions
        private double zoomFactor = 1.0;

        /// <summary>
        /// Minimum window heights in unzoomed units. SetMinHeight multiplies them by zoomFactor,
        /// and a positive forced minimum from the common config replaces both in the constructor.
        /// </summary>
        internal double minimumHeight2Pane = 576;
        internal double minimumHeightNormal = 728;

        private RSConfigWrapper tormeraConfig = null;

        private IFeaturesValidator featuresValidator = null;
        private ILicenseManager licenseManager = null;
        private TormeraTrayIcon tormeraTrayIcon = null;

        /// <summary>
        /// Objects registered through AddBusinessLogic and AddDataModel. They are scanned again
        /// every time a tab is created, so anything registered after a tab exists is never linked
        /// to that tab.
        /// </summary>
        private List<object> lstBussinessLogic = new List<object>();
        private List<object> lstDataModel = new List<object>();
        /// <summary>
        /// Cache of created tabs, one per tab type. Music and MediaAudiosExplorer both map to the
        /// same tabMoAll3Tabs instance.
        /// </summary>
        private Dictionary<TormeraTabs, ITormeraTab> mapTabSelectionsToTormeraTabs = new Dictionary<TormeraTabs, ITormeraTab>();

        private Converter.IConverterTrackCollectionAdder converterTrackCollectionAdder = null;
        /// <summary>
        /// Filled only by AddDataModel. If it is still null when the window loads, no impediments
        /// window or timer is created.
        /// </summary>
        private IImpedimentQueueDataModel impedimentQueueData = null;
        /// <summary>
        /// Also filled only by AddBusinessLogic. createRadioHiddenMFCDialog hosts the native ripper
        /// dialog only when this is set.
        /// </summary>
        private IRadioBussinessLogic radioBussinessLogic = null;

        /// <summary>
        /// Created in InitializeHotKeys once the window has an HwndSource, and disposed in
        /// MainWnd_Closing.
        /// </summary>
        private Utils.HotKeyHost hotKeyHost;

        ImpedimentsWindow m_ImpedimentsWnd;

        /// <summary>
        /// The layout the user asked for, persisted as an int. AdjustGUIHoriz may show a narrower
        /// state in MainWndStatus.CurrentGuiState when the window is too small, but it never
        /// changes this field.
        /// </summary>
        EGuiState UserGuiState = EGuiState.normalView;

        /// <summary>
        /// Both drop managers are built in the Loaded handler, one for the wide left tab panel and
        /// one for the small one, and share the same organizer and converter adder.
        /// </summary>
        NavigationPaneDropManager navigationPaneDropManager = null;
        NavigationPaneDropManager smallNavigationPaneDropManager = null;

        /// <summary>
        /// The detached video window, created in initVideoPlayWindow and destroyed in
        /// stopBeforeClosing. It is public so other code can reach its player control.
        /// </summary>
        public VideoPlayWindow videoPlayWnd = null;
        VideoPlayWindowFullScreen videoPlayWndFullScreen = null;

        /// <summary>
        /// Storyboard taken from the skin's "rotationStoryBoard" resource. It is stopped and
        /// cleared whenever a skin is loaded, so it always belongs to the current skin.
        /// </summary>
        Storyboard sbRotation = null;
        /// <summary>
        /// The skin is already in place when LoadWpfSkin first runs, so the first call skips
        /// SkinHelper.LoadSkin and the session update. Every later call reloads the configured
        /// skin.
        /// </summary>
        bool loadWpfSkinFirstCall = true;

        /// <summary>
        /// Native dialog wrappers that MainWnd_Closing disposes. The same list is handed to
        /// VideoPlayerHost, to tabInitData and to AddToDisposableMFCWindows callers, so all of them
        /// add to one shared list.
        /// </summary>
        List<IDisposable> disposableMfcDialogs = new List<IDisposable>();

        /// <summary>
        /// True while a window no wider than half the work area is dragged with the cursor at the
        /// left or right edge of the work area. WM_GETMINMAXINFO then caps the maximum tracking
        /// width, and SizeChanged right-aligns the window.
        /// </summary>
        bool isAlmostSnappingToScreenLeftOrRight = false;
        /// <summary>
        /// Each mode remembers whether it was last maximized. buttonToggleItemDisplayOnly_Click
        /// saves the state of the mode being left and restores the state of the mode being entered.
        /// </summary>
        bool isMainWndSupposedtoBeFullScreen = false;
        bool isItemDisplayWndSupposedtoBeFullScreen = false;

        /// <summary>
        /// Non-null only between StartThreadMonitor and StopThreadMonitor. SendPing checks it
        /// because a queued ping can run after the monitor was stopped.
        /// </summary>
        ThreadPingMonitor threadPingMonitor;

        ITormeraInterfaces tormeraInterfaces = null;

        /// <summary>
        /// The pause flag changes synchronously, while the storyboard itself is stopped or resumed
        /// later in dispatcher callbacks. The saved position is consumed by
        /// UnPauseRotatingBackgrounds.
        /// </summary>
        bool isRotatingBackgroundPaused = false;
        TimeSpan? tsRotatingBackgroundPositionAtPause = null;

        /// <summary>
        /// The view that was active before the tabs were folded away. Unfolding selects it again if
        /// the current view differs.
        /// </summary>
        TormeraTabViews tabBeforeFoldToMP = TormeraTabViews.Dashboard;

        /// <summary>
        /// Picture of the previously shown item, kept so OnDataContextChanged can fade it out on
        /// the next change.
        /// </summary>
        private ImageSource oldImage;

        /// <summary>
        /// The grid that currently holds theItemDisplay. AdjustItemDisplayParent clears it before
        /// adding the display to another grid.
        /// </summary>
        private Grid gridLastItemDisplayParent;

        /// <summary>
        /// Filled in InitializeTabs and handed to every tab constructor, so InitializeTabs must run
        /// before the first tab is created.
        /// </summary>
        private TormeraTabInitializationData tabInitData;
        private TabModelHelper tabModelHelper = new TabModelHelper();
        /// <summary>
        /// Created once, on the first request for either Music or MediaAudiosExplorer, and reused
        /// for both.
        /// </summary>
        private TabMoAll3Tabs tabMoAll3Tabs = null;
        /// <summary>
        /// The tab that last got OnActivated(true). switchTabInternal compares against it to decide
        /// between activation calls and onSelectionInActiveTab.
        /// </summary>
        private ITormeraTab currentTormeraTab = null;


        /// <summary>
        /// The constructor runs before the window has a native handle, so everything that needs one
        /// (message hook, hot keys, DPI, positioning) waits for the Loaded handler. Here it stores
        /// interfaces, wires callbacks into shared singletons and chooses the initial placement.
        /// </summary>
        public MainWnd(ITormeraInterfaces tormeraInterfaces)  : base(tormeraInterfaces)
        {
            this.SourceInitialized += MainWnd_SourceInitialized;
            this.Name = "mWnd";

            Logger.Instance().WriteLog(LogLevels.logALWAYS, "MainWnd constructor start.");
            using (new ScopedTraceNET("MainWnd ctor"))
            {
                this.tormeraInterfaces = tormeraInterfaces;
                // tormeraKernel is a field of the base class, and most later handlers depend on it
                // being set here.
                tormeraKernel = tormeraInterfaces.getTormeraKernel() as TormeraKernelBase;
                // The static help invoker is used by CommandMenuItem_HelpButtonClick.
                Help.helpInvoker = tormeraKernel;
                tormeraConfig = RSConfigWrapper.Instance;

                NewArtistBrowser.ArtistBrowserUserControl.setEnhancedVAB(tormeraConfig.getCommonConfig().getArtistBrowserImagesEnhancedLook());

                NewsCtrl.globalPlayerCLIHelper = tormeraInterfaces.getGlobalPlayerCLIHelper();

                // The affiliate id from the config update is copied into a static on the radio
                // business logic class before any radio object is linked.
                string sNewAffiliate = ConfigUpdate.Instance.AffiliateId;
                TormeraComponents.AutoRipContext.RTBusinessLogic.affiliateID = sNewAffiliate;

                // A positive forced value replaces both minimum heights. For example, 600 makes
                // both the two-pane and the normal minimum 600, before zoom.
                int forcedMinHeight = tormeraConfig.getCommonConfig().getForcedMainWndMinHeight();
                if (forcedMinHeight > 0)
                {
                    minimumHeight2Pane = forcedMinHeight;
                    minimumHeightNormal = forcedMinHeight;
                }

                // CEF is initialised before InitializeComponent builds the XAML tree.
                initCef();

                converterTrackCollectionAdder = tormeraInterfaces.getConverterTrackCollectionAdder();
                TormeraLoginInterface = tormeraInterfaces.getTormeraLogin();
                featuresValidator = tormeraInterfaces.getFeaturesValidator();
                licenseManager = tormeraInterfaces.getLicenseManager();
                tormeraTrayIcon = new TormeraTrayIcon(this, tormeraKernel);
                // The window commands singleton gets the window, kernel, license manager and tray
                // icon, so it must come after the tray icon is created.
                MainWndCommands.Instance.Initialize(this, tormeraKernel, licenseManager, tormeraTrayIcon);

                using (new ScopedTraceNET("MainWnd InitializeComponent"))
                {
                    // InitializeComponent creates the named XAML elements. Every use of
                    // footerWebCtrl, gridParentItemDisplayMP and the other named controls must
                    // come after it.
                    InitializeComponent();
                    footerWebCtrl.setDataModel(Dialog_API.DialogAPI.Instance.mainWndFooterWebCtrlDataModel);
                    // The item display starts inside the miniplayer's item-display grid, which
                    // matches the initial "Miniplayer" position.
                    gridLastItemDisplayParent = gridParentItemDisplayMP;

                    // Default item-display-only rect, about centred in the work area. On a
                    // 1920×1040 work area at 0,0 it gives Left = 960 − 225 = 735, Top = 520 − 175
                    // = 345 and a size of 400×350. initWindowState replaces it when the config
                    // holds a positive width and height.
                    MainWndStatus.Instance.MainWndItemDisplayOnlyRect = new Rect(
                        SystemParameters.WorkArea.Left + (SystemParameters.WorkArea.Width / 2.0) - 450.0 / 2.0,
                        SystemParameters.WorkArea.Top + (SystemParameters.WorkArea.Height / 2.0) - 350.0 / 2.0,
                        400.0,
                        350.0);

                    // The data model raises these events to resize the item-display-only window
                    // around the video and to hide the embedded video control.
                    GlobalPlayerControlsDataModel.Instance.OnAdjustVideoWindow += OnAdjustItemDisplayOnlyWindow;
                    GlobalPlayerControlsDataModel.Instance.OnForceHideVideoWindowEvent += HideVideoWindow;
                }

                // The window stays out of the taskbar until the Loaded handler finishes a normal,
                // visible start.
                this.ShowInTaskbar = false;

                // The XAML heights act as defaults, and initWindowState overwrites them with
                // positive values from the config.
                MainWndStatus.Instance.HeightOfMPItemDisplay = gridItemDisplayAndPlayer_MP.Height;
                MainWndStatus.Instance.HeightOfTabItemDisplay = gridItemDisplayAndPlayer_Tabs.Height;

                // The post-processing splitter divides gridMainTabs (above) from
                // gridPostProcessing (below) and does not resize the element above.
                ppqSplitter.setSplittedElements(gridMainTabs, gridPostProcessing);
                ppqSplitter.AdjustHeigthForElementAbove = false;

                // In universe mode and at Windows startup the window is parked at Top = -5000. The
                // location and size handlers ignore rects with Top at or below -1000, so this
                // parked position is never recorded as the user's window rect.
                if (TormeraInfo.Instance.IsTormeraUniverse)
                {
                    this.Top = -5000;
                }
                else
                {
                    if (tormeraKernel.isWindowsStartup)
                    {
                        this.Top = -5000;
                    }
                    else
                    {
                        // Restores the saved bounds only when all four saved values are positive.
                        SetWindowSize();
                    }

                    // Splitter limits, zoom and chrome are set up only outside universe mode.
                    ppqSplitter.MinHeightForElementAbove = 230;
                    // The area below the splitter may not shrink under the post-processing grid's
                    // initial height.
                    ppqSplitter.MinHeightForElementBelow = gridPostProcessing.Height;
                    initZoomAndApplyChrome();
                }

                // The dialog API refreshes the upgrade and update buttons and navigates across
                // tabs through these callbacks.
                Dialog_API.DialogAPI.Instance.actionRefreshButtons = actionRefreshDialogAPIRelatedButtons;
                Dialog_API.DialogAPI.NavigateToItemFromOtherTab = onNavigateToItemFromOtherTab;

                TormeraUpdateGuiData.Instance.updateState();
                // One assignment fills both statics, so MainWndBase and MainWnd expose the same
                // navigation delegate.
                MainWndBase.NavigateToItemFromOtherTab = NavigateToItemFromOtherTab = onNavigateToItemFromOtherTab;

                // Lets the radio business logic ask this window to run a station search in the
                // radio tab.
                TormeraComponents.AutoRipContext.RTBusinessLogic.ActionSearchStation = SearchStation;

                this.Loaded += onMainWndLoaded;
            }

            // Registers this window as the global tab selector, through IGUITabSelector.selectTab.
            GUITabSelector.Instance = this;

            ((System.Windows.UIElement)buttonStopAll).IsEnabledChanged += new System.Windows.DependencyPropertyChangedEventHandler(buttonStopAll_IsEnabledChanged);

            //set user confirhation dialogs
            UserConfirmationDialogsManager.LegalWarning_SearchMusicRecord_Delegate = LegalWarning_SearchMusicRecord.ShowWarningIfNeccessary;
            // Each confirmation delegate points at a static ShowWarningIfNeccessary method on the
            // matching warning class.
            UserConfirmationDialogsManager.LegalWarning_MusicWishes_Delegate = LegalWarning_MusicWishes.ShowWarningIfNeccessary;
            UserConfirmationDialogsManager.LegalWarning_SaveMusic_Delegate = LegalWarning_SaveMusic.ShowWarningIfNeccessary;

            // Callback used when the item display's content needs a new height. It dispatches on
            // the display's current position.
            GlobalItemDisplayDataModel.Instance.actionAdjustItemDisplayHeight = actionAdjustItemDisplayHeight;

            MainWndStatus.Instance.IsWin8TouchMode = TabletUtils.IsTabletMode;

            // Default owner, title and cancel behaviour for every task dialog shown afterwards.
            TaskDialogInterop.TaskDialogOptions.Default.Owner = this;
            TaskDialogInterop.TaskDialogOptions.Default.Title = MainWndStatus.Instance.AppNameForGui;
            TaskDialogInterop.TaskDialogOptions.Default.AllowDialogCancellation = true;

            // The pin button mirrors Topmost. In XAML Topmost may already be set, so the button
            // must be synced once at startup.
            SetPinState();

            setViewDependentTitleAndResourceKeys();

            // Starts the global player timer before the window is shown.
            GlobalPlayerControlsDataModel.Instance.startUpdateTimer();

            Feedback.InitInstance(tormeraKernel.GetTormeraInterfaces());

            Logger.Instance().WriteLog(LogLevels.logALWAYS, "MainWnd constructor end.");
        }

        /// <summary>
        /// SourceInitialized fires after the native handle exists and before the window is shown,
        /// the earliest point where the chrome correction can act on the handle.
        /// </summary>
        private void MainWnd_SourceInitialized(object sender, EventArgs e)
        {
            ChromeCorrectionHelper.Fix(this);
        }

        /// <summary>
        /// All four saved values must be strictly positive. A window saved at X = 0 or Y = 0 is
        /// therefore not restored here and keeps its XAML bounds until
        /// correctlyPositionMainWindowAtStartup runs.
        /// </summary>
        private void SetWindowSize()
        {
            if (CommonConfig.Instance.AppPositionY > 0
                    && CommonConfig.Instance.AppPositionX > 0
                    && CommonConfig.Instance.AppWidth > 0
                    && CommonConfig.Instance.AppHeight > 0 )
            {
                this.Top = CommonConfig.Instance.AppPositionY;
                this.Left = CommonConfig.Instance.AppPositionX;
                this.Width = CommonConfig.Instance.AppWidth;
                this.Height = CommonConfig.Instance.AppHeight;
            }
        }

        /// <summary>
        /// Static so code without a window reference can reach the login interface. The account
        /// button does nothing while it is null.
        /// </summary>
        public static ITormeraLogin TormeraLoginInterface { get; private set; }

        /// <summary>
        /// Supplies a custom automation peer so UI automation sees this window through
        /// CustomWindowAutomationPeer.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new CustomWindowAutomationPeer(this);
        }

        /// <summary>
        /// Shutdown order: every created tab is told first, then owned windows close, then window
        /// state is saved (not in universe mode), and the two video windows are destroyed last.
        /// </summary>
        public override void stopBeforeClosing()
        {
            Logger.Instance().WriteLog(LogLevels.logINFO, "MainWnd.stopBeforeClosing() - begin");

            foreach (ITormeraTab tab in mapTabSelectionsToTormeraTabs.Values)
                tab.OnStopBeforeClosing();

            foreach (Window ownedWindow in this.OwnedWindows)
                ownedWindow.Close();

            if (!TormeraInfo.Instance.IsTormeraUniverse)
            {
                // State is saved before the video windows are destroyed, while the status
                // singleton still holds the last rects.
                saveAppWindowState();
            }

            if (videoPlayWnd != null)
                videoPlayWnd.Destroy();
            if (videoPlayWndFullScreen != null)
                videoPlayWndFullScreen.Destroy();

            Logger.Instance().WriteLog(LogLevels.logINFO, "MainWnd.stopBeforeClosing() - end");
        }

        /// <summary>
        /// Runs once the visual tree and native handle exist. It finishes startup that needs a
        /// handle, then shows the window, exits or leaves it hidden depending on the kernel's start
        /// check and the startup mode.
        /// </summary>
        void onMainWndLoaded(object sender, RoutedEventArgs e)
        {
            tormeraKernel.initKernel_OnMainWndLoaded();

            // M11 of the device transform is the horizontal DPI scale: 1.0 at 96 DPI, 1.5 at 144
            // DPI. It is used to convert work-area DIPs into physical cursor pixels.
            GUIUtils.sysDPI = PresentationSource.FromVisual(this).CompositionTarget.TransformToDevice.M11;

            // Saved heights and GUI state are loaded before the first tab switch and before
            // positioning read them.
            initWindowState();

            updateBuyNowButtonState();

            CytaRo.UserConfirmationDialogs.ImportPluginInfoDlg.m_Owner = this;

            InitializeHotKeys();
            // Video windows are created after hot keys, and before afterGuiIsDisplayed, which
            // calls SetInitialHook on the full-screen video window.
            initVideoPlayWindow();

            if (TormeraInfo.Instance.IsTormeraUniverse)
            {
                MainWndStatus.Instance.CurrentTabSelection = TormeraTabViews.Music;
                SkinHelper.UpdateSelectedTabBrushes(TormeraTabs.MusicStore);
                (GetTormeraTab(TormeraTabViews.Music) as TabMusic).startTormeraUniverse();
            }
            else
            {
                // The first switch sends no statistics, ignores no critical operations and runs
                // the organizer switch synchronously rather than through the dispatcher.
                switchTab(TormeraKernelBase.getStartingTab(), false, false, false);
                // The message hook needs the native handle, so it is installed here and only
                // outside universe mode.
                setMessageHookForMainWindow();

                // A config value of zero or less falls back to the miniplayer grid's XAML minimum
                // width.
                if (MainWndStatus.Instance.MiniplayerGridDesiredWidth <= 0)
                    MainWndStatus.Instance.MiniplayerGridDesiredWidth = (int)gridMPParent.MinWidth;

                createTabButtonsNavigationPaneDropManagers();

                // Both of these depend on objects registered through AddBusinessLogic and
                // AddDataModel before Loaded. Without them they create nothing.
                createRadioHiddenMFCDialog();
                ShowOrHidePPQDialog();

                createImpedimentsWindow();

                initMemoryStats();
            }
       
            // When the kernel's start check fails, the window is never shown: the shutdown is
            // flagged and the kernel exits without asking.
            if (tormeraKernel.ICE_AllowsTormeraStart())
            {
                StartThreadMonitor();

                // At Windows startup the window stays parked off-screen and out of the taskbar.
                if( tormeraKernel.isWindowsStartup )
                {
                    // nothing
                }
                else if( TormeraInfo.Instance.IsTormeraUniverse )
                {
                    // Universe mode skips positioning and calls afterGuiIsDisplayed at once. In
                    // the normal path RepositionMainWindow posts that call itself.
                    afterGuiIsDisplayed();
                }
                else
                {
                    correctlyPositionMainWindowAtStartup();
                    this.ShowInTaskbar = true;
                    this.Activate();
                }
            }
            else
            {
                TormeraStatus.Instance.IsShutDownByICE = true;
                tormeraKernel.exitTormera(false);
            }
        }

        /// <summary>
        /// Posted at Background priority so it runs after pending higher-priority work and can be
        /// triggered from code outside the UI thread.
        /// </summary>
        private void actionRefreshDialogAPIRelatedButtons()
        {
            UIDispatcher.BeginInvoke(DispatcherPriority.Background, 
                new Action(() => 
                    {
                        updateGuiOnLicenseChanged();
                        TormeraUpdateGuiData.Instance.updateState();
                    }));
        }

        /// <summary>
        /// Each override is applied only when its resource key exists, so a skin without a key
        /// leaves the existing default text in place.
        /// </summary>
        private void initStringsFromResources()
        {
            if (GUIUtils.ExistsResource("ItemDisplayData_Genre_TVProgram"))
            {
                TVProgram_LivingItemDisplayData.GENRE_TVProgram = GUIUtils.GetStringResource("ItemDisplayData_Genre_TVProgram");
            }

            if (TormeraInfo.Instance.IsDvdNextVersion)
            {
                if(GUIUtils.ExistsResource("IDS_TOOLTIP_ADD_WISH_FROM_COMMUNITY_DVDNEXT"))
                {
                    TabMoAll3Tabs.SpecialCommunityTooltip = GUIUtils.GetStringResource("IDS_TOOLTIP_ADD_WISH_FROM_COMMUNITY_DVDNEXT");
                }
            }

            if (GUIUtils.ExistsResource("IDS_MAINWND_UPDATE") && GUIUtils.ExistsResource("IDS_MAINWND_TOOLTIP_UPDATE"))
            {
                TormeraUpdateGuiData.Instance.setDefaultTexts(GUIUtils.GetStringResource("IDS_MAINWND_UPDATE"), GUIUtils.GetStringResource("IDS_MAINWND_TOOLTIP_UPDATE"));
            }

            if (GUIUtils.ExistsResource("TimeSpanFormat_Minutes") && GUIUtils.ExistsResource("TimeSpanFormat_Hours"))
            {
                TranslatableStrings.Instance.initTimeSpanFormatStrings(GUIUtils.GetStringResource("TimeSpanFormat_Minutes"), GUIUtils.GetStringResource("TimeSpanFormat_Hours"));
            }
        }

        /// <summary>
        /// logoInfo layout as used here: [0] the button image key, [1] the logo image key, [2] the
        /// brush key for the main text, [3]–[5] the prefix, main and version texts. A null array
        /// leaves the XAML defaults.
        /// </summary>
        private void setViewDependentTitleAndResourceKeys()
        {
            this.Title = TormeraInfo.Instance.AppName4GUI;
            string[] logoInfo = TormeraView.Instance.getTormeraInAppLogo();
            if (logoInfo != null)
            {
                // Without a button image key the logo button is collapsed.
                if (logoInfo[0] != null)
                    btnOnLogo_image.SetResourceReference(Image.SourceProperty, logoInfo[0]);
                else
                    btnOnLogo.Visibility = Visibility.Collapsed;

                // With an image logo the text logo is hidden and the button image is 32 high.
                // Otherwise a three-run text logo is built and the image hidden.
                if (logoInfo[1] != null)
                {
                    imTormeraLogo.SetResourceReference(Image.SourceProperty, logoInfo[1]);
                    this.tormeraLogoAsText.Visibility = Visibility.Collapsed;
                    btnOnLogo_image.Height = 32;
                }
                else 
                {
                    Run prefixRun =  new Run();
                    Run mainTextRun = new Run();
                    Run versionRun = new Run();

                    prefixRun.SetValue(Run.TextProperty, logoInfo[3]);
                    mainTextRun.SetValue(Run.TextProperty, logoInfo[4]);
                    // Only the main text run takes the brush named by logoInfo[2]. The prefix and
                    // version runs inherit the text block's foreground.
                    mainTextRun.SetResourceReference(Run.ForegroundProperty, logoInfo[2]);

                    versionRun.SetValue(Run.TextProperty, logoInfo[5]);
                    // In the music-recorder view the version run is drawn smaller and aligned to
                    // the text bottom, like a subscript.
                    if (TormeraInfo.Instance.IsTormeraMusicRecorderView)
                    { 
                        versionRun.SetResourceReference(Run.FontSizeProperty, "TormeraFontSizeProductLogoAsTextSubscriptAppendix");
                        versionRun.SetValue(Run.BaselineAlignmentProperty, BaselineAlignment.TextBottom);
                    }

                    tormeraLogoAsText.Inlines.Add(prefixRun);
                    tormeraLogoAsText.Inlines.Add(mainTextRun);
                    tormeraLogoAsText.Inlines.Add(versionRun);

                    imTormeraLogo.Visibility = Visibility.Collapsed;

                    // Button image height 24 for these four keys, 18 for any other key.
                    if (logoInfo[0] == "ic_tormera_moviebox" ||
                        logoInfo[0] == "ic_tormera_music"    ||
                        logoInfo[0] == "ic_tormera_radiotracker" ||
                        logoInfo[0] == "ic_tormera_tunebite")
                    {
                        btnOnLogo_image.Height = 24;
                    }
                    else
                    {
                        btnOnLogo_image.Height = 18;
                    }
                }
            }
        }

        /// <summary>
        /// Only created when an impediment data model was registered. The timer is kept in no field
        /// and never stopped, so every 10 seconds it calls onImpedimentsTimer for the rest of the
        /// window's life.
        /// </summary>
        private void createImpedimentsWindow()
        {
            if (impedimentQueueData != null)
            {
                m_ImpedimentsWnd = new ImpedimentsWindow(this);
                // Init runs before the model becomes the window's DataContext, so bindings see an
                // initialised model.
                impedimentQueueData.Init();
                m_ImpedimentsWnd.DataContext = impedimentQueueData;

                DispatcherTimer dispatcherTimer = new DispatcherTimer();
                dispatcherTimer.Tick += dispatcherTimer_Tick;
                dispatcherTimer.Interval = new TimeSpan(0, 0, 10);
                dispatcherTimer.Start();
            }
        }

        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
           // Safe to dereference because the timer only exists when m_ImpedimentsWnd was created
           // just before it.
           m_ImpedimentsWnd.onImpedimentsTimer();
        }

        /// <summary>
        /// Closing teardown: the UI ping monitor stops first, then every collected native dialog is
        /// disposed, then the global hot keys are released.
        /// </summary>
        public void MainWnd_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Logger.Instance().WriteLog(LogLevels.logINFO, "MainWnd.MainWnd_Closing() - begin");
            StopThreadMonitor();

            foreach (IDisposable VARIABLE in disposableMfcDialogs)
                VARIABLE.Dispose();

            // destroy all own windows
            hotKeyHost?.Dispose();
            Logger.Instance().WriteLog(LogLevels.logINFO, "MainWnd.MainWnd_Closing() - end");
        }
        
        /// <summary>
        /// Loads saved layout values into MainWndStatus. Heights and the item-display-only rect
        /// replace defaults only when positive, and negative saved coordinates are clamped to 0.
        /// </summary>
        public override void initWindowState()
        {
            gridPostProcessing.Height = Convert.ToDouble(PostProcessingConfig.Instance.Height);

            UserGuiState = (EGuiState)CommonConfig.Instance.AppGuiState;
            MainWndStatus.Instance.UserSelected_LeftPanelWide = CommonConfig.Instance.AppGuiLeftButtonsVisible;

            if (CommonConfig.Instance.HeightOfTabItemDisplay > 0)
                MainWndStatus.Instance.HeightOfTabItemDisplay = CommonConfig.Instance.HeightOfTabItemDisplay;
            if (CommonConfig.Instance.HeightOfMPItemDisplay > 0)
                MainWndStatus.Instance.HeightOfMPItemDisplay = CommonConfig.Instance.HeightOfMPItemDisplay;

            MainWndStatus.Instance.MiniplayerGridDesiredWidth = CommonConfig.Instance.MiniplayerWidth;

            // A negative saved left of -200 becomes 0. A saved width or height of 0 keeps the
            // default item-display-only rect.
            int left = Math.Max(0, CommonConfig.Instance.ItemDisplayOnlyRectLeft);
            int top = Math.Max(0, CommonConfig.Instance.ItemDisplayOnlyRectTop);
            int width = Math.Max(0, CommonConfig.Instance.ItemDisplayOnlyRectWidth);
            int height = Math.Max(0, CommonConfig.Instance.ItemDisplayOnlyRectHeight);

            if (width > 0 && height > 0)
            {
                MainWndStatus.Instance.MainWndItemDisplayOnlyRect = new Rect((double)left,
                                                                             (double)top,
                                                                             (double)width,
                                                                             (double)height);
            }

            PPQCountersAndStatus.Instance.IsPPQVisible = PostProcessingConfig.Instance.Visible;
        }

        /// <summary>
        /// Mirror of initWindowState. Doubles are rounded to the nearest int before saving, so
        /// 812.5 is stored as 812 (banker's rounding) and 812.6 as 813.
        /// </summary>
        private void saveAppWindowState()
        {
            CommonConfig.Instance.AppGuiState = (int)UserGuiState;
            CommonConfig.Instance.AppGuiLeftButtonsVisible = MainWndStatus.Instance.UserSelected_LeftPanelWide;

            // MainWndRect is kept in unzoomed units, so the saved position and size are unzoomed
            // too.
            CommonConfig.Instance.AppPositionX = (int)Math.Round(MainWndStatus.Instance.MainWndRect.Left);
            CommonConfig.Instance.AppPositionY = (int)Math.Round(MainWndStatus.Instance.MainWndRect.Top);
            CommonConfig.Instance.AppWidth = (int)Math.Round(MainWndStatus.Instance.MainWndRect.Width);
            CommonConfig.Instance.AppHeight = (int)Math.Round(MainWndStatus.Instance.MainWndRect.Height);
            CommonConfig.Instance.AppFullScreen = MainWndStatus.Instance.IsMaximized;

            PostProcessingConfig.Instance.Visible = PPQCountersAndStatus.Instance.IsPPQVisible;
            PostProcessingConfig.Instance.Height = Convert.ToInt32(gridPostProcessing.Height);

            CommonConfig.Instance.HeightOfTabItemDisplay = (int)Math.Round(MainWndStatus.Instance.HeightOfTabItemDisplay);
            CommonConfig.Instance.HeightOfMPItemDisplay = (int)Math.Round(MainWndStatus.Instance.HeightOfMPItemDisplay);
            CommonConfig.Instance.MiniplayerWidth = MainWndStatus.Instance.MiniplayerGridDesiredWidth;
            CommonConfig.Instance.ItemDisplayOnlyRectLeft = (int)Math.Round(MainWndStatus.Instance.MainWndItemDisplayOnlyRect.Left);
            CommonConfig.Instance.ItemDisplayOnlyRectTop = (int)Math.Round(MainWndStatus.Instance.MainWndItemDisplayOnlyRect.Top);
            CommonConfig.Instance.ItemDisplayOnlyRectWidth = (int)Math.Round(MainWndStatus.Instance.MainWndItemDisplayOnlyRect.Width);
            CommonConfig.Instance.ItemDisplayOnlyRectHeight = (int)Math.Round(MainWndStatus.Instance.MainWndItemDisplayOnlyRect.Height);
        }

        /// <summary>
        /// Each drop manager attaches to one of the two left tab panels, so both can take drops for
        /// the organizer and the converter.
        /// </summary>
        private void createTabButtonsNavigationPaneDropManagers()
        {
            navigationPaneDropManager = new NavigationPaneDropManager(icLeftTabSelectionPanel, MOP.MoTabHolder.MusicOrganizerManaged, converterTrackCollectionAdder);
            smallNavigationPaneDropManager = new NavigationPaneDropManager(icLeftTabSelectionPanelSmall, MOP.MoTabHolder.MusicOrganizerManaged, converterTrackCollectionAdder);
        }

        /// <summary>
        /// Wraps the radio logic's native ripper dialog in a WPF host inside gridRipperDlg, and
        /// records it so MainWnd_Closing disposes it.
        /// </summary>
        void createRadioHiddenMFCDialog()
        {
            if (radioBussinessLogic != null)
            {
                MFCSimpleDlg mfcDlg = new MFCSimpleDlg(radioBussinessLogic.ManagedRadioBussinessLogic.getRipperDlgWrapper());
                gridRipperDlg.Children.Add(mfcDlg);
                disposableMfcDialogs.Add(mfcDlg);
            }
        }

        /// <summary>
        /// Logs one memory line per minute through logMemoryTimer_Tick. The timer is never stopped.
        /// </summary>
        void initMemoryStats()
        {
            DispatcherTimer dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += logMemoryTimer_Tick;
            dispatcherTimer.Interval = TimeSpan.FromMinutes(1);
            dispatcherTimer.Start();
            UIDispatcher.DumpState("");
        }

        void logMemoryTimer_Tick(object sender, EventArgs e)
        {
            logMemoryStats();
        }

        void logMemoryStats()
        {
            using (new HpcHelperNET("MainWnd.logMemoryStats"))
            {
                // The stats string is passed as the format string itself. It contains no braces,
                // so it is logged as it is.
                log4net.LogManager.GetLogger("Memory").InfoFormat(GetMemoryStats());
            }
        }

        /// <summary>
        /// KB values are turned into MB by integer division, which truncates: 1535 KB gives 1 MB.
        /// nativeMb is private memory minus managed memory. The managed figure comes from
        /// GC.GetTotalMemory(false), which does not force a collection first.
        /// </summary>
        string GetMemoryStats()
        {
            ProcessInfoNET processInfo = new ProcessInfoNET();
            int availMb = processInfo.GetAvailableMemoryKB() / 1024;
            int largestFreeMb = processInfo.GetLargestFreeMemoryRegionKB() / 1024;
            int privateMb = processInfo.GetPrivateMemoryKB() / 1024;
            int managedMb = (int)(GC.GetTotalMemory(false) / 1024 / 1024);
            int virtMb = processInfo.GetVirtualMemoryKB() / 1024;
            int threads = processInfo.GetThreadCount();
            int handles = processInfo.GetHandleCount();
            string str = string.Format("availMb={0} largestFreeMb={1} privateMb={2} nativeMb={3} managedMb={4} virtMb={5} threads={6} handles={7} workerThreads={8}",
                availMb, largestFreeMb, privateMb, privateMb - managedMb, managedMb, virtMb, threads, handles, GetActiveWorkerThreadCount());
            return str;
        }

        /// <summary>
        /// Active pool workers = maximum minus available. With a maximum of 2047 and 2040
        /// available, it reports 7.
        /// </summary>
        int GetActiveWorkerThreadCount()
        {
            int maxWorkerThreads, maxIOThreads;
            ThreadPool.GetMaxThreads(out maxWorkerThreads, out maxIOThreads);
            int availWorkerThreads;
            ThreadPool.GetAvailableThreads(out availWorkerThreads, out maxIOThreads);
            int activeWorkerThreads = maxWorkerThreads - availWorkerThreads;
            return activeWorkerThreads;

        }

        /// <summary>
        /// Creates both detached video windows and registers all six player controls with the
        /// global player model. VideoPlayerHost is given the shared disposable list so its native
        /// parts are disposed at closing.
        /// </summary>
        private void initVideoPlayWindow()
        {
            VideoPlayerHost host = new VideoPlayerHost(videoPlayerUserControl_MP.VideoPlaceHolder, 
                                disposableMfcDialogs);
            videoPlayWnd = new VideoPlayWindow();
            videoPlayWndFullScreen = new VideoPlayWindowFullScreen();
            
            GlobalPlayerControlsDataModel.Instance.initVideoPlayerGUI(host,
                                                videoPlayerUserControl_Main,
                                                videoPlayerUserControl_MP,
                                                videoPlayerUserControl_ItemDisplayOnlyMode,
                                                videoPlayWnd.videoPlayerUserControl,
                                                videoPlayWndFullScreen.videoPlayerUserControl);

            UIDispatcher.DumpState("");
        }

        /// <summary>
        /// Applies the current skin's WPF resources. It stops the old rotation storyboard, reloads
        /// the skin (except on the first call), restarts the rotation later and notifies other
        /// parts. Durations are logged in seconds: 12,345,678 ticks / 10,000,000 is logged as
        /// "1.235".
        /// </summary>
        public override void LoadWpfSkin()
        {
            using (new ScopedTraceNET("MainWnd.LoadWpfSkin"))
            {
                long startTicks = DateTime.Now.Ticks;
                using (new ScopedTraceNET("MainWnd.LoadWpfSkin Main"))
                {
                    if (sbRotation != null)
                    {
                        // The old storyboard is stopped on the same element it was started on, and
                        // the saved pause position is dropped because it belonged to the old
                        // storyboard.
                        sbRotation.Stop(parentOfMainWndLayout);
                        sbRotation = null;

                        tsRotatingBackgroundPositionAtPause = null;
                    }

                    if (!loadWpfSkinFirstCall)
                    {
                        SkinHelper.LoadSkin(CommonConfig.Instance.CurrentSkinName);
                    }

                    if (GUIUtils.ExistsResource("widthOfLeftSideColumnIncludingMargin"))
                    {
                        BroadcastTabNormalView.widthOfLeftSideColumnIncludingMargin = (double)GUIUtils.GetResource("widthOfLeftSideColumnIncludingMargin");
                    }

                    // The storyboard is fetched and started at Background priority, after the new
                    // resources have been applied. If rotation is paused meanwhile,
                    // RecursiveDelayedSpecialStopForStoryboard stops it as soon as it has a
                    // current time.
                    if (GUIUtils.ExistsResource("rotationStoryBoard"))
                    {
                        UIDispatcher.BeginInvoke(DispatcherPriority.Background, 
                            new Action(() => {
                                sbRotation = GUIUtils.GetResource("rotationStoryBoard") as Storyboard;
                                sbRotation.Begin(parentOfMainWndLayout, true);

                                if (isRotatingBackgroundPaused)
                                {
                                    RecursiveDelayedSpecialStopForStoryboard();
                                }
                                }));
                    }

                    // Falls back to "Dark" when the skin defines no icon set name.
                    MainWndStatus.Instance.IconSetName = GUIUtils.GetStringResource("IconSetName", "Dark");

                    if (!loadWpfSkinFirstCall)
                    {
                        TormeraSession.Instance.Update();
                    }
                    else
                    {
                        loadWpfSkinFirstCall = false;
                    }
                }

                Logger.Instance().WriteLog(LogLevels.logALWAYS, "[SkinTiming] MainWnd time: " + ((DateTime.Now.Ticks - startTicks) / 10000000.0).ToString("0.000"));
                using (new ScopedTraceNET("MainWnd.LoadWpfSkin LoadTabs"))
                {
                    NewArtistBrowser.ArtistBrowserUserControl.applySkinToAllInstances();
                }

                Logger.Instance().WriteLog(LogLevels.logALWAYS, "[SkinTiming] FULL WPF time: " + ((DateTime.Now.Ticks - startTicks) / 10000000.0).ToString("0.000"));

                // Base-class skin notification runs after the artist browser controls have
                // re-applied the skin.
                MainWndBase.OnSkinChanged();

                GuiUsageStats.Instance.applyUsageStatsToButtons(this);
            }
        }

        /// <summary>
        /// Needs the native handle, which exists only from SourceInitialized onwards, so it is
        /// called from the Loaded handler.
        /// </summary>
        private void setMessageHookForMainWindow()
        {
            WindowInteropHelper wih = new WindowInteropHelper(this);
            HwndSource.FromHwnd(wih.Handle).AddHook(this.HwndSourceHookHandler);
        }

        /// <summary>
        /// Window message hook. Size limits, display changes, session end, close and power messages
        /// are handled here, and every other message goes to the kernel's own hook. The return
        /// value is only meaningful where handled ends up true.
        /// </summary>
        private IntPtr HwndSourceHookHandler(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            IntPtr result = IntPtr.Zero;

            switch (msg)
            {
                case Win32Messages.WM_GETMINMAXINFO:
                    // do not let the window go over the side of the screen
                    GUIUtils.WmGetMinMaxInfo_AdjustedToWorkArea(hwnd, lParam, adjustMinMaxInfoWidthIfSnappingToScreen);
                    // handled stays false so default processing continues after the MINMAXINFO has
                    // been adjusted to the work area.
                    handled = false;
                    break;
                case Win32Messages.WM_DISPLAYCHANGE:
                    handled = false;
                    AdjustGUIHoriz();
                    break;
                case Win32Messages.WM_QUERYENDSESSION:
                    Logger.Instance().WriteLog(LogLevels.logINFO, "WM_QUERYENDSESSION came, system is preparing to shutdown or logoff");
                    Dialog_API.DialogAPI.Instance.WindowsShuttingDown();

                    // For this message a non-zero result lets the session end and zero asks to
                    // block it. The kernel's canExitTormera decides.
                    result = tormeraKernel.canExitTormera() ? new IntPtr(1) : IntPtr.Zero;
                    break;
                case Win32Messages.WM_ENDSESSION:
                    // A non-zero wParam means the session really ends, so the app shuts down
                    // without asking.
                    if (wParam.ToInt32() != 0)
                    {
                        Logger.Instance().WriteLog(LogLevels.logINFO, "WM_ENDSESSION came, closing app.");
                        TormeraStatus.Instance.ShutDownInProgress = true;
                        tormeraKernel.exitTormera(false);
                    }
                    break;
                case Win32Messages.WM_CLOSE:
                    // A close not started by the kernel is turned into exitTormera(true) and
                    // marked handled, so the window does not close itself. Once an exit is
                    // running, the close goes through.
                    if (!tormeraKernel.IsExitTormeraInProgress)
                    {
                        tormeraKernel.exitTormera(true);
                        handled = true; 
                    }
                    break;
                case Win32Messages.WM_QUIT:
                    break;
                case Win32Messages.WM_POWERBROADCAST:
                    tormeraKernel.processPowerBroadcast(wParam.ToInt32());
                    break;
                default:
                    result = tormeraKernel.HwndSourceHookHandler(hwnd, msg, wParam, lParam, ref handled);
                    break;
            }

            return result;
        }

        private void adjustMinMaxInfoWidthIfSnappingToScreen( Win32Structures.MINMAXINFO mmi)
        {
            if (isAlmostSnappingToScreenLeftOrRight)
            {
                // Caps the maximum tracking width at the current width, so the window cannot widen
                // while it is dragged against the screen edge.
                mmi.ptMaxTrackSize.x = (int)Math.Round(this.ActualWidth);        // hack
            }
        }

        #region GUI adjust handling

        /// <summary>
        /// Folding operations handled by ChangeWindowSizePosForFolding: hide or show the miniplayer
        /// pane, hide or show the tabs.
        /// </summary>
        private enum eWindowChange
        {
            foldTheMiniplayer = 0,
            unfoldTheMiniplayer,
            unfoldTheTabs,
            foldTheTabs
        };

        /// <summary>
        /// Visibility of the post-processing grid and its splitter follows the shared IsPPQVisible
        /// flag. The splitter is re-positioned only when visible, because collapsed elements have
        /// no size to fit.
        /// </summary>
        public void ShowOrHidePPQDialog()
        {
            bool isVisible = PPQCountersAndStatus.Instance.IsPPQVisible;
            gridPostProcessing.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
            ppqSplitter.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
            if (isVisible)
            {
                ppqSplitter.AjustSplitterPositionAfterWindowResize();
            }
        }

        #endregion

        #region Methods for navigation handling

        /// <summary>
        /// The station search runs only if switching to the Music view succeeded, for example not
        /// while a critical operation blocks switching.
        /// </summary>
        void IGUISearchStarter.startSearchForStation(RTStreamItem streamItem)
        {
            TabMusic tab = (TabMusic)GetTormeraTab(TormeraTabViews.Music); 
            if (tab != null)
            {
                if (SelectTab(TormeraTabViews.Music, false))
                {
                    tab.searchForNewProposal_RadioStation(streamItem);
                }
            }
        }

        /// <summary>
        /// An empty or null track title makes an artist-only proposal, looked up in the cache
        /// first. Otherwise an artist-plus-track proposal is requested from the server. A null
        /// proposal starts nothing.
        /// </summary>
        void IGUISearchStarter.startSearchForArtistOrTrack(string artist, string trackTitle)
        {
            SearchProposalItem searchProposal = string.IsNullOrEmpty(trackTitle) ?
                SearchProposalItem.getArtistProposalFromCacheOrServer(artist) : 
                SearchProposalItem.getArtistTrackProposalFromServer(artist, trackTitle, true);

            if (searchProposal != null)
            {
                startSearchForProposal(searchProposal);
            }
        }

        /// <summary>
        /// SelectSearchTab returns null when the switch is refused, and then no search starts.
        /// </summary>
        void startSearchForProposal(SearchProposalItem searchProposal, SearchTabType tab = SearchTabType.DEFAULT)
        {
            TabMusic tabMusic = SelectSearchTab();
            tabMusic?.searchForNewProposal(searchProposal, tab);
        }

        void selectCompilationInSearchTopSongs(CompilationProposal item)
        {
            TabMusic tabMusic = SelectSearchTab();
            tabMusic?.selectCompilationInTopSongs(item);
        }
        void selectCompilationInWishesTopSongsTab(CompilationProposal item)
        {
            TabMusic tabMusic = SelectWishTab();
            tabMusic?.selectCompilationInTopSongs(item);
        }

        /// <summary>
        /// GetTormeraTab creates the Music tab on first use. The tab is returned only when it is a
        /// TabMusic and SelectTab actually switched to the Music view, or it was already current.
        /// </summary>
        private TabMusic SelectSearchTab()
        {
            TabMusic tab = GetTormeraTab(TormeraTabViews.Music) as TabMusic;
            if (tab != null && SelectTab(TormeraTabViews.Music, false))
            {
                return tab;
            }
            return null;
        }

        void browseSearchTopArtists(bool isMusicUniverse)
        {
            var tab = SelectSearchTab();
            tab?.browseTopArtists(true, isMusicUniverse);
        }

        #endregion

        #region Public interface

        /// <summary>
        /// Explicit interface entry point. It does not ignore critical operations, so the switch
        /// can be refused.
        /// </summary>
        void IGUITabSelector.selectTab(TormeraTabViews tabSelection)
        {
            SelectTab(tabSelection, false);
        }

        public override void updateGuiOnLicenseChanged()
        {
            updateBuyNowButtonState();
            UpdateDemoLinkState_and_TabName();
        }

        /// <summary>
        /// Posted at Normal priority. It reads the dialog API's button data and updates the shared
        /// status fields. A change in visibility recomputes the left pane item heights, because the
        /// button takes space there.
        /// </summary>
        public void updateBuyNowButtonState()
        {
            UIDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
            {
                Dialog_API.BuyNowButtonData data = Dialog_API.DialogAPI.Instance.GetBuyNowButtonData();

                bool show = (data.state != Dialog_API.ButtonState.Hidden);
                if (show != MainWndStatus.Instance.IsUpgradeButtonVisible)
                {
                    MainWndStatus.Instance.IsUpgradeButtonVisible = show;
                    AdjustLeftPaneItemHeights();
                }
                MainWndStatus.Instance.ButtonUpgradeState = data.state;

                // Without a caption from the dialog API, the caption depends on the license: a
                // demo license gets the buy-now text, any other license the upgrade text. Resource
                // fallbacks are used when the strings are missing.
                if (!string.IsNullOrEmpty(data.caption))
                {
                    MainWndStatus.Instance.ButtonUpgradeCaption = data.caption;
                }
                else
                {
                    string resStr;
                    if (licenseManager.IsDemoLicense())
                    {
                        resStr = GUIUtils.GetStringResource("IDS_MAINWND_BUYNOW", "Buy now!");
                    }
                    else
                    {
                        resStr = GUIUtils.GetStringResource("IDS_MAINWND_UPGRADENOW", "Upgrade!");
                    }
                    MainWndStatus.Instance.ButtonUpgradeCaption = resStr;
                }
                MainWndStatus.Instance.ButtonUpgradeTooltip = data.tooltip;
                MainWndStatus.Instance.IsUpgradeButtonEnabled = data.isEnabled;
            }));
        }

        #endregion

        internal void buttonExit_Click(object sender, RoutedEventArgs e)
        {
            Logger.Instance().WriteLog(LogLevels.logINFO, "MainWnd.buttonExit_Click - begin");
            // Asks the kernel to exit. The true argument matches the WM_CLOSE path, while exits
            // forced by the system pass false.
            tormeraKernel.exitTormera(true);
            Logger.Instance().WriteLog(LogLevels.logINFO, "MainWnd.buttonExit_Click - end");
        }

        internal void buttonMinimize_Click(object sender, RoutedEventArgs e)
        {
            MainWndCommands.Instance.Minimize();
        }

        internal void buttonSwitchSkin_Click(object sender, RoutedEventArgs e)
        {
            // The menu anchors to the micro-player menu button in item-display-only mode, to the
            // music-tube variant of that button in that view, and to the skin button otherwise.
            FrameworkElement placementTarget = GlobalPlayerControlsDataModel.Instance.IsItemDisplayOnlyMode ? buttonMicroPlayerMenu : TormeraInfo.Instance.IsMusicTube ? buttonMicroPlayerMenu_MusicTube : buttonSwitchSkin;
            openSkinAndZoomMenu(placementTarget);
        }

        /// <summary>
        /// Builds a fresh context menu each time it opens, and only when the kernel allows
        /// disturbing the user. Skin items come first, then a separator and the zoom items.
        /// </summary>
        void openSkinAndZoomMenu(FrameworkElement placementTarget)
        {
            if (tormeraKernel.IsAllowingDisturbingCO())
            {
                ContextMenu contextMenu = new ContextMenu();

                foreach (SkinFrameStrings skin in tormeraKernel.getAvailableSkinList())
                {
                    MenuItem mi = new MenuItem();
                    mi.Header = skin.DisplayedValue;
                    mi.Click += skinFrameSelection_Click;
                    // The skin name travels in the item's own Resources under "skin", where
                    // skinFrameSelection_Click reads it back.
                    mi.Resources["skin"] = skin.SkinName;
                    mi.IsCheckable = true;
                    // Skin names are compared without regard to case, so "Dark" matches a
                    // configured "dark".
                    mi.IsChecked = String.Compare(skin.SkinName, CommonConfig.Instance.CurrentSkinName, true) == 0;

                    contextMenu.Items.Add(mi);
                }

                List<ZoomFactorStrings> zoomFactorList = tormeraKernel.getZoomFactorList();

                if (zoomFactorList != null)
                {
                    contextMenu.Items.Add(new Separator() { HorizontalAlignment = HorizontalAlignment.Stretch });

                    foreach (ZoomFactorStrings zoomItem in zoomFactorList)
                    {
                        MenuItem mi = new MenuItem();
                        mi.Header = zoomItem.displayedText;
                        mi.Resources["zoom"] = zoomItem.zoomToApply;
                        mi.IsCheckable = true;
                        if (zoomItem.isCurrent)
                            mi.IsChecked = true;

                        // Grayed zoom entries are disabled and get no click handler. The current
                        // one is only shown checked.
                        if (zoomItem.isGrayed)
                            mi.IsEnabled = false;
                        else
                            mi.Click += zoomSelection_Click;

                        contextMenu.Items.Add(mi);
                    }
                }

                PlacementMode placementmode;
                // The menu height is capped to the space on the chosen side of the target, so a
                // long skin list wraps or scrolls rather than running off the screen.
                contextMenu.MaxHeight = GetPosAndMaxHeightForSkinZoomMenu(out placementmode, placementTarget);
                contextMenu.PlacementTarget = placementTarget;
                contextMenu.Placement = placementmode;
                contextMenu.SetResourceReference(FrameworkElement.StyleProperty, "WrappingContextMenu");
                contextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// Opens below when more than 352 × zoom fits under the target, otherwise on the larger
        /// side. At zoom 1.25 the threshold is 440: with 300 below and 500 above, the menu opens on
        /// top with a maximum height of 500.
        /// </summary>
        private double GetPosAndMaxHeightForSkinZoomMenu(out PlacementMode placement, FrameworkElement placementTarget)
        {
            Rect screenWorkArea = GUIUtils.GetMyWorkArea(this);

            double topLessContextMenuNeededHeight = 352 * zoomFactor;

            Point screenPosOfLeftSide = placementTarget.TranslatePoint(new Point(0, placementTarget.ActualHeight), this);
            Point nextElemPosOnScreenPhys = this.PointToScreen(screenPosOfLeftSide);
            double spaceBelowButton = screenWorkArea.Bottom - nextElemPosOnScreenPhys.Y;
            if (spaceBelowButton > topLessContextMenuNeededHeight)
            {
                placement = PlacementMode.Bottom;
                return spaceBelowButton;
            }

            screenPosOfLeftSide = placementTarget.TranslatePoint(new Point(0, 0), this);
            nextElemPosOnScreenPhys = this.PointToScreen(screenPosOfLeftSide);
            double spaceAboveButton = nextElemPosOnScreenPhys.Y - screenWorkArea.Top;
            if (spaceBelowButton >= spaceAboveButton)
            {
                placement = PlacementMode.Bottom;
                return spaceBelowButton;
            }

            placement = PlacementMode.Top;
            return spaceAboveButton;
        }


        /// <summary>
        /// Reads the skin name stored in the item, closes the menu, then reloads the skin at
        /// Background priority once the menu click has been processed.
        /// </summary>
        private void skinFrameSelection_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi == null)
                return;

            string selectedSkin = null;
            if (mi.Resources.Contains("skin"))
                selectedSkin = GUIUtils.GetStringResource("skin", mi.Resources);

            if (selectedSkin != null)
            {
                ContextMenu contextMenu = mi.Parent as ContextMenu;
                if (contextMenu != null)
                {
                    contextMenu.Visibility = System.Windows.Visibility.Hidden;
                    contextMenu.IsOpen = false;
                }

                // necessary to prevent a crash when setting the styles otherwise
                UIDispatcher.BeginInvoke(DispatcherPriority.Background,
                    new Action(() =>
                    {
                        ChangeAndReloadSkin(selectedSkin);
                    }));
            }
        }

        /// <summary>
        /// Only writes the chosen percentage to the config. A missing "zoom" resource writes 0. The
        /// window's own zoom fields change when ZoomHasChangeInOptions is called.
        /// </summary>
        private void zoomSelection_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi == null)
                return;

            int zoomToApply = 0;
            if (mi.Resources.Contains("zoom"))
                zoomToApply = GenUtils.ObjectToInt(GUIUtils.GetResource("zoom", mi.Resources));

            ContextMenu contextMenu = mi.Parent as ContextMenu;
            if (contextMenu != null)
            {
                contextMenu.Visibility = System.Windows.Visibility.Hidden;
                contextMenu.IsOpen = false;
            }

            CommonConfig.Instance.ZoomFactor = zoomToApply;
        }

        private void buttonBuyNow_Click(object sender, RoutedEventArgs e)
        {
            Dialog_API.DialogAPI.Instance.openBuyNowDialog(false);
        }

        internal void buttonMaximize_Click(object sender, RoutedEventArgs e)
        {
            // Toggles between maximized and normal. A minimized window becomes maximized.
            this.WindowState = (this.WindowState == WindowState.Maximized) ? WindowState.Normal : WindowState.Maximized;
        }

        /// <summary>
        /// PreviewKeyDown tunnels, so these keys are seen before any focused child handles them.
        /// Escape leaves maximized state; Shift with F7, F8, F11 or F12 triggers memory and
        /// profiling diagnostics.
        /// </summary>
        private void MainWnd_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            bool isShiftPressed = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;

            switch (e.Key)
            {
                case Key.Escape:
                    if (this.WindowState == WindowState.Maximized)
                        this.WindowState = WindowState.Normal;
                    break;
                case Key.F7:
                    if (isShiftPressed)
                    {
                        string memoryStats = GetMemoryStats();
                        tormeraKernel.DumpHeapAllocs(memoryStats);
                    }
                    break;
                case Key.F8:
                    if (isShiftPressed)
                        ForceGC();
                    break;
                case Key.F11:
                    if (isShiftPressed)
                        tormeraKernel.ResetAllHpcs("Manual");
                    break;
                case Key.F12:
                    if (isShiftPressed)
                        tormeraKernel.DumpAllHpcs("Manual");
                    break;
            }
        }

        /// <summary>
        /// A second collection after waiting for finalizers also reclaims objects that their
        /// finalizers released. The stats are then logged.
        /// </summary>
        private void ForceGC()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            log4net.LogManager.GetLogger("Memory").Info("ForceGC");
            logMemoryStats();
        }

        /// <summary>
        /// A config zoom of 0 or less counts as unset: the options factor stays 1.0 and null is
        /// passed on, so only the skin factor changes. A skin without "skinZoom" counts as 100.
        /// </summary>
        private void initZoomAndApplyChrome()
        {
            int commonConfigZoom = CommonConfig.Instance.ZoomFactor;
            if (commonConfigZoom > 0)
                zoomFactorFromOptions = (double)commonConfigZoom / 100.0;

            int skinZoom = 100;
            if(GUIUtils.ExistsResource("skinZoom"))
                skinZoom = (int)GUIUtils.GetResource("skinZoom");

            ZoomHasChanged(skinZoom, commonConfigZoom > 0 ? commonConfigZoom : (int?)null);
        }

        /// <summary>
        /// Only the options part changes. The skin factor is kept.
        /// </summary>
        public override void ZoomHasChangeInOptions(int newPercent)
        {
            ZoomHasChanged(null, newPercent);
        }

        /// <summary>
        /// Recombines the zoom and rescales dependent values by the ratio to the previous zoom.
        /// With skin 110 and options 125 after 1.0, zoom becomes 1.375, the splitter gets ratio
        /// 1.375, and a resize margin of 5 becomes round(6.875) = 7. Chrome and layout are
        /// refreshed last.
        /// </summary>
        private void ZoomHasChanged(int? newSkinPercent, int? newOptionsPercent)
        {
            // Two nulls change nothing and do not refresh chrome or layout.
            if (newSkinPercent.HasValue || newOptionsPercent.HasValue)
            {
                double prevZoom = zoomFactor;
                if (newSkinPercent.HasValue)
                    zoomFactorFromSkin = (double)newSkinPercent.Value / 100.0;
                if (newOptionsPercent.HasValue)
                    zoomFactorFromOptions = (double)newOptionsPercent.Value / 100.0;
                zoomFactor = zoomFactorFromSkin * zoomFactorFromOptions;
                GUIUtils.SetResource("appZoom", zoomFactor);

                ppqSplitter.onZoomChanged(zoomFactor / prevZoom);
                windowResizeMargin = (int)Math.Round(windowResizeMargin * zoomFactor / prevZoom);

                ApplyChrome();
                AdjustGUIHoriz();
            }
        }

        /// <summary>
        /// Only the options part of the zoom is shown. The first entry within ±2 points of it is
        /// marked current: 107 marks 106, 104 also marks 106, and 95 marks none.
        /// </summary>
        public override List<ZoomFactorStrings> getZoomFactorList()
        {
            int zoomCurrent100 = (int)Math.Round(zoomFactorFromOptions * 100.0);
            int[] zoomStrings = new int[] { 80, 90, 100, 106, 112, 125, 137, 150 };
            List<ZoomFactorStrings> result = new List<ZoomFactorStrings>();

            bool hasCurrent = false;
            foreach (int z in zoomStrings)
            {
                ZoomFactorStrings zfs = new ZoomFactorStrings();
                zfs.displayedText = GUIUtils.GetStringResource("IDS_ZOOM_" + z);
                zfs.zoomToApply = z;
                if (!hasCurrent && Math.Abs(zoomCurrent100 - z) <= 2)
                {
                    zfs.isCurrent = true;
                    hasCurrent = true;
                }
                else
                {
                    zfs.isCurrent = false;
                }
                result.Add(zfs);
            }

            return result;
        }

        public override void ApplyNullChrome()
        {
            Microsoft.Windows.Shell.WindowChrome.SetWindowChrome(this, null);
        }

        /// <summary>
        /// Replaces the standard frame with a custom chrome only when the skin defines
        /// "MainWndCornerRadius". Errors are logged and leave the previous chrome in place.
        /// </summary>
        public override void ApplyChrome()
        {
            using (new ScopedTraceNET("MainWnd.ApplyChrome"))
            {
                if (!GUIUtils.ExistsResource("MainWndCornerRadius"))
                    return;

                try
                {
                    Microsoft.Windows.Shell.WindowChrome chrome = new Microsoft.Windows.Shell.WindowChrome();
                    // The resize border is at least 3 pixels, whatever the zoomed margin.
                    chrome.ResizeBorderThickness = new Thickness((int)Math.Max(3.0, windowResizeMargin));
                    chrome.CornerRadius = (CornerRadius)GUIUtils.GetResource("MainWndCornerRadius");
                    chrome.GlassFrameThickness = new Thickness(0, 0, 0, 0);

                    MultiBinding captionHeightBinding = new MultiBinding();
                    // The converter ignores its input values and reads gridTopBar.ActualHeight and
                    // zoomFactor itself. The binding only serves to re-evaluate the caption height
                    // whenever the top bar's height changes.
                    captionHeightBinding.Converter = new LambdaConverter<double>(values => gridTopBar.ActualHeight * zoomFactor);
                    captionHeightBinding.Bindings.Add(new Binding("ActualHeight") { Source = gridTopBar });
                    BindingOperations.SetBinding(chrome, Microsoft.Windows.Shell.WindowChrome.CaptionHeightProperty, captionHeightBinding);

                    Microsoft.Windows.Shell.WindowChrome.SetWindowChrome(this, chrome);
                }
                catch (Exception e)
                {
                    Logger.Instance().WriteLog(LogLevels.logERROR, "Exception in ApplyChrome. " + e.Message);
                }
            }
        }

        #region CEF handling

        static void initCef()
        {
            // TormeraWebBrowser.checkInitCef is the single entry point for CEF initialisation.
            TormeraWebBrowser.checkInitCef();
        }

        public static void shutDownCef()
        {
            // CefSharp needs Cef.Shutdown once before the process ends.
            CefSharp.Cef.Shutdown();
        }

        #endregion

        #region TormeraTabs creation destruction handling

        /// <summary>
        /// Returns the first registered data model of type T, or null when none matches.
        /// </summary>
        private T getDataModel<T>() where T: class
        {
            foreach (object o in lstDataModel)
            {
                if (o is T)
                {
                    return o as T;
                }
            }
            return null;
        }

        /// <summary>
        /// Capture data models are kept for linking and handed to the capture file watcher. The
        /// impediment model is kept only in its own field, not in the list. Any other type fails an
        /// assertion in debug builds and is dropped.
        /// </summary>
        public override void AddDataModel( object dataModel ) 
        {
            using (new ScopedTraceNET("MainWnd.AddDataModel " + dataModel.GetType().ToString()))
            {
                if (dataModel is ICaptureDataModel)
                {
                    lstDataModel.Add(dataModel);
                    TabCaptureMoFileWatcher.Instance.CaptureDataModel = dataModel as ICaptureDataModel;
                }
                else if (dataModel is IImpedimentQueueDataModel)
                {
                    impedimentQueueData = dataModel as IImpedimentQueueDataModel;
                }
                else
                {
                    Debug.Assert(false);
                }
            }
        }

        /// <summary>
        /// Hands each registered capture model to the matching capture, TV or dashboard tab. The
        /// capture tabs also give it to the item display's command menus. Other tab types get
        /// nothing.
        /// </summary>
        private void LinkDataModelToTab(TormeraTabs tabButtonSelection, ITormeraTab tab)
        {
            foreach (object o in lstDataModel)
            {
                if (o is ICaptureDataModel)
                {
                    ICaptureDataModel capDataModel = o as ICaptureDataModel;

                    switch (tabButtonSelection)
                    {
                        case TormeraTabs.CaptureMusic:
                            TabCaptureAudio tabCaptureMusic = tab as TabCaptureAudio;
                            if (tabCaptureMusic != null)
                            {
                                tabCaptureMusic.SetDataModel(capDataModel);
                                this.theItemDisplay.commandMenuCaptureAudio.CaptureDataModel = capDataModel;
                            }
                            break;

                        case TormeraTabs.CaptureVideo:
                            TabCaptureVideo tabCaptureVideo = tab as TabCaptureVideo;
                            if (tabCaptureVideo != null)
                            {
                                tabCaptureVideo.SetDataModel(capDataModel);
                                this.theItemDisplay.commandMenuCaptureVideo.CaptureDataModel = capDataModel;

                                // The video capture menu's queued-mode flag follows the
                                // recorded-items list inside the tab's normal view.
                                theItemDisplay.commandMenuCaptureVideo
                                                .SetBinding(CommandMenuCaptureVideo.IsQueuedModeProperty, 
                                                                        new Binding("IsQueuedMode") 
                                                                        { 
                                                                            Source = tabCaptureVideo.NormalView.tabNormalRecording.listCapturedItems
                                                                        });
                            }

                            break;
                        case TormeraTabs.TV:
                            TabTV tabTV = tab as TabTV;
                            if (tabTV != null)
                                tabTV.setCaptureVideoInterface(capDataModel.VideoDataModel);

                            break;
                        case TormeraTabs.Dashboard:
                            TabDashboard tabDashboard = tab as TabDashboard;
                            if (tabDashboard != null)
                                tabDashboard.setCaptureInterface(capDataModel);
                            break;
                        case TormeraTabs.Converter:
                            break;
                        case TormeraTabs.Playlists:
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The type checks run in order and the first match wins. An object that is both an
        /// IMoTabBusinessLogic and an IMiniPlayerBusinessLogic only goes through
        /// setMoBusinessLogic. Unmatched types fail an assertion in debug builds and are not
        /// stored.
        /// </summary>
        public override void AddBusinessLogic(object bussinessLogic)
        {
            using (new ScopedTraceNET("MainWnd.AddBussinessLogic " + bussinessLogic.GetType().ToString()))
            {
                if (bussinessLogic is IRadioBussinessLogic)
                {
                    lstBussinessLogic.Add(bussinessLogic);
                    radioBussinessLogic = bussinessLogic as IRadioBussinessLogic;
                    theItemDisplay.commandMenuRadio.BusinessLogic = bussinessLogic as RTBusinessLogic;
                }
                else if (bussinessLogic is PodcastBusinessLogic)
                {
                    theItemDisplay.commandMenuPodcasts.BusinessLogic = bussinessLogic as PodcastBusinessLogic;
                    lstBussinessLogic.Add(bussinessLogic);
                }
                else if (bussinessLogic is WishesAndSearchBusinessLogicBase)
                {
                    theItemDisplay.commandMenuMusicTracks.Initialize(bussinessLogic as WishesAndSearchBusinessLogicBase, null);
                    lstBussinessLogic.Add(bussinessLogic);
                }
                else if (bussinessLogic is TVProgramsBusinessLogic)
                {
                    theItemDisplay.commandMenuTV.BusinessLogic = bussinessLogic as TVProgramsBusinessLogic;
                    lstBussinessLogic.Add(bussinessLogic);
                }
                else if (bussinessLogic is IJobLimitBussinessLogic ||
                    bussinessLogic is DashboardBusinessLogic ||
                    bussinessLogic is MusicTelevisionBusinessLogic ||
                    bussinessLogic is Converter.IConverterService ||
                    bussinessLogic is DVDRip.IDVDRipBusinessLogic)                    
                {
                    lstBussinessLogic.Add(bussinessLogic);
                }
                else if (bussinessLogic is IMoTabBusinessLogic)
                {
                    miniPlayer.setMoBusinessLogic(bussinessLogic as IMoTabBusinessLogic);
                    lstBussinessLogic.Add(bussinessLogic);
                }
                else if (bussinessLogic is IMiniPlayerBusinessLogic)
                {
                    miniPlayer.setMiniPlayerBusinessLogic(bussinessLogic as IMiniPlayerBusinessLogic);
                    lstBussinessLogic.Add(bussinessLogic);
                }
                else
                {
                    Debug.Assert(false);
                }
            }
        }

        /// <summary>
        /// Runs for every new tab. Each stored object is matched by its first true type branch,
        /// then given to the tabs that accept it. A dashboard receives the dashboard, radio,
        /// podcast and TV logic as each is met.
        /// </summary>
        private void LinkBussinessLogicToTab(ITormeraTab tab)
        {
            foreach( object bussinessLogic in lstBussinessLogic )
            {
                if( bussinessLogic is DashboardBusinessLogic)
                {
                    if( tab is TabDashboard)
                    {
                        TabDashboard tabDashboard = tab as TabDashboard;
                        tabDashboard.SetBusinessLogic( bussinessLogic as DashboardBusinessLogic);
                        tabDashboard.setProposalsWebCtrlDataModel(Dialog_API.DialogAPI.Instance.dashboardProposalsWebCtrlDataModel);
                    }
                }
                else if( bussinessLogic is IRadioBussinessLogic )
                {
                    if( tab is TabRadio )
                        (tab as TabRadio).SetBussinessLogic(bussinessLogic as IRadioBussinessLogic);
                    else if( tab is TabDashboard )
                        (tab as TabDashboard).setRadioBusinessLogic(bussinessLogic as RTBusinessLogic);
                }
                else if(bussinessLogic is IJobLimitBussinessLogic)
                {
                    if (tab is TabRadio)
                        (tab as TabRadio).SetJobLimitBussinessLogic(bussinessLogic as JobLimitBusinessLogicCSS);                   
                }
                else if (bussinessLogic is WishesAndSearchBusinessLogicBase)
                {
                    if (tab is TabMusic)
                    {
                        (tab as TabMusic).setSearchAndWishesBusinessLogic(bussinessLogic as WishesAndSearchBusinessLogicBase, tormeraKernel.exitTormera);
                    }
                }
                else if( bussinessLogic is PodcastBusinessLogic)
                {
                    if (tab is TabPodcasts)
                        (tab as TabPodcasts).SetBusinessLogic(bussinessLogic as PodcastBusinessLogic);
                    else if (tab is TabDashboard)
                        (tab as TabDashboard).setPodcastBusinessLogic(bussinessLogic as PodcastBusinessLogic);
                }
                else if( bussinessLogic is TVProgramsBusinessLogic)
                {
                    if (tab is TabTV)
                        (tab as TabTV).setBusinessLogic(bussinessLogic as TVProgramsBusinessLogic);
                    else if (tab is TabDashboard)
                        (tab as TabDashboard).setTVProgramsBusinessLogic(bussinessLogic as TVProgramsBusinessLogic);

                }
                else if(bussinessLogic is MusicTelevisionBusinessLogic)
                {
                    if (tab is TabMusicTelevision)
                        (tab as TabMusicTelevision).SetBusinessLogic(bussinessLogic as MusicTelevisionBusinessLogic);
                }
                else if (bussinessLogic is Converter.IConverterService)
                {
                    if (tab is TabConverter)
                        (tab as TabConverter).SetBusinessLogic(bussinessLogic as Converter.IConverterService);
                }
                else if(bussinessLogic is DVDRip.IDVDRipBusinessLogic)
                {
                    if (tab is TabConverter)
                        (tab as TabConverter).SetBusinessLogic(bussinessLogic as DVDRip.IDVDRipBusinessLogic);
                }
                else if( bussinessLogic is IMiniPlayerBusinessLogic)
                {
                    if (tab is TabMusic)
                        (tab as TabMusic).setMiniPlayerBusinessLogic(bussinessLogic as IMiniPlayerBusinessLogic);
                    else if (tab is TabPlaylists)
                        (tab as TabPlaylists).setMiniPlayerBusinessLogic(bussinessLogic as IMiniPlayerBusinessLogic);
                }
                else if (bussinessLogic is IMoTabBusinessLogic)
                {
                    // These are independent checks, so a tab object of more than one of these
                    // types gets the organizer logic once per type.
                    if(tab is TabMoAll3Tabs)
                        (tab as TabMoAll3Tabs).setMoBusinessLogic(bussinessLogic as IMoTabBusinessLogic);
                    if (tab is TabPlaylists)
                        (tab as TabPlaylists).setMoBusinessLogic(bussinessLogic as IMoTabBusinessLogic);
                    if (tab is TabMusic)
                        (tab as TabMusic).setMoBusinessLogic(bussinessLogic as IMoTabBusinessLogic);
                }
            }
        }

        #endregion
       

        /// <summary>
        /// When the radio view is already current, the search runs in place with false. Otherwise
        /// the radio tab is called with true and then switched to, without statistics and with the
        /// switch posted to the dispatcher.
        /// </summary>
        public void SearchStation(string freeSearchString)
        {
            TabRadio tab = GetTormeraTab(TormeraTabViews.Radio) as TabRadio; 

            Debug.Assert(tab != null);
            if (TormeraTabViews.Radio == MainWndStatus.Instance.CurrentTabSelection)
            {
                tab.SearchStation(freeSearchString, false);
            }
            else
            {
                tab.SearchStation(freeSearchString, true);
                switchTab(TormeraTabViews.Radio, false, false, true);
            }
        }

        #region mini play, top bar

        private void buttonStopAll_Click(object sender, RoutedEventArgs e)
        {
            if( tormeraKernel != null )
                tormeraKernel.onStopAllButtonClicked();
        }

        private void buttonStopAll_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Keeps the command layer's stop-all availability equal to the button's enabled state.
            MainWndCommands.Instance.StopAllCommandAvailable = (sender as Button).IsEnabled;
        }

        #endregion

        #region top area buttons

        internal void buttonAccount_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens until a login interface has been stored.
            if(TormeraLoginInterface == null)
                return;

            // Anonymous and temporary logins get the not-logged-in dialog. Everyone else gets a
            // modal account dialog owned by this window.
            if (TormeraLoginDataModel.Instance.IsAnonymousLogin || TormeraLoginDataModel.Instance.IsFbLoginTemporary)
            {
                LoginDialogWhenNotLoggedIn.ShowLoginDialog(TormeraLoginInterface);
            }
            else
            {
                var dialog = new LoginDialogWhenLoggedIn(this, TormeraLoginInterface);
                dialog.ShowDialog();
            }
        }

        internal void buttonOptions_Click(object sender, RoutedEventArgs e)
        {
            TormeraOptionsDialogHelper.openOptionsDialog();
        }

        internal void buttonUpdate_Click( object sender, RoutedEventArgs e )
        {
            Dialog_API.DialogAPI.Instance.ShowUpdateDialog();
        }

        internal void buttonHelp_Click(object sender, RoutedEventArgs e)
        {
            if (tormeraKernel != null)
                tormeraKernel.InvokeHelp(null);
        }

        private void buttonHelpAndMore_Click(object sender, RoutedEventArgs e)
        {
            ContextMenu contextMenu = GUIUtils.GetResource("HelpAndAbout", this.Resources) as ContextMenu;
            Button button = sender as Button;
            // The small-panel help button opens the menu at the mouse. Any other button opens it
            // below itself.
            if (button == buttonHelp_popupOptionsAndStuffLeftPanelSmall)
            {
                contextMenu.PlacementTarget = null;
                contextMenu.Placement = PlacementMode.Mouse;
            }
            else
            {
                contextMenu.PlacementTarget = button;
                contextMenu.Placement = PlacementMode.Bottom;
            }
            contextMenu.IsOpen = true;
        }

        internal void buttonTormeraAppsTab_Click(object sender, RoutedEventArgs e)
        {
            // Switching to the apps tab sends statistics and ignores critical operations.
            switchTab(TormeraTabViews.TormeraApps, true, true, false);
        }

        private void about_Click(object sender, RoutedEventArgs e)
        {
            AboutBox.showAbout();
        }

        #endregion

        #region thread pinging


        /// <summary>
        /// Idempotent: a second call while running does nothing. The monitor requests pings, and
        /// each ping is answered from a Send-priority dispatcher callback. The answer therefore
        /// only arrives once the UI thread reaches that callback, and the warning and error events
        /// are forwarded to the kernel.
        /// </summary>
        public override void StartThreadMonitor()
        {
            if (threadPingMonitor != null)
                return;

            using (new ScopedTraceNET("StartThreadMonitor"))
            {
                threadPingMonitor = new ThreadPingMonitor("UI");
                threadPingMonitor.OnPingRequested += OnPingRequested;
                threadPingMonitor.OnPingWarning += OnPingWarning;
                threadPingMonitor.OnPingError += OnPingError;
                threadPingMonitor.Start();
            }
        }

        public override void StopThreadMonitor()
        {
            // Clearing the field makes any already-queued SendPing a no-op.
            if (threadPingMonitor != null)
            {
                threadPingMonitor.Stop();
                threadPingMonitor = null;
            }
        }

        void OnPingRequested()
        {
            UIDispatcher.BeginInvoke(DispatcherPriority.Send, new Action(SendPing));
        }

        void SendPing()
        {
            if (threadPingMonitor != null)
            {
                threadPingMonitor.Ping();
            }
        }

        void OnPingWarning()
        {
            tormeraKernel.OnPingWarning();
        }

        void OnPingError()
        {
            tormeraKernel.OnPingError();
        }

        #endregion thread pinging


        #region Demo link


        internal void openBrowserDemoHyperlink_Click(object sender, RoutedEventArgs e)
        {
            // An empty link does nothing. A non-empty one is started through the shell, which
            // opens it with the default handler.
            string url = tormeraKernel.Get_ShowTutorial_LinkFor_CurrenTab();
            if (!string.IsNullOrEmpty(url))
            {
                System.Diagnostics.Process.Start(url);
            }
        }

        internal void openBrowserDemoHyperlinkWhatsNew_Click(object sender, RoutedEventArgs e)
        {
            string url = tormeraKernel.Get_WhatsNew_LinkFor_CurrenTab();
            if (!string.IsNullOrEmpty(url))
            {
                System.Diagnostics.Process.Start(url);
            }
        }

        internal void giveFeedbackHyperlink_Click(object sender, RoutedEventArgs e)
        {
            Feedback.Instance.TriggerUserTriggeredFeedback();
        }

        #endregion Demo link

        private void Logo_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Only a left-button double-click on the logo exits. Other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                tormeraKernel.exitTormera(true);
            }
        }


        #region Window state changed

        /// <summary>
        /// Records the window rect in unzoomed units: into the item-display-only rect in that mode,
        /// otherwise into MainWndRect. A parked window (Top ≤ -1000) and a maximized window are not
        /// recorded. It also tracks whether a narrow window is being dragged against a horizontal
        /// screen edge.
        /// </summary>
        private void MainWnd_LocationChanged(object sender, EventArgs e)
        {
            Rect w = ChromeCorrectionHelper.GetWndRect(this);
            Rect wrkArea = GUIUtils.GetMyWorkArea(this);

            if (GlobalPlayerControlsDataModel.Instance.IsItemDisplayOnlyMode)
            {
                Rect newItemOnlyRect = GenUtils.UnzoomRect(w, zoomFactor, false);

                if (!newItemOnlyRect.Equals(MainWndStatus.Instance.MainWndItemDisplayOnlyRect))
                {
                    MainWndStatus.Instance.MainWndItemDisplayOnlyRect = newItemOnlyRect;
                    // Once the user moves the item-display-only window, its size is no longer
                    // bound to the video size.
                    GlobalPlayerControlsDataModel.Instance.IsVideoSizeBound = false;
                }
            }
            else
            {
                if (w.Top > -1000 && this.WindowState != WindowState.Maximized)
                {
                    Rect newMainRect = GenUtils.UnzoomRect(w, zoomFactor, false);
                    if (newMainRect != wrkArea)     // maybe uninitialized
                        MainWndStatus.Instance.MainWndRect = newMainRect;
                }
            }

            // Windows wider than half the work area never count as snapping.
            if (w.Width > wrkArea.Width / 2)
            {
                isAlmostSnappingToScreenLeftOrRight = false;
            }
            else
            {
                Win32Structures.POINT mousePos = new BelsaTra.Utils.Win32Structures.POINT();
                // The cursor position is in physical pixels, so the work area is scaled by the DPI
                // factor. A 0–1920 DIP work area at 1.5 becomes 0–2880, and a cursor at x = 2878
                // (within 2 of the right edge) sets the flag while the left button is held.
                Rect wrkAreaPhys = GenUtils.ZoomRect(wrkArea, GUIUtils.sysDPI, true);
                if (User32.GetCursorPos(ref mousePos) && Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    if (mousePos.x - wrkAreaPhys.Left <= 1 || mousePos.x >= (wrkAreaPhys.Right - 2))
                    {
                        isAlmostSnappingToScreenLeftOrRight = true;
                        return;
                    }
                }

                if (isAlmostSnappingToScreenLeftOrRight) isAlmostSnappingToScreenLeftOrRight = false;
            }
        }

        protected override System.Windows.Size MeasureOverride(System.Windows.Size availableSize)
        {
            // Until the first non-minimized SizeChanged marks the size as known, layout returns
            // the offered size without measuring children.
            if (!ChromeCorrectionHelper.IsSizeKnown())
                return availableSize;
            return base.MeasureOverride(availableSize);
        }

        protected override System.Windows.Size ArrangeOverride(System.Windows.Size arrangeBounds)
        {
            if (!ChromeCorrectionHelper.IsSizeKnown())
                return arrangeBounds;
            return base.ArrangeOverride(arrangeBounds);
        }

        /// <summary>
        /// Minimized sizes are ignored. Otherwise the size is marked known, the layout is
        /// refreshed, a snapped narrow window is moved to the right edge, the new rect is recorded,
        /// and layout and splitter are refreshed again with the recorded rect.
        /// </summary>
        private void MainWnd_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this.WindowState == WindowState.Minimized)
                return;

            ChromeCorrectionHelper.SetSizeKnown();

            AdjustGUIHoriz();

            Rect rcWnd = ChromeCorrectionHelper.GetWndRect(this);
            Rect wrkArea = GUIUtils.GetMyWorkArea(this);

            Logger.Instance().WriteLog(LogLevels.logDEBUG, "MainWnd_SizeChanged");
            Logger.Instance().WriteLog(LogLevels.logDEBUG, "appRect(x,y,w,h): (" + rcWnd.Left + "," + rcWnd.Top + "," + rcWnd.Width + "," + rcWnd.Height + ")");
            
            if (isAlmostSnappingToScreenLeftOrRight && rcWnd.Top > -1000)
            {
                Win32Structures.POINT mousePos = new BelsaTra.Utils.Win32Structures.POINT();
                Rect wrkAreaPhys = GenUtils.ZoomRect(wrkArea, GUIUtils.sysDPI, true);
                if (User32.GetCursorPos(ref mousePos))
                {
                    // If the cursor is in the right half of the work area, the window is
                    // right-aligned at X = workLeft + workWidth − 1 − width. For a 0–1920 work
                    // area and an 800-wide window, X = 1119.
                    if (mousePos.x - wrkAreaPhys.Left > wrkAreaPhys.Width / 2)
                    {
                        Rect newPos = rcWnd;
                        newPos.X = (wrkArea.Left + wrkArea.Width - 1) - rcWnd.Width;
                        ChromeCorrectionHelper.SetWindowPosition(this, newPos);
                    }
                }
            }

            if (GlobalPlayerControlsDataModel.Instance.IsItemDisplayOnlyMode)
            {
                Rect newItemOnlyRect = GenUtils.UnzoomRect(rcWnd, zoomFactor, false);

                if (!newItemOnlyRect.Equals(MainWndStatus.Instance.MainWndItemDisplayOnlyRect))
                {
                    MainWndStatus.Instance.MainWndItemDisplayOnlyRect = newItemOnlyRect;
                    GlobalPlayerControlsDataModel.Instance.IsVideoSizeBound = false;
                }
            }
            else
            {
                if (rcWnd.Top > -1000 && this.WindowState != WindowState.Maximized)
                {
                    Rect newMainRect = GenUtils.UnzoomRect(rcWnd, zoomFactor, false);
                    if (newMainRect != wrkArea)     // maybe uninitialized
                        MainWndStatus.Instance.MainWndRect = newMainRect;
                }
            }

            // The second layout pass sees the MainWndRect just stored, while the first pass ran
            // with the previous one.
            AdjustGUIHoriz();
            ppqSplitter.AjustSplitterPositionAfterWindowResize();
        }

        #endregion

        public override void showStationsRestrictionsDialog()
        {
            TabRadio tabRadio = GetTormeraTab(TormeraTabViews.Radio) as TabRadio;

            if (tabRadio != null)
            {
                tabRadio.showStationsRestrictionsDialog();
            }
        }

        #region Item display only

        /// <summary>
        /// Moves the item display to the right parent. When in item-display-only mode with the size
        /// bound to the video, it refits the window around the video at Background priority.
        /// </summary>
        private void OnAdjustItemDisplayOnlyWindow(object sender, EventArgs e)
        {
            AdjustItemDisplayParent();
            if (GlobalPlayerControlsDataModel.Instance.IsItemDisplayOnlyMode && GlobalPlayerControlsDataModel.Instance.IsVideoSizeBound)
            {
                UIDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => 
                {
                    if (this.WindowState == WindowState.Minimized)
                        return;

                    // an unzoomed rect is used here, because the following calculation takes account for zooming
                    Rect wndRect = ChromeCorrectionHelper.GetWndRect(this);
                    wndRect = GenUtils.UnzoomRect(wndRect, zoomFactor, false);
                    Size videoSize = GlobalPlayerControlsDataModel.Instance.DetachedVideoSize;

                    // The video size is scaled by the size factor and unzoomed. A 1280-wide video
                    // at factor 0.5 and zoom 1.25 gives 512. With a 600-wide window whose content
                    // area is 500, the new width is 100 + 512 = 612.
                    double videoW = videoSize.Width * GlobalPlayerControlsDataModel.Instance.VideoSizeFactor / zoomFactor;
                    double newWidth = (wndRect.Width - parentOfMainframeAndItemDisplayOnlyMode.ActualWidth + videoW);

                    double newHeight = wndRect.Height - parentOfMainframeAndItemDisplayOnlyMode.ActualHeight;
                    newHeight += playerControlsIDO.ActualHeight;
                    newHeight += videoSize.Height * GlobalPlayerControlsDataModel.Instance.VideoSizeFactor / zoomFactor;

                    // A non-positive result leaves the window unchanged.
                    if (newWidth <= 0 || newHeight <= 0)
                    {
                        return;
                    }

                    wndRect = MainWndStatus.Instance.MainWndItemDisplayOnlyRect;
                    wndRect.Width = newWidth;
                    wndRect.Height = newHeight;
                    MainWndStatus.Instance.MainWndItemDisplayOnlyRect = wndRect;

                    wndRect = GenUtils.ZoomRect(wndRect, zoomFactor, false);

                    // Checked again because the mode may have changed before this callback ran.
                    if (GlobalPlayerControlsDataModel.Instance.IsItemDisplayOnlyMode)
                    {
                        ChromeCorrectionHelper.SetWindowPosition(this, wndRect);
                    }
                }));
            }
        }

        private void HideVideoWindow(object sender, EventArgs e)
        {
            // Posted at Background priority, so it is safe to call from the data model's event and
            // runs after pending layout work.
            UIDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                videoPlayerUserControl_MP.Visibility = Visibility.Collapsed;
            }));
        }

        #endregion

        #region Left pain item heights

        private void AdjustLeftPaneItemHeights()
        {
            DynamicAdjustItemHeights(icLeftTabSelectionPanel.ActualHeight, icLeftTabSelectionPanel.Items);
        }

        private void AdjustLeftPaneSmallItemHeights()
        {
            DynamicAdjustItemHeights(icLeftTabSelectionPanelSmall.ActualHeight, icLeftTabSelectionPanelSmall.Items);
        }

        /// <summary>
        /// Estimates a group header height from the font family and size keys named by
        /// DynamicResource setters in the group header style: size × line spacing × 96 / 72. Size
        /// 12 with line spacing 1.2 gives 19.2. If the keys are missing or anything throws, it
        /// returns twice the header font size resource.
        /// </summary>
        double ComputeLeftPaneItemHeight()
        {
            double leftPaneItemHeight = 0;
            try
            {
                // This is a quick hack to reduce the spaces between the groups when the text is maximized.
                Style groupitemfontstyle = (Style)GUIUtils.GetResource("TormeraControlFontGroupHeader");
                string resKeyFontFamily = null;
                string resKeyFontSize = null;

                foreach (Setter setter in groupitemfontstyle.Setters)
                {
                    if (setter.Property == Control.FontFamilyProperty)
                    {
                        DynamicResourceExtension drExtension = setter.Value as DynamicResourceExtension;
                        if (drExtension != null)
                        {
                            resKeyFontFamily = drExtension.ResourceKey.ToString();
                        }
                    }
                    if (setter.Property == Control.FontSizeProperty)
                    {
                        DynamicResourceExtension drExtension = setter.Value as DynamicResourceExtension;
                        if (drExtension != null)
                        {
                            resKeyFontSize = drExtension.ResourceKey.ToString();
                        }
                    }
                }

                if (!string.IsNullOrEmpty(resKeyFontFamily) && !string.IsNullOrEmpty(resKeyFontSize))
                {
                    FontFamily fontFamily = (FontFamily)GUIUtils.GetResource(resKeyFontFamily);
                    double lineSpacing = fontFamily.LineSpacing;
                    double fontSize = (double) GUIUtils.GetResource(resKeyFontSize);
                    return fontSize * lineSpacing * 96 / 72;
                }
            }
            catch (Exception)
            {
                leftPaneItemHeight = 0;
            }

            if (leftPaneItemHeight == 0)
            {
                // This is a safety margin, if we can't get an exact number because something failed
                leftPaneItemHeight = 2 * (double)GUIUtils.GetResource("TormeraFontSizeGroupHeader");
            }

            return leftPaneItemHeight;
        }

        /// <summary>
        /// Shrinks the left pane's group margins and item height until all items and visible group
        /// headers fit in the panel height. The results go to LeftPaneCalculatedValues. A NaN
        /// height changes nothing.
        /// </summary>
        private void DynamicAdjustItemHeights(double panelCurrentHeight, 
            ItemCollection panelItems,
            FrameworkElement uiElem1OnBottom = null,
            FrameworkElement uiElem2OnBottom = null)
        {
            using (new ScopedTraceNET("MainWnd.DynamicAdjustItemHeights"))
            {
                if (double.IsNaN(panelCurrentHeight))
                    return;

                // Margins and item height are taken from the skin's defaults on every call, so
                // shrinking always starts from full size and can grow back when the panel gets
                // taller.
                Thickness defaultGroupMargins = (Thickness)GUIUtils.GetResource("GroupMargin_default", this.Resources);

                double fittingMinimum = 9;
                double avlblHeight = panelCurrentHeight;

                double tabItemHeight = (double)GUIUtils.GetResource("LeftPaneItemHeight");

                double mrgl = defaultGroupMargins.Left;
                double mrgt = defaultGroupMargins.Top;
                double mrgr = defaultGroupMargins.Right;
                double mrgb = defaultGroupMargins.Bottom;

                double grpHeaderHeight = ComputeLeftPaneItemHeight();

                foreach (FrameworkElement elem in new FrameworkElement[] { uiElem1OnBottom, uiElem2OnBottom })
                {
                    // Optional elements below the panel reduce the available height only while
                    // visible, by their height plus vertical margins.
                    if ((elem != null) && (elem.IsVisible))
                    {
                        Thickness elemMargin = elem.Margin;

                        avlblHeight -= elemMargin.Top;
                        avlblHeight -= elemMargin.Bottom;
                        avlblHeight -= elem.ActualHeight;
                    }
                }

                int numOfItems = panelItems.Count;

                //Count the group headers that are shown (variable: numOfGrpHedrs)
                HashSet<TabButtonGroupType> hashset = new HashSet<TabButtonGroupType>();
                // A header is counted once per group type whose header is visible. Five tabs in
                // two visible groups count as 2 headers.
                foreach (TabData aTab in panelItems)
                {
                    if (aTab.Group.IsGroupHeaderVisible)
                        hashset.Add(aTab.Group.GroupType);
                }
                int numOfGrpHedrs = hashset.Count;

                double needHeight = numOfGrpHedrs * (grpHeaderHeight + mrgt + mrgb) +
                                          numOfItems * tabItemHeight;

                // Each round cuts the top and bottom margins by a quarter and the item height by
                // 1. With 3 headers of 20, margins 8/8, 10 items of 40 and 480 available: 508 →
                // 486 → 467, which fits after two rounds with margins 4.5 and item height 38.
                while (needHeight > avlblHeight)
                {
                    // Reduce margins first, then item size

                    mrgt *= 3.0 / 4.0;
                    mrgb *= 3.0 / 4.0;

                    // Stops once the item height is below 9, even if the items still do not fit.
                    // The margins were already cut in that round.
                    if (tabItemHeight < fittingMinimum)
                    {
                        break;
                    }

                    tabItemHeight -= 1;
                    needHeight = numOfGrpHedrs * (grpHeaderHeight + mrgt + mrgb) +
                                       numOfItems * tabItemHeight;
                }

                using (new ScopedTraceNET("MainWnd.DynamicAdjustItemHeights_INNER"))
                {
                    LeftPaneCalculatedValues.Instance.LeftPaneItemHeight = tabItemHeight;
                    LeftPaneCalculatedValues.Instance.GroupMargin_USE = new Thickness(mrgl, mrgt, mrgr, mrgb);
                }

            }
        }

        private void icLeftTabSelectionPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            AdjustLeftPaneItemHeights();
        }

        private void icLeftTabSelectionPanelSmall_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            AdjustLeftPaneSmallItemHeights();
        }

        #endregion          // Left pain item heights

        #region Item interior GUI

        /// <summary>
        /// Entry point: takes care to hide the MainWnd until the change ist complete and to recreate it.
        /// </summary>
        private void buttonToggleItemDisplayOnly_Click(object sender, RoutedEventArgs e)
        {
            // Switching into or out of item-display-only mode runs as a chain of ApplicationIdle
            // callbacks behind a curtain. Each step waits for the previous layout to settle:
            // restore to normal, toggle the mode and re-parent the item display, maximize again if
            // the target mode was last maximized, then remove the curtain.
            bool isThisSupposedToBeFullScreen = false;
            if (GlobalPlayerControlsDataModel.Instance.IsItemDisplayOnlyMode)
            {
                isItemDisplayWndSupposedtoBeFullScreen = (this.WindowState == WindowState.Maximized);
                isThisSupposedToBeFullScreen = isMainWndSupposedtoBeFullScreen;
            }
            else
            {
                isMainWndSupposedtoBeFullScreen = (this.WindowState == WindowState.Maximized);
                isThisSupposedToBeFullScreen = isItemDisplayWndSupposedtoBeFullScreen;
            }

            MainWndCurtainHelper.ShowCurtain();

            UIDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
            {
                this.WindowState = WindowState.Normal;

                UIDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
                {
                    GlobalPlayerControlsDataModel.Instance.toggleItemDisplayOnlyMode();
                    AdjustItemDisplayParent();

                    UIDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
                    {
                        if (isThisSupposedToBeFullScreen)
                            this.WindowState = WindowState.Maximized;

                        UIDispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
                        {
                            MainWndCurtainHelper.DestroyCurtain();
                        }));
                    }));

                }));
            }));
        }

        /// <summary>
        /// The flag is set at once so later calls return early. The storyboard is stopped in a
        /// Send-priority callback, keeping its current time when there is one.
        /// </summary>
        public override void PauseRotatingBackgrounds()
        {
            if (isRotatingBackgroundPaused)
                return;

            isRotatingBackgroundPaused = true;

            UIDispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
            {
                if (sbRotation != null)
                {
                    TimeSpan? currTimeSpan = sbRotation.GetCurrentTime(parentOfMainWndLayout);
                    if (currTimeSpan.HasValue)
                        tsRotatingBackgroundPositionAtPause = currTimeSpan;
                    sbRotation.Stop(parentOfMainWndLayout);
                }
            }));
        }

        /// <summary>
        /// Resumes and then seeks back to the position saved at pause. A missing saved position
        /// leaves the storyboard wherever Resume puts it.
        /// </summary>
        public override void UnPauseRotatingBackgrounds()
        {
            if (!isRotatingBackgroundPaused)
                return;

            isRotatingBackgroundPaused = false;

            UIDispatcher.BeginInvoke(DispatcherPriority.Send, new Action(() =>
            {
                if (sbRotation != null)
                {
                    sbRotation.Resume(parentOfMainWndLayout);
                    if (tsRotatingBackgroundPositionAtPause.HasValue)
                    {
                        sbRotation.Seek(parentOfMainWndLayout, tsRotatingBackgroundPositionAtPause.Value, TimeSeekOrigin.BeginTime);
                        tsRotatingBackgroundPositionAtPause = null;
                    }
                }
            }));
        }

        /// <summary>
        /// A storyboard that has just started may have no current time yet. This keeps reposting
        /// itself at Background priority until a time exists, then saves it and stops. It quits
        /// when rotation is unpaused, the storyboard is gone, or a position is already saved.
        /// </summary>
        private void RecursiveDelayedSpecialStopForStoryboard()
        {
            UIDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => 
            { 
                if (sbRotation != null && isRotatingBackgroundPaused && !tsRotatingBackgroundPositionAtPause.HasValue)
                {
                    TimeSpan? currTimeSpan = sbRotation.GetCurrentTime(parentOfMainWndLayout);
                    if (!currTimeSpan.HasValue)
                    {
                        RecursiveDelayedSpecialStopForStoryboard();
                    }
                    else
                    {
                        tsRotatingBackgroundPositionAtPause = currTimeSpan;
                        sbRotation.Stop(parentOfMainWndLayout);
                    }
                }
            }));
        }
        #endregion   // Item interior GUI 

        #region Tabs

        public override void showFilterSettingsAdvancedDialog()
        {
            // The filter data model is built fresh from the auto-rip config for each showing, and
            // the dialog is modal.
            TormeraComponents.AutoRipContext.RadioAndWishesFilterDataModel optDataModel = new TormeraComponents.AutoRipContext.RadioAndWishesFilterDataModel(tormeraConfig.getAutoRipConfig(), true);
            Window radioAndWishesFilterDlg = new RadioAndWishesFilterDialog(optDataModel, tormeraKernel, this);
            radioAndWishesFilterDlg.ShowDialog();
        }

        private void InitStringResourcesForTabRadio()
        {
            // The default favourites list name is replaced only when the skin or language resource
            // defines it.
            if (GUIUtils.ExistsResource("IDS_DEFAULT_FAVORITE_LISTNAME"))
            {
                RTBusinessLogic.DefaultFavoriteListName = GUIUtils.GetStringResource("IDS_DEFAULT_FAVORITE_LISTNAME");
            }
        }

        #endregion          // Tabs

        private void SetPinState()
        {
            //pinned = 1, unpinned = 0
            buttonPin.State = this.Topmost ? 1 : 0;
        }

        private void buttonPin_Click(object sender, RoutedEventArgs e)
        {
            // Toggles always-on-top and updates the pin button to match.
            this.Topmost = !this.Topmost;
            SetPinState();
        }

        /// <summary>
        /// Lets other code add native dialogs that MainWnd_Closing disposes.
        /// </summary>
        public void AddToDisposableMFCWindows(IDisposable wnd)
        {
            disposableMfcDialogs.Add(wnd);
        }

        /// <summary>
        /// Opens the search control after the switch has been processed, through the dispatcher, so
        /// the wish tab's activation runs first.
        /// </summary>
        private void openWishlistSearchUserControl(SearchProposalItem searchProposal, SearchTabType? tab)
        {
            TabMusic tabWishes = SelectWishTab();
            if (tabWishes != null)
            {
                UIDispatcher.Dispatcher.BeginInvoke((Action)(() => tabWishes.openSearchUserControl(searchProposal, tab)));
            }
        }

        /// <summary>
        /// Unlike SelectSearchTab, this switch sends no statistics. A refused switch returns null.
        /// </summary>
        private TabMusic SelectWishTab()
        {
            TabMusic tab = GetTormeraTab(TormeraTabViews.WishList) as TabMusic;
            if (tab != null && switchTab(TormeraTabViews.WishList, false, false, true))
            {
                return tab;
            }
            return null;
        }

        void browseWishlistTopArtists(bool isMusicUniverse)
        {
            var tabWishes = SelectWishTab();
            if (tabWishes != null)
            {
                UIDispatcher.Dispatcher.BeginInvoke((Action)(() => tabWishes.browseTopArtists(false, isMusicUniverse)));
            }
        }

        void importSpotifyPlaylist()
        {
            var tabWishes = SelectWishTab();
            if (tabWishes != null)
            {
                UIDispatcher.Dispatcher.BeginInvoke((Action)(() => tabWishes.importSpotifyPlaylist()));
            }
        }

        private void buttonMicroPlayerMenu_Click(object sender, RoutedEventArgs e)
        {
            // The micro-player menu is a window resource, reused on every opening and anchored
            // below the clicked element.
            ContextMenu contextMenu = GUIUtils.GetResource("contextMicroPlayerMenu", this.Resources) as ContextMenu;
            if (contextMenu != null)
            {
                contextMenu.PlacementTarget = sender as UIElement;
                contextMenu.Placement = PlacementMode.Bottom;

                contextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// The demo link is hidden on the apps tab, and on the dashboard when the view has no
        /// dashboard. Otherwise it shows only for a demo license, labelled with the app name on the
        /// dashboard or the tab button's name elsewhere.
        /// </summary>
        void UpdateDemoLinkState_and_TabName()
        {
            TormeraTabs currentTabType = MainWndStatus.getCurrentTormeraTab();
            if (currentTabType == TormeraTabs.TormeraApps || (currentTabType == TormeraTabs.Dashboard && !TormeraInfo.Instance.HasDashboard))
            {
                MainWndStatus.Instance.IsDemoLinkVisible = false;
            }
            else
            {
                MainWndStatus.Instance.IsDemoLinkVisible = (licenseManager != null) ? licenseManager.IsDemoLicense() : false;
                if (currentTabType == TormeraTabs.Dashboard)
                {
                    MainWndStatus.Instance.DemoLinkTabName = MainWndStatus.Instance.AppNameForGui;
                }
                else
                {
                    TabData tabData = tabModelHelper.GetCurrentTabData(currentTabType);
                    if (tabData != null)
                    {
                        MainWndStatus.Instance.DemoLinkTabName = tabData.TabButtonName;
                    }
                }
            }
        }

        /// <summary>The opacity that the current item's picture fades in to (the debugging tool sets it from a skin's background page).</summary>
        internal double CurrentDisplayItem_PrimaryPic_MaxOpacity { get; set; } = 0.22;

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Cross-fades the item picture over 0.5 s: the new one fades from 0 up to the maximum
            // opacity (0.22 by default), and the previous one from its current opacity down to 0.
            double toAnimate = CurrentDisplayItem_PrimaryPic_MaxOpacity;
            double oldOpacity = 0.0;
            double time = 0.5; // X sec

            DoubleAnimation animationNewPic = new DoubleAnimation();
            animationNewPic.Duration = System.TimeSpan.FromSeconds(time);
            animationNewPic.From = oldOpacity;
            animationNewPic.To = toAnimate;

            DoubleAnimation animationOldPic = new DoubleAnimation();
            animationOldPic.Duration = System.TimeSpan.FromSeconds(time);
            animationOldPic.From = CurrentDisplayItem_PrimaryPic.Opacity;
            animationOldPic.To = oldOpacity;

            if (CurrentDisplayItem_OldPic.Opacity > oldOpacity)
            {
                CurrentDisplayItem_OldPic.Opacity = CurrentDisplayItem_PrimaryPic.Opacity;
                CurrentDisplayItem_OldPic.Source = oldImage;
                CurrentDisplayItem_OldPic.BeginAnimation(OpacityProperty, animationOldPic);
            }
            else
            {
                CurrentDisplayItem_OldPic.Source = oldImage;
                CurrentDisplayItem_OldPic.BeginAnimation(OpacityProperty, animationOldPic);
            }
            // The current picture is kept as oldImage so the next change fades it out.
            oldImage = GlobalItemDisplayDataModel.Instance.CurrentDisplayItem.PrimaryPicture;
            CurrentDisplayItem_PrimaryPic.BeginAnimation(OpacityProperty, animationNewPic);
        }

        #region Inner classes

        /// <summary>
        /// One-way multi-value converter built from a delegate. ConvertBack throws, so it suits
        /// only one-way bindings such as the chrome caption height.
        /// </summary>
        public class LambdaConverter<T> : IMultiValueConverter
        {
            private Func<object[], T> fn;
            
            public LambdaConverter(Func<object[], T> fn)
            {
                this.fn = fn;
            }

            public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return fn(values);
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        #endregion


        /// <summary>
        /// Registers the media keys, without modifiers, as global hot keys on this window's
        /// HwndSource. This needs the native handle, so it runs in the Loaded handler.
        /// </summary>
        private void InitializeHotKeys()
        {
            hotKeyHost = new Utils.HotKeyHost((HwndSource)PresentationSource.FromVisual(this));

            // as global hotkey
            AddHotKey(Key.MediaNextTrack);
            AddHotKey(Key.MediaPreviousTrack);
            AddHotKey(Key.MediaStop);
            AddHotKey(Key.MediaPlayPause);
        }

        /// <summary>
        /// A key already taken elsewhere is logged and skipped, so startup continues without that
        /// hot key.
        /// </summary>
        private void AddHotKey(Key key)
        {
            Utils.HotKey hotKey = new Utils.HotKey(key, ModifierKeys.None);

            hotKey.HotKeyPressed += HotKey_HotKeyPressed;
            try
            {
                hotKeyHost.AddHotKey(hotKey);
            }
            catch (Utils.HotKeyAlreadyRegisteredException ex)
            {
                Logger.Instance().WriteLog(LogLevels.logERROR, string.Format("MainWnd.AddHotKey(): hotKey '{0}' already registered {1}", key, ex.Message));
            }
        }

        private void HotKey_HotKeyPressed(object sender, Utils.HotKeyEventArgs e)
            => GlobalPlayerControlsDataModel.Instance.HandleKey(e.HotKey.Key);

        private void CommandMenuItem_HelpButtonClick(object sender, RoutedEventArgs e)
        {
            // The help section comes from the nearest CommandMenuItem ancestor. Without one, help
            // is opened with a null section.
            var button = sender as Control;
            var cmi = GUIUtils.FindAncestor<BelsaTra.RSControls.CommandMenuFramework.CommandMenuItem>(button);
            string helpSection = cmi?.HelpSection;
            Help.helpInvoker.InvokeHelp(helpSection);
        }

        /// <summary>
        /// Called on every tab creation. IsInitialized keeps the DataContext assignment and the
        /// plugin initialisation to the first call. Only the first wishes-and-search logic found is
        /// used, and it is cast to SearchMusicBusinessLogic for the GUI action and plugin-state
        /// listener.
        /// </summary>
        public void ActivatePluginsViewModel()
        {
            PluginsViewModel plugInfo = PluginDialogsManager.Instance.GetPluginsViewModel();

            if (!plugInfo.IsInitialized)
            {
                globalPluginsFooterControl.DataContext = plugInfo;   // setting datacontext only once because of memory leaks of bindings plugslibraryview
            }

            if (TormeraInfo.Instance.HasSearch && !plugInfo.IsInitialized)
            {
                foreach (var o in lstBussinessLogic)
                {
                    if (o is WishesAndSearchBusinessLogicBase)
                    {
                        var wnsBusLog = o as WishesAndSearchBusinessLogicBase;
                        if (wnsBusLog != null)
                        {
                            plugInfo.Initialize(wnsBusLog);

                            ((SearchMusicBusinessLogic)wnsBusLog).setGUIActions(plugInfo.PluginsInitializedAction);

                            plugInfo.StateNotifier.AddListener(((SearchMusicBusinessLogic)wnsBusLog).PluginsStore.NotifyAboutPluginChangedStateAction);
                        }
                        break;
                    }
                }
            }
        }

        #region  ResizeIDSplitter

        /// <summary>
        /// Drag state for the splitter between tabs and miniplayer. The widths are taken at
        /// mouse-down and every move is computed from them.
        /// </summary>
        private bool m_bDraggingTheTabMPSplitter = false;
        private double m_dXInitialMousePosInsideSplitterGrid = 0;
        private double m_dMPWidthBeforeSplitterResize = 0;
        private double m_dTabWidthBeforeSplitterResize = 0;

        /// <summary>
        /// The offset already applied. Because the splitter moves with the resize, the mouse
        /// position relative to it must be corrected by this amount.
        /// </summary>
        private double m_dTabMpSplitterResizingAdjustment = 0.0;

        /// <summary>
        /// Layout width thresholds in zoomed pixels, from fixed base widths through AdjustByZoom.
        /// </summary>
        int widthMainWndAsLeftTabMP
        {
            get { return AdjustByZoom(1360); }
        }
        int widthMainWndAsTabMP
        {
            get { return AdjustByZoom(1150); }
        }
        int widthMainWndAsLeftTab
        {
            get { return AdjustByZoom(952); }
        }
        int widthMainWndAsTab
        {
            get { return AdjustByZoom(742); }
        }
        int widthMainWndAsMP
        {
            get { return AdjustByZoom(408); }
        }

        /// <summary>
        /// Reads the current "appZoom" resource and truncates. At zoom 1.25, 1360 gives 1700 and
        /// 742 gives 927 (927.5 truncated).
        /// </summary>
        private int AdjustByZoom(int valueAt100)
        {
            double zoom = (double)GUIUtils.GetResource("appZoom");
            int widthWithZoom = (int)(zoom * valueAt100);

            return widthWithZoom;
        }

        /// <summary>
        /// Dragging is active only if mouse capture succeeded, so moves without capture are
        /// ignored.
        /// </summary>
        private void gridTabMPSplitter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            m_dXInitialMousePosInsideSplitterGrid = e.GetPosition(gridTabMPSplitter).X;
            m_dTabMpSplitterResizingAdjustment = 0.0;

            m_dMPWidthBeforeSplitterResize = gridMPParent.Width;
            m_dTabWidthBeforeSplitterResize = this.gridTabsAndMOAndTabsSelectionCombo.ActualWidth;

            m_bDraggingTheTabMPSplitter = gridTabMPSplitter.CaptureMouse();
        }

        private void gridTabMPSplitter_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            gridTabMPSplitter.ReleaseMouseCapture();
            m_bDraggingTheTabMPSplitter = false;
            // The final width, floored, becomes the desired miniplayer width that
            // AdjustGUI_Miniplayer restores.
            MainWndStatus.Instance.MiniplayerGridDesiredWidth = (int)Math.Floor(gridMPParent.Width);
        }

        private void gridTabMPSplitter_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bDraggingTheTabMPSplitter)
            {
                // Moving left widens the miniplayer, hence the negated X. The tab area keeps its
                // minimum width, then the miniplayer keeps its own. With the miniplayer at 400 and
                // tabs at 900 (minimum 600), a 350 drag left is clamped to 300, giving a 700-wide
                // miniplayer.
                double dNewXSplitterPos = -e.GetPosition(gridTabMPSplitter).X + m_dTabMpSplitterResizingAdjustment + m_dXInitialMousePosInsideSplitterGrid;

                if (m_dTabWidthBeforeSplitterResize - dNewXSplitterPos < gridTabsAndMOAndTabsSelectionCombo.MinWidth)
                    dNewXSplitterPos = m_dTabWidthBeforeSplitterResize - gridTabsAndMOAndTabsSelectionCombo.MinWidth;
                if (m_dMPWidthBeforeSplitterResize + dNewXSplitterPos < gridMPParent.MinWidth)
                    dNewXSplitterPos = gridMPParent.MinWidth - m_dMPWidthBeforeSplitterResize;

                gridMPParent.Width = m_dMPWidthBeforeSplitterResize + dNewXSplitterPos;

                m_dTabMpSplitterResizingAdjustment = dNewXSplitterPos;
            }
        }

        private double m_dYInitialMousePosInsideTIDSplitterGrid = 0;
        private double m_dItemDisplayOfTabHeightBeforeTIDSplitterResize = 0;
        private double m_dTabHeightBeforeTIDSplitterResize = 0;
        private double m_dTIDSplitterResizingAdjustment = 0.0;
        private bool m_bDraggingTheTabItemDisplaySplitter = false;

        private void splitterTabItemdisplay_MouseDown(object sender, MouseButtonEventArgs e)
        {
            m_dYInitialMousePosInsideTIDSplitterGrid = e.GetPosition(splitterTabItemdisplay).Y;
            m_dTIDSplitterResizingAdjustment = 0.0;

            m_dItemDisplayOfTabHeightBeforeTIDSplitterResize = gridItemDisplayAndPlayer_Tabs.ActualHeight;
            m_dTabHeightBeforeTIDSplitterResize = gridTabsAndMO.ActualHeight;

            m_bDraggingTheTabItemDisplaySplitter = splitterTabItemdisplay.CaptureMouse();
        }

        private void splitterTabItemdisplay_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bDraggingTheTabItemDisplaySplitter)
            {
                // Moving down is positive and shrinks the item display under the tabs. The tabs
                // keep their minimum height plus the post-processing area, then the item display
                // keeps its minimum, which wins if both limits conflict.
                double dNewYSplitterPos = e.GetPosition(splitterTabItemdisplay).Y + m_dTIDSplitterResizingAdjustment - m_dYInitialMousePosInsideTIDSplitterGrid;
                double neededExtraHeight = this.gridTabsAndMO.MinHeight + GetExtraHeightForEncodingAndPPQ();

                if (m_dTabHeightBeforeTIDSplitterResize + dNewYSplitterPos < neededExtraHeight)
                    dNewYSplitterPos = neededExtraHeight - m_dTabHeightBeforeTIDSplitterResize;
                if (m_dItemDisplayOfTabHeightBeforeTIDSplitterResize - dNewYSplitterPos < gridItemDisplayAndPlayer_Tabs.MinHeight)
                    dNewYSplitterPos = m_dItemDisplayOfTabHeightBeforeTIDSplitterResize - gridItemDisplayAndPlayer_Tabs.MinHeight;

                // The new height is stored in MainWndStatus first so FixTIDSplitterPos and the
                // saved config use it.
                MainWndStatus.Instance.HeightOfTabItemDisplay = m_dItemDisplayOfTabHeightBeforeTIDSplitterResize - dNewYSplitterPos;
                gridItemDisplayAndPlayer_Tabs.Height = MainWndStatus.Instance.HeightOfTabItemDisplay;

                m_dTIDSplitterResizingAdjustment = dNewYSplitterPos;
            }
        }

        private void splitterTabItemdisplay_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            splitterTabItemdisplay.ReleaseMouseCapture();
            m_bDraggingTheTabItemDisplaySplitter = false;
        }

        /// <summary>
        /// Re-clamps the tab-area item display to the current window height and publishes how much
        /// height an embedded item display could take. A collapsed display is left alone.
        /// </summary>
        public void FixTIDSplitterPos()
        {
            if (gridItemDisplayAndPlayer_Tabs.Visibility != Visibility.Visible)
                return;

            double avlblHeight = gridTabsAndMOAndItemDisplay.ActualHeight - gridItemDisplayAndPlayer_Tabs.Margin.Bottom;
            double playerControlsMinHeight = 0;

            // In a vertical dock the player controls need their minimum height too, so less is
            // left for the display.
            if (!dockVariableTab.IsHorizontal())
                playerControlsMinHeight = playerCtlTabs.MinHeight;

            MainWndStatus.Instance.MaxHeightAvailableForEmbeddedItemDisplay = avlblHeight - gridTabsAndMO.MinHeight - dockVariableTab.Margin.Top - dockVariableTab.Margin.Bottom - playerControlsMinHeight - GetExtraHeightForEncodingAndPPQ();

            // With 700 available, a 300 tab minimum and a stored 500, the height becomes 400. A
            // display minimum of 450 then raises it to 450, since the second check runs last.
            if (avlblHeight - MainWndStatus.Instance.HeightOfTabItemDisplay < gridTabsAndMO.MinHeight)
                MainWndStatus.Instance.HeightOfTabItemDisplay = avlblHeight - gridTabsAndMO.MinHeight;
            if (MainWndStatus.Instance.HeightOfTabItemDisplay < gridItemDisplayAndPlayer_Tabs.MinHeight)
                MainWndStatus.Instance.HeightOfTabItemDisplay = gridItemDisplayAndPlayer_Tabs.MinHeight;

            gridItemDisplayAndPlayer_Tabs.Height = MainWndStatus.Instance.HeightOfTabItemDisplay;
        }

        private double m_dYInitialMousePosInsideMPIDSplitterGrid = 0;
        private double m_dItemDisplayOfMpHeightBeforeMPIDSplitterResize = 0;
        private double m_dMPHeightBeforeMPIDSplitterResize = 0;
        private double m_dMPIDSplitterResizingAdjustment = 0.0;
        private bool m_bDraggingTheMPItemDisplaySplitter = false;

        private void splitterMPItemdisplay_MouseDown(object sender, MouseButtonEventArgs e)
        {
            m_dYInitialMousePosInsideMPIDSplitterGrid = e.GetPosition(splitterMPItemdisplay).Y;
            m_dMPIDSplitterResizingAdjustment = 0.0;

            m_dItemDisplayOfMpHeightBeforeMPIDSplitterResize = gridItemDisplayAndPlayer_MP.ActualHeight;
            m_dMPHeightBeforeMPIDSplitterResize = miniPlayer.ActualHeight;

            m_bDraggingTheMPItemDisplaySplitter = splitterMPItemdisplay.CaptureMouse();
        }

        private void splitterMPItemdisplay_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_bDraggingTheMPItemDisplaySplitter)
            {
                // Same drag rules as the tab splitter: the miniplayer keeps its minimum height,
                // and the item display below keeps its own, which wins on conflict.
                double dNewYSplitterPos = e.GetPosition(splitterMPItemdisplay).Y + m_dMPIDSplitterResizingAdjustment - m_dYInitialMousePosInsideMPIDSplitterGrid;
                double neededExtraHeight = this.miniPlayer.MinHeight;

                if (m_dMPHeightBeforeMPIDSplitterResize + dNewYSplitterPos < neededExtraHeight)
                    dNewYSplitterPos = neededExtraHeight - m_dMPHeightBeforeMPIDSplitterResize;
                if (m_dItemDisplayOfMpHeightBeforeMPIDSplitterResize - dNewYSplitterPos < gridItemDisplayAndPlayer_MP.MinHeight)
                    dNewYSplitterPos = m_dItemDisplayOfMpHeightBeforeMPIDSplitterResize - gridItemDisplayAndPlayer_MP.MinHeight;

                MainWndStatus.Instance.HeightOfMPItemDisplay = m_dItemDisplayOfMpHeightBeforeMPIDSplitterResize - dNewYSplitterPos;
                gridItemDisplayAndPlayer_MP.Height = MainWndStatus.Instance.HeightOfMPItemDisplay;

                m_dMPIDSplitterResizingAdjustment = dNewYSplitterPos;
            }
        }

        private void splitterMPItemdisplay_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            splitterMPItemdisplay.ReleaseMouseCapture();
            m_bDraggingTheMPItemDisplaySplitter = false;
        }

        /// <summary>
        /// Same clamping as FixTIDSplitterPos for the miniplayer's item display. The available
        /// height also excludes the border under the miniplayer and all vertical margins.
        /// </summary>
        public void FixMPIDSplitterPos()
        {
            if (gridItemDisplayAndPlayer_MP.Visibility != Visibility.Visible)
                return;

            double avlblHeight = gridMPAndItemDisplay.ActualHeight - borderUnderMP.ActualHeight - gridItemDisplayAndPlayer_MP.Margin.Bottom - gridItemDisplayAndPlayer_MP.Margin.Top - miniPlayer.Margin.Top - miniPlayer.Margin.Bottom;
            double playerControlsMinHeight = 0;

            if (!dockVariableMP.IsHorizontal())
                playerControlsMinHeight = playerCtlMP.MinHeight;

            MainWndStatus.Instance.MaxHeightAvailableForEmbeddedItemDisplay = avlblHeight - miniPlayer.MinHeight - dockVariableMP.Margin.Top - dockVariableMP.Margin.Bottom - playerControlsMinHeight;

            double oldMPIDHeight = gridItemDisplayAndPlayer_MP.ActualHeight;

            if (avlblHeight - MainWndStatus.Instance.HeightOfMPItemDisplay < miniPlayer.MinHeight)
                MainWndStatus.Instance.HeightOfMPItemDisplay = avlblHeight - miniPlayer.MinHeight;
            if (MainWndStatus.Instance.HeightOfMPItemDisplay < gridItemDisplayAndPlayer_MP.MinHeight)
                MainWndStatus.Instance.HeightOfMPItemDisplay = gridItemDisplayAndPlayer_MP.MinHeight;

            gridItemDisplayAndPlayer_MP.Height = MainWndStatus.Instance.HeightOfMPItemDisplay;
        }

        /// <summary>
        /// Refreshes the variable dock's minimum height and re-clamps the splitter for whichever
        /// area holds the item display. Item-display-only mode needs neither.
        /// </summary>
        private void actionAdjustItemDisplayHeight()
        {
            switch (MainWndStatus.Instance.ItemDisplayPosition)
            {
                case MainWndStatus.eItemDisplayPosition.Miniplayer:
                    dockVariableMP.RecalculateMinHeight();
                    FixMPIDSplitterPos();
                    break;
                case MainWndStatus.eItemDisplayPosition.Fullplayer:
                    dockVariableTab.RecalculateMinHeight();
                    FixTIDSplitterPos();
                    break;
                case MainWndStatus.eItemDisplayPosition.ItemDisplayOnly:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// An element can have only one parent, so theItemDisplay is moved only when its target
        /// position changes. Item-display-only mode uses its own grid, the folded miniplayer state
        /// uses the tab area, and everything else uses the miniplayer grid.
        /// </summary>
        private void AdjustItemDisplayParent()
        {
            MainWndStatus.eItemDisplayPosition newPosition;
            Grid newGridItemDisplayParent;

            if (GlobalPlayerControlsDataModel.Instance.IsItemDisplayOnlyMode)
            {
                newPosition = MainWndStatus.eItemDisplayPosition.ItemDisplayOnly;
                newGridItemDisplayParent = gridParentItemDisplayONLY;
            }
            else if (MainWndStatus.Instance.CurrentGuiState == EGuiState.miniPlayer)
            {
                newPosition = MainWndStatus.eItemDisplayPosition.Fullplayer;
                newGridItemDisplayParent = gridParentItemDisplayTab;
            }
            else
            {
                newPosition = MainWndStatus.eItemDisplayPosition.Miniplayer;
                newGridItemDisplayParent = gridParentItemDisplayMP;
            }

            if (newPosition != MainWndStatus.Instance.ItemDisplayPosition)
            {
                MainWndStatus.Instance.ItemDisplayPosition = newPosition;
                // Clearing removes every child of the old parent grid, not just the item display.
                gridLastItemDisplayParent.Children.Clear();
                newGridItemDisplayParent.Children.Add(theItemDisplay);
                gridLastItemDisplayParent = newGridItemDisplayParent;
            }
        }

        double widthOfLeftPaneAndTabBeforeFolding = 0;

        /// <summary>
        /// Subtracts and clamps to a floor, reporting the clamp. For 1000 − 700 with a floor of
        /// 742, it returns 742 and sets hadIssues.
        /// </summary>
        double SafeSubstract(double substractFrom, double substractWhat, double minAcceptedReturn, out bool hadIssues)
        {
            double result = substractFrom - substractWhat;
            if (result < minAcceptedReturn)
            {
                hadIssues = true;
                return minAcceptedReturn;
            }
            else
            {
                hadIssues = false;
                return result;
            }
        }

        /// <summary>
        /// Computes the window rect after folding or unfolding a pane, in zoomed pixels from the
        /// unzoomed MainWndRect. It keeps the result on screen, then applies it behind a curtain at
        /// Background priority. A maximized window keeps its size and only the layout is refreshed.
        /// </summary>
        private void ChangeWindowSizePosForFolding(eWindowChange change)
        {
            if (MoTabHolder.MusicOrganizerManaged != null)
                MoTabHolder.MusicOrganizerManaged.onActiveTabStateChanged();

            MainWndCurtainHelper.ShowCurtain();

            Rect futureRect = GenUtils.ZoomRect(MainWndStatus.Instance.MainWndRect, zoomFactor, false);
            double removeWidth = 0.0;

            Rect screen = GUIUtils.GetMyScreen(this);
            Rect wrkArea = GUIUtils.GetMyWorkArea(this);

            bool hadIssues = false;

            switch (change)
            {
                case eWindowChange.foldTheMiniplayer:
                    // The current miniplayer width is saved so unfolding can add the same width
                    // back.
                    MainWndStatus.Instance.MiniplayerGridDesiredWidth = (int)Math.Floor(gridMPParent.Width);
                    if (!MainWndStatus.Instance.IsMaximized)
                    {
                        double minW = (gridLeftPanel.ActualWidth > 0) ? widthMainWndAsLeftTab : widthMainWndAsTab;
                        minW *= zoomFactor;
                        futureRect.Width = SafeSubstract(futureRect.Width, MainWndStatus.Instance.MiniplayerGridDesiredWidth * zoomFactor, minW, out hadIssues);
                        if (hadIssues)
                        {
                            Logger.Instance().WriteLog(LogLevels.logERROR, "FOLDING NEGATIVE ERROR: " +
                                "foldTheMiniplayer, zoom = " + zoomFactor +
                                " MiniplayerGridDesiredWidth=" + MainWndStatus.Instance.MiniplayerGridDesiredWidth +
                                " MainWndRect.W=" + MainWndStatus.Instance.MainWndRect.Width +
                                " minW=" + minW);
                        }
                    }
                    break;
                case eWindowChange.unfoldTheMiniplayer:
                    if (!MainWndStatus.Instance.IsMaximized)
                    {
                        futureRect.Width += MainWndStatus.Instance.MiniplayerGridDesiredWidth * zoomFactor;

                        if (futureRect.Width > screen.Width)
                        {
                            futureRect.Width = screen.Width;
                            futureRect.X = wrkArea.Left;
                        }
                    }
                    break;
                // Tabs are removed from the left side: the width shrinks and X moves right by the
                // same amount, so the miniplayer stays in place. At zoom 1 with X = 100, W = 1400,
                // tabs 700 and left panel 200, the result is X = 1000, W = 500.
                case eWindowChange.foldTheTabs:
                    if (!MainWndStatus.Instance.IsMaximized)
                    {
                        // Needed extra check because we rely heavily on gridTabsAndMO.ActualWidth. Majority of folding issues come from there.
                        removeWidth = gridTabsAndMOAndTabsSelectionCombo.ActualWidth;
                        removeWidth += gridLeftPanel.ActualWidth;

                        removeWidth *= zoomFactor;

                        double minW = widthMainWndAsMP * zoomFactor;

                        double resultRectW = SafeSubstract(futureRect.Width, removeWidth, minW, out hadIssues);
                        if (hadIssues)
                        {
                            Logger.Instance().WriteLog(LogLevels.logERROR, "FOLDING NEGATIVE ERROR: " +
                                "foldTheTabs, zoom = " + zoomFactor +
                                " gridTabsAndMOAndTabsSelectionCombo.AW=" + gridTabsAndMOAndTabsSelectionCombo.ActualWidth +
                                " gridLeftPanel.AW=" + gridLeftPanel.ActualWidth +
                                " MainWndRect.W=" + MainWndStatus.Instance.MainWndRect.Width + 
                                " minW=" + minW);

                            // When the floor applied, only the width actually removed is used to
                            // shift X and to remember for unfolding.
                            removeWidth = futureRect.Width-resultRectW;
                        }

                        // Stored unzoomed, so unfolding at a different zoom re-zooms it.
                        widthOfLeftPaneAndTabBeforeFolding = removeWidth / zoomFactor;

                        futureRect.Width = resultRectW;
                        futureRect.X += removeWidth;
                    }
                    break;
                case eWindowChange.unfoldTheTabs:
                    if (!MainWndStatus.Instance.IsMaximized)
                    {
                        // Unfolding grows the window to the left by the remembered width, clamped
                        // to the work area's left edge and to the screen width.
                        futureRect.Width += widthOfLeftPaneAndTabBeforeFolding * zoomFactor;
                        futureRect.X -= widthOfLeftPaneAndTabBeforeFolding * zoomFactor;

                        if (futureRect.X < wrkArea.Left)
                            futureRect.X = wrkArea.Left;

                        if (futureRect.Width > screen.Width)
                        {
                            futureRect.Width = screen.Width;
                            futureRect.X = wrkArea.Left;
                        }
                    }
                    break;
                default:
                    break;
            }

            // A window sticking out more than 10 pixels past the work area's right edge is shifted
            // left. This happens on a single-monitor setup, or when it also passes the right end
            // of the virtual screen.
            if (futureRect.X > wrkArea.Left && futureRect.Right > wrkArea.Right + 10)
            {
                bool reflowOnScreen = false;
                if (SystemParameters.VirtualScreenWidth <= SystemParameters.PrimaryScreenWidth)
                    reflowOnScreen = true;
                else
                {
                    if (futureRect.Right > SystemParameters.VirtualScreenLeft + SystemParameters.VirtualScreenWidth)
                        reflowOnScreen = true;
                }

                if (reflowOnScreen)
                {
                    futureRect.X = wrkArea.Right - futureRect.Width;
                    if (futureRect.X < wrkArea.Left)
                        futureRect.X = wrkArea.Left;
                }
            }

            UIDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                    if (!MainWndStatus.Instance.IsMaximized)
                    {
                        ChromeCorrectionHelper.SetWindowPosition(this, futureRect);
                    }

                    AdjustGUIHoriz();
                    MainWndCurtainHelper.DestroyCurtain();
            }));
        }

        private bool isFirstRepositionDone = false;

        /// <summary>
        /// Does nothing before the first reposition and in item-display-only mode. Otherwise the
        /// minimum width is the miniplayer-only width when the tabs are folded, and the tab width
        /// in all other states.
        /// </summary>
        private void SetMinWidth()
        {
            if (!isFirstRepositionDone)
                return;

            if (GlobalPlayerControlsDataModel.Instance.IsItemDisplayOnlyMode)
            { 
            
            }
            else
            {
                Logger.Instance().WriteLog(LogLevels.logDEBUG, "MinWidth changing...");

                if (UserGuiState == EGuiState.itemDisplayOnly)
                    this.MinWidth = zoomFactor * widthMainWndAsMP;
                else
                    this.MinWidth = zoomFactor * widthMainWndAsTab;
            }
        }

        /// <summary>
        /// The two-pane minimum applies only when the work area is shorter than the normal minimum,
        /// the view is normal and the left panel is hidden. At zoom 1 a 700-high work area (&lt;
        /// 728) gives 576. A value equal to the current one is not set again.
        /// </summary>
        private void SetMinHeight()
        {
            if (!isFirstRepositionDone)
                return;

            if (GlobalPlayerControlsDataModel.Instance.IsItemDisplayOnlyMode)
            { 
            
            }
            else
            {
                double newMinHeight;
                if (SystemParameters.WorkArea.Height < minimumHeightNormal * zoomFactor &&
                    MainWndStatus.Instance.CurrentGuiState == EGuiState.normalView   &&
                    !MainWndStatus.Instance.IsLeftPanelVisible)
                    newMinHeight = zoomFactor * minimumHeight2Pane;
                else
                    newMinHeight = zoomFactor * minimumHeightNormal;

                if (newMinHeight != this.MinHeight)
                {
                    Logger.Instance().WriteLog(LogLevels.logDEBUG, "MinHeight changing...");
                    this.MinHeight = newMinHeight;
                }
            }
        }

        /// <summary>
        /// Derives the displayed GUI state from the user's choice and the current unzoomed width,
        /// then updates the item display parent, the miniplayer width, the button states and the
        /// splitter heights. It waits until the first reposition and is skipped in
        /// item-display-only mode.
        /// </summary>
        private void AdjustGUIHoriz()
        {
            if (!isFirstRepositionDone)
                return;

            if (GlobalPlayerControlsDataModel.Instance.IsItemDisplayOnlyMode)
                return;

            if ((this.WindowState == System.Windows.WindowState.Maximized) != MainWndStatus.Instance.IsMaximized)
            {
                // Workaround to keep consistence between internal & WPF way
                return;
            }

            Rect wndRect;
            if (MainWndStatus.Instance.IsMaximized)
            {
                // A maximized window takes its width from the work area, raised to the window
                // minimums and unzoomed.
                wndRect = GUIUtils.GetMyWorkArea(this);
                if (wndRect.Width < this.MinWidth)
                    wndRect.Width = this.MinWidth;
                if (wndRect.Height < this.MinHeight)
                    wndRect.Height = this.MinHeight;

                wndRect = GenUtils.UnzoomRect(wndRect, zoomFactor, false);
            }
            else
            {
                wndRect = MainWndStatus.Instance.MainWndRect;
            }

            EGuiState wndState = UserGuiState;
            bool isLeft = MainWndStatus.Instance.UserSelected_LeftPanelWide;
            // At zoom 1 with the user in normal view and the left panel chosen: a width of 1200 is
            // under 1360, so the left panel is hidden; it is at least 1150, so the view stays
            // normal. A width of 1000 folds to the miniplayer state.
            if (wndState == EGuiState.normalView)
            {
                if (isLeft)
                {
                    if (wndRect.Width < widthMainWndAsLeftTabMP)
                        isLeft = false;
                }
                if (wndRect.Width < widthMainWndAsTabMP)
                {
                    wndState = EGuiState.miniPlayer;
                }
            }
            if (wndState == EGuiState.miniPlayer)
            {
                if (isLeft)
                {
                    if (wndRect.Width < widthMainWndAsLeftTab)
                        isLeft = false;
                }
            }
            // Item-display-only never shows the left panel.
            if (wndState == EGuiState.itemDisplayOnly)
            {
                isLeft = false;
            }

            bool isStateChanged = MainWndStatus.Instance.CurrentGuiState != wndState;
            MainWndStatus.Instance.CurrentGuiState = wndState;
            MainWndStatus.Instance.IsLeftPanelVisible = isLeft;

            SetMinHeight();

            // Re-parenting and the player notification run only when the displayed state changed,
            // while the miniplayer width and splitters are refreshed every time.
            if (isStateChanged)
            {
                AdjustItemDisplayParent();
                GlobalPlayerControlsDataModel.Instance.onMainWndFoldingStateChanged(MainWndStatus.Instance.CurrentGuiState == EGuiState.miniPlayer);
            }

            AdjustGUI_Miniplayer();

            updateButtonsStates();

            if (MainWndStatus.Instance.CurrentGuiState == EGuiState.miniPlayer)
            {
                FixTIDSplitterPos();
            }
            else
            {
                FixMPIDSplitterPos();
            }
        }

        /// <summary>
        /// Sets the miniplayer pane width for the displayed state: the full frame width in
        /// item-display-only mode, 0 when folded. In normal view it gets what remains after the
        /// tabs' minimum and the left panel, capped at the desired width and at least its own
        /// minimum. Frame 1400, tabs 700, panel 200 and desired 450 give 450.
        /// </summary>
        private void AdjustGUI_Miniplayer()
        {
            switch (MainWndStatus.Instance.CurrentGuiState)
            {
                case (EGuiState.itemDisplayOnly):
                    gridMPParent.Width = mainFrame.ActualWidth;
                    MainWndStatus.Instance.MiniplayerGridDesiredWidth = (int)Math.Floor(gridMPParent.Width);
                    break;
                case (EGuiState.miniPlayer):
                    gridMPParent.Width = 0.0;
                    break;
                case (EGuiState.normalView):
                    {
                        double mpCtlWidthRemainder = mainFrame.ActualWidth;
                        mpCtlWidthRemainder -= gridTabsAndMOAndTabsSelectionCombo.MinWidth;

                        if (MainWndStatus.Instance.IsLeftPanelVisible)
                        {
                            mpCtlWidthRemainder -= gridLeftPanel.Width;
                        }

                        if (mpCtlWidthRemainder > MainWndStatus.Instance.MiniplayerGridDesiredWidth)
                            mpCtlWidthRemainder = MainWndStatus.Instance.MiniplayerGridDesiredWidth;
                        if (mpCtlWidthRemainder < gridMPParent.MinWidth)
                            mpCtlWidthRemainder = gridMPParent.MinWidth;

                        gridMPParent.Width = mpCtlWidthRemainder;
                    }
                    break;
            }
        }

        /// <summary>
        /// The show-left-panel button is enabled only when the window is wide enough to show it in
        /// the user's state. The miniplayer and tabs buttons require the two-pane width to fit the
        /// screen, or the work area when maximized.
        /// </summary>
        private void updateButtonsStates()
        {
            Rect screen = GUIUtils.GetMyScreen(this);
            Rect wrkArea = GUIUtils.GetMyWorkArea(this);

            if (MainWndStatus.Instance.IsButtonShowLeftPanelVisible)
            {
                double wantWidth = 0;
                if (UserGuiState == EGuiState.normalView)
                    wantWidth = widthMainWndAsLeftTabMP;
                if (UserGuiState == EGuiState.miniPlayer)
                    wantWidth = widthMainWndAsLeftTab;

                if (wantWidth > 0)
                {
                    double cmpWidth = MainWndStatus.Instance.IsMaximized ? wrkArea.Width : (MainWndStatus.Instance.MainWndRect.Width * zoomFactor);
                    buttonShowLeftPanel.IsEnabled = cmpWidth >= (zoomFactor * wantWidth);
                }
            }

            double cmpWidth2 = MainWndStatus.Instance.IsMaximized ? wrkArea.Width : screen.Width;

            if (MainWndStatus.Instance.IsButtonShowMPVisible)
                buttonShowMP.IsEnabled = (zoomFactor * widthMainWndAsTabMP <= cmpWidth2);
            if (MainWndStatus.Instance.IsButtonShowTabsVisible)
                buttonShowTabs.IsEnabled = (zoomFactor * widthMainWndAsTabMP <= cmpWidth2);
        }

        /// <summary>
        /// Maps the current tab to the startup component whose completion RepositionMainWindow
        /// waits for. The apps tab waits for nothing (null), and tab types not listed throw
        /// ArgumentException.
        /// </summary>
        private string ConvertTabNameToComponentTypeName()
        {
            switch (MainWndStatus.getCurrentTormeraTab())
            {
                case TormeraTabs.Dashboard: return "DashboardTormeraComponent";
                case TormeraTabs.Radio: return "AutoRipTormeraComponent";
                case TormeraTabs.MusicStore: return "MusicTormeraComponent";
                case TormeraTabs.Podcast: return "PodcastTormeraComponent";
                case TormeraTabs.Music: return "MOPTormeraComponent";
                case TormeraTabs.Playlists: return "MOPTormeraComponent";
                case TormeraTabs.CaptureVideo: return "CaptureTormeraComponent";
                case TormeraTabs.CaptureMusic: return "CaptureTormeraComponent";
                case TormeraTabs.Converter: return "ConverterTormeraComponent";
                case TormeraTabs.MediaAudiosExplorer: return "MOPTormeraComponent";
                case TormeraTabs.TV: return "TVProgramsTormeraComponent";
                case TormeraTabs.TormeraApps: return null;
                default: 
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// Runs once the window is shown. It exits when the trial has ended or the export and temp
        /// folder check fails; otherwise it marks the window as displayed and lets the kernel
        /// continue.
        /// </summary>
        public override void afterGuiIsDisplayed()
        {
            if (tormeraKernel.checkEllemexRegistration_TrialEnded() || !tormeraKernel.checkExportAndTempFolders())
            {
                tormeraKernel.exitTormera(false);
            }
            else
            {
                MainWndStatus.Instance.CytaRoWasDisplayed = true;
                videoPlayWndFullScreen.SetInitialHook();
                tormeraKernel.AfterGuiIsDisplayed();
                if (CommonConfig.Instance.IsInMessagingTestToolMode)
                {
                    DialogAPITestToolWindow testWindow = new DialogAPITestToolWindow();
                    testWindow.Show();
                }
                // triggers profiling dump but only after message loop has had a chance to do some more work
                this.Dispatcher.BeginInvoke(new Action(() => tormeraKernel.finishProfilingAndDumpAllHcps()), DispatcherPriority.ApplicationIdle);
            }
        }

        /// <summary>
        /// Uses the saved rect only when the saved width and height are positive, with its position
        /// raised to at least the virtual screen's top-left. Otherwise RepositionMainWindow
        /// computes a centred default.
        /// </summary>
        protected override void correctlyPositionMainWindowAtStartup()
        {
            Rect? rRegistryZoomed = null;
            int regWidth = CommonConfig.Instance.AppWidth;
            int regHeight = CommonConfig.Instance.AppHeight;
            if (regWidth > 0 && regHeight > 0)
            {
                double x = Math.Max((double)CommonConfig.Instance.AppPositionX, SystemParameters.VirtualScreenLeft);
                double y = Math.Max((double)CommonConfig.Instance.AppPositionY, SystemParameters.VirtualScreenTop);
                rRegistryZoomed = new Rect(x, y, regWidth, regHeight);
            }

            RepositionMainWindow(rRegistryZoomed, CommonConfig.Instance.AppFullScreen);
        }

        /// <summary>
        /// Places the window at startup from a saved rect or a computed default, clamped into the
        /// work area, and records it unzoomed in MainWndRect. isFirstRepositionDone is set before
        /// SetMinWidth, SetMinHeight and AdjustGUIHoriz, which return early without it.
        /// </summary>
        public override void RepositionMainWindow(Rect? rRegistry, bool wantFullScreen = false)
        {
            using (new ScopedTraceNET("RepositionMainWindow"))
            {
                Logger.Instance().WriteLog(LogLevels.logDEBUG, "RepositionMainWindow. Startup?");
                // Use zoomed in dimensions for window
                Rect rReal;
                Rect rWorkArea = GenUtils.UnzoomRect(GUIUtils.GetMyWorkArea(this), zoomFactor, false);
                if (rRegistry.HasValue)
                {
                    rReal = rRegistry.Value;
                    Logger.Instance().WriteLog(LogLevels.logDEBUG, "RepositionMainWindow. Registry rect (x,y,w,h): (" + rReal.Left + "," + rReal.Top + "," + rReal.Width + "," + rReal.Height + ")");
                }
                else
                {
                    System.Windows.Rect rTormeraUnzoomed = calculateTormeraRect(rWorkArea);
                    rReal = rTormeraUnzoomed;
                }

                if (rReal.Left < rWorkArea.Left)
                {
                    if (SystemParameters.VirtualScreenLeft == 0)
                        rReal.X = rWorkArea.Left;
                    else if (rReal.X < SystemParameters.VirtualScreenLeft * GUIUtils.sysDPI)
                        rReal.X = SystemParameters.VirtualScreenLeft * GUIUtils.sysDPI;
                }
                // A left edge within 50 of the work area's right edge is pulled back so the window
                // stays reachable, on one monitor or past the virtual screen's right end.
                if (rReal.Left > (rWorkArea.Right - 50))
                {
                    if (SystemParameters.VirtualScreenWidth == SystemParameters.PrimaryScreenWidth)
                        rReal.X = (rWorkArea.Right - rReal.Width) * zoomFactor * GUIUtils.sysDPI;
                    else if (rReal.Left + 50 > (SystemParameters.VirtualScreenLeft + SystemParameters.VirtualScreenWidth) * GUIUtils.sysDPI)
                        rReal.X = (SystemParameters.VirtualScreenLeft + SystemParameters.VirtualScreenWidth - rReal.Width * zoomFactor) * GUIUtils.sysDPI;
                }
                // A top above the work area, or within 50 of its bottom, is moved to the top of
                // the work area.
                if (rReal.Top < rWorkArea.Top || rReal.Top > (rWorkArea.Bottom - 50))
                {
                    rReal.Y = rWorkArea.Top;
                }
                // The minimum sizes are zoomed pixels, so they are divided by zoom to compare with
                // the unzoomed rect.
                if (rReal.Width < MinWidth / zoomFactor)
                    rReal.Width = MinWidth / zoomFactor;
                if (rReal.Height < MinHeight / zoomFactor)
                    rReal.Height = MinHeight / zoomFactor;

                MainWndStatus.Instance.MainWndRect = rReal;
                Rect rRealZoomed = GenUtils.ZoomRect(rReal, zoomFactor, false);

                Logger.Instance().WriteLog(LogLevels.logDEBUG, "RepositionMainWindow. FINAL rect (x,y,w,h): (" + rRealZoomed.Left + "," + rRealZoomed.Top + "," + rRealZoomed.Width + "," + rRealZoomed.Height + ")");
                if (wantFullScreen)
                    Logger.Instance().WriteLog(LogLevels.logDEBUG, "RepositionMainWindow. Window will also become maximized.");

                ChromeCorrectionHelper.SetWindowPosition(this, rRealZoomed);
                this.WindowState = (wantFullScreen) ? WindowState.Maximized : WindowState.Normal;

                isFirstRepositionDone = true;

                SetMinWidth();
                SetMinHeight();
                AdjustGUIHoriz();

                string tabName = ConvertTabNameToComponentTypeName();
                Debug.WriteLine($"waiting for components... {tabName}");
                // Waits for the startup task of the current tab's component before the splash
                // screen is removed and afterGuiIsDisplayed runs in a posted callback.
                var task = BelsaTra.Utils.StartupTaskManager.Instance.GetCompletionTask(tabName);

                UIDispatcher.WaitForTask(task);

                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    TormeraComponents.Utils.SplashScreenHelper.Instance.splashDestroy();
                    afterGuiIsDisplayed();
                }));
            }
        }

        /// <summary>
        /// Default startup size, limited to the work area, raised to the minimum height for its
        /// width band, then centred. With a 1280×700 work area and a 1400×900 startup size at zoom
        /// 1, it becomes 1280×700 in the two-pane band (576 minimum), placed at the work area's
        /// origin.
        /// </summary>
        private Rect calculateTormeraRect(Rect rWorkArea)
        {
            double mainWndStartupWidth = MainWndStatus.Instance.MainWndStartupSize.Width;
            double mainWndStartupHeight = MainWndStatus.Instance.MainWndStartupSize.Height;

            if (mainWndStartupWidth > rWorkArea.Width)
            {
                mainWndStartupWidth = rWorkArea.Width;
            }
            if (mainWndStartupHeight > rWorkArea.Height)
            {
                mainWndStartupHeight = rWorkArea.Height;
            }

            if (mainWndStartupWidth >= widthMainWndAsLeftTabMP)
            {
                if (mainWndStartupHeight < this.minimumHeightNormal)
                    mainWndStartupHeight = this.minimumHeightNormal;
            }
            else if (mainWndStartupWidth >= widthMainWndAsTabMP)
            {
                if (mainWndStartupHeight < this.minimumHeight2Pane)
                    mainWndStartupHeight = this.minimumHeight2Pane;
            }
            else
            {
                if (mainWndStartupHeight < this.minimumHeightNormal)
                    mainWndStartupHeight = this.minimumHeightNormal;

                // Below the two-pane width the window is at least the tab-only width wide.
                if (mainWndStartupWidth < widthMainWndAsTab)
                {
                    mainWndStartupWidth = widthMainWndAsTab;
                }
            }

            System.Windows.Rect rTormera = new Rect(0.0, 0.0, mainWndStartupWidth, mainWndStartupHeight);
            rTormera.X = rWorkArea.Left + ((rWorkArea.Width - rTormera.Width) / 2.0);
            rTormera.Y = rWorkArea.Top + ((rWorkArea.Height - rTormera.Height) / 2.0);

            Logger.Instance().WriteLog(LogLevels.logDEBUG, "RepositionMainWindow. Calculated rect phase 1 (x,y,w,h): (" + rTormera.Left + "," + rTormera.Top + "," + rTormera.Width + "," + rTormera.Height + ")");
            Logger.Instance().WriteLog(LogLevels.logDEBUG, "(unzoomed,unDPIed)rWorkArea.Left = " + rWorkArea.Left);
            Logger.Instance().WriteLog(LogLevels.logDEBUG, "(unzoomed,unDPIed)rWorkArea.Width = " + rWorkArea.Width);
            Logger.Instance().WriteLog(LogLevels.logDEBUG, "(noZoom)rTormera.Width = " + rTormera.Width);

            return rTormera;
        }

        #region Handle TabButtonSelection

        /// <summary>
        /// Prepares the tab button model and the shared tabInitData. It must run before any tab is
        /// created. Both left panels bind to the same tab data collection, so their buttons stay in
        /// step.
        /// </summary>
        public void InitializeTabs(IEnumerable<TabButtonSelectionData> tabSelectionModel)
        {
            using (new ScopedTraceNET("MainWnd.InitializeTabs"))
            {
                tabModelHelper.InitializeTabs(tabSelectionModel, this.Resources);

                MoTabHolder.MoTabBusinessLogic.setGUIActionUpdateMOGroupInfo(this.tabModelHelper.UpdateMOGroupInfo);

                // set tabInitData
                tabInitData.mainTabParent = gridMainTabs;
                tabInitData.disposableMfcTabsList = disposableMfcDialogs;
                tabInitData.tormeraConfigInterface = tormeraConfig;

                this.icLeftTabSelectionPanel.ItemsSource = tabModelHelper.tabDataModel;
                this.icLeftTabSelectionPanelSmall.ItemsSource = tabModelHelper.tabDataModel;

                // The post-processing close button clears the shared visibility flag and applies
                // it at once.
                gridPostProcessing.buttonHidePPQ.Click += (a, b) =>
                    {
                        PPQCountersAndStatus.Instance.IsPPQVisible = false;
                        ShowOrHidePPQDialog();
                    };

                initStringsFromResources();
                InitStringResourcesForTabRadio();

                // set dataContext for TormeraTVPlayer buttons specificaly here
                if (TormeraInfo.Instance.IsTormeraTVPlayer)
                {
                    this.buttonTormeraTVPlayer_TVTab.DataContext = tabModelHelper.GetCurrentTabData(TormeraTabs.TV);
                    this.buttonTormeraTVPlayer_PodcastTab.DataContext = tabModelHelper.GetCurrentTabData(TormeraTabs.Podcast);

                    // The TV player view fixes the tab-area item display height at 410.
                    gridItemDisplayAndPlayer_Tabs.Height = 410.0;     // This is necessary to keep the TVPlayer-window small enough, so we can see the tabselection buttons
                }
            }
        }

        /// <summary>
        /// createTormeraTab creates a new tab GUI. This is intended to reduce start time and creates just those tabs,
        /// that the user wants to see, instead of preparing all tabs and switching their visibility.
        /// </summary>
        /// <param name="tabButtonSelection"></param>
        /// <returns></returns>
        private ITormeraTab createTormeraTab(TormeraTabs tabButtonSelection)
        {
            // Builds the tab object for one tab type. Music and MediaAudiosExplorer share one
            // instance. Unknown types return null, and null is not cached by GetTormeraTab. Every
            // new tab activates the plugin model and is linked to the registered business logic
            // and data models.
            ITormeraTab iat = null;

            using (new ScopedTraceNET("MainWnd.createTormeraTab"))
            {
                switch (tabButtonSelection)
                {
                    case TormeraTabs.Dashboard:
                        iat = new TabDashboard(tabInitData, tormeraKernel);
                        break;
                    case TormeraTabs.Podcast:
                        iat = new TabPodcasts(tabInitData);
                        break;
                    case TormeraTabs.MusicStore:
                        iat = new TabMusic(tabInitData);
                        break;
                    case TormeraTabs.Radio:
                        iat = new TabRadio(tabInitData);
                        break;
                    case TormeraTabs.TV:
                        // The TV tab first makes sure the capture-video tab exists and is cached,
                        // so that tab is created and linked before the TV tab.
                        GetTormeraTab(TormeraTabViews.CaptureVideo);
                        iat = new TabTV(tabInitData);
                        break;
                    case TormeraTabs.Converter:
                        iat = new TabConverter(tabInitData);
                        break;
                    case TormeraTabs.CaptureVideo:
                        iat = new TabCaptureVideo(tabInitData);
                        break;
                    case TormeraTabs.CaptureMusic:
                        iat = new TabCaptureAudio(tabInitData);
                        break;
                    case TormeraTabs.TormeraApps:
                        iat = new TabTormeraApps(tabInitData, Dialog_API.DialogAPI.Instance.tormeraAppsTabWebCtrlDataModel);
                        break;
                    case TormeraTabs.Playlists:
                        iat = new TabPlaylists(tabInitData);
                        break;
                    case TormeraTabs.Tool:
                        // the improvements tab: reached from its tab button and through its views (ImprovementsHelperGUI)
                        iat = new TabImprovements(tabInitData, ImproveFiles.IImproveFilesBs.Instance, new TabConverterViewModel(),
                            lstBussinessLogic.OfType<DVDRip.IDVDRipBusinessLogic>().FirstOrDefault());
                        break;
                    case TormeraTabs.Music:
                    case TormeraTabs.MediaAudiosExplorer:
                        if (tabMoAll3Tabs == null)
                        {
                            tabMoAll3Tabs = new TabMoAll3Tabs(tabInitData);
                        }
                        iat = tabMoAll3Tabs;
                        break;
                }

                if (iat != null)
                {
                    ActivatePluginsViewModel();
                    LinkBussinessLogicToTab(iat);
                    LinkDataModelToTab(tabButtonSelection, iat);
                }
            }

            return iat;
        }

        /// <summary>
        /// Returns null for views not valid in this instance. Otherwise it returns the cached tab
        /// for the view's type, creating and caching it on the first request. A null result is
        /// retried on the next call.
        /// </summary>
        private ITormeraTab GetTormeraTab(TormeraTabViews tabView)
        {
            if (MainWndStatus.Instance.isValidTabViewSelection(tabView))
            {
                TormeraTabs tormeraTab = MainWndStatus.getTabTypeFromValidViewType(tabView);
                if (mapTabSelectionsToTormeraTabs.ContainsKey(tormeraTab))
                {
                    return mapTabSelectionsToTormeraTabs[tormeraTab];
                }
                else
                {
                    ITormeraTab newTormeraTab = createTormeraTab(tormeraTab);
                    if (newTormeraTab != null)
                    {
                        mapTabSelectionsToTormeraTabs[tormeraTab] = newTormeraTab;
                    }

                    return newTormeraTab;
                }
            }
            return null;
        }

        /// <summary>
        /// reinitTabButtons is intended to be used to change the label of the tabs
        /// </summary>
        /// <param name="tabSelectionModel"></param>
        public override void reinitTabButtons(IEnumerable<TabButtonSelectionData> tabSelectionModel)
        {
            // The labels are refreshed, and if the current tab has become hidden the view switches
            // to the dashboard, ignoring critical operations.
            tabModelHelper.ReinitTabButtons(tabSelectionModel);
            UpdateTabButtonsSelection();

            // switch to dashboard if active tab has been hidden
            TormeraTabs currentTabType = MainWndStatus.getCurrentTormeraTab();
            if (VisibleTabsConfig.Instance.GetTabHidden(currentTabType.ToString()))
            {
                SelectTab(TormeraTabViews.Dashboard, true);
            }
        }

        internal void btn_TabClick(object sender, RoutedEventArgs e)
        {
            // The tab button carries its TabData in Tag. Buttons without one are ignored.
            Button sentBy = e.Source as Button;
            TabData tabData = sentBy.Tag as TabData;
            if (tabData != null)
            {
                ChangeTabSelection(sentBy);
            }
        }

        private void ChangeTabSelection(Button bt)
        {
            if (bt != null && bt.Tag != null)
            {
                TabData tabData = bt.Tag as TabData;
                selectTab(tabData.TormeraTabType);
            }
        }

        /// <summary>
        /// Restores the view last used for that tab type. A type never shown through switchTab has
        /// no entry, and the click does nothing.
        /// </summary>
        private bool selectTab(TormeraTabs tabSelection)
        {
            if (lastActiveViewsMap.ContainsKey(tabSelection))
            {
                return SelectTab(lastActiveViewsMap[tabSelection], false);
            }
            return false;
        }

        public bool SelectTab(TormeraTabViews tabSelection, bool ignoreCriticalOperations)
        {
            // User-driven switches send statistics and post the organizer switch to the
            // dispatcher.
            return switchTab(tabSelection, true, ignoreCriticalOperations, true);
        }

        private void UpdateTabButtonsSelection()
        {
            tabModelHelper.UpdateTabButtonsSelection();
        }

        /// <summary>
        /// switchTab is the central method to change the current tab. it handles switching visibilities etc.
        /// </summary>
        /// <param name="newTabView"></param>
        /// <param name="sendStatistics"></param>
        /// <param name="ignoreCriticalOperations">
        /// ignore any critical operations the old tab object may have set, if true and return value is true, 
        /// previously any tab switching will be completed, otherwise the new tab will not show.
        /// </param>
        public override bool switchTab(TormeraTabViews newTabView, bool sendStatistics, bool ignoreCriticalOperations, bool useDispatcherForSwitchMOP)
        {
            // The central tab switch. The current view returns true at once, an invalid view
            // returns false, and a critical operation refuses the switch unless ignored. Otherwise
            // brushes update, the switch runs, and the view is remembered per tab type for later
            // button clicks.
            using (new ScopedTraceNET("MainWnd.switchTab"))
            {
                if (newTabView == MainWndStatus.Instance.CurrentTabSelection)
                {
                    Logger.Instance().WriteLog(LogLevels.logERROR, string.Format("switchToTab : tab {0} is already the current tab", newTabView.ToString()));
                    return true;
                }

                if (!MainWndStatus.Instance.isValidTabViewSelection(newTabView))
                {
                    Logger.Instance().WriteLog(LogLevels.logERROR, string.Format("switchToTab : cannot switch to tab {0}, it does not exist in current instance !", newTabView.ToString()));
                    return false;
                }

                if (!ignoreCriticalOperations)
                {
                    if (!tormeraKernel.allowDisturbingCriticalOperations())
                    {
                        Logger.Instance().WriteLog(LogLevels.logDEBUG, string.Format("allowSwitchToTab : cannot switch to tab {0}, due to critical operation in progress", newTabView.ToString()));
                        return false;
                    }
                }

                Logger.Instance().WriteLog(LogLevels.logDEBUG, string.Format("switchToTab : switching to tab {0}", newTabView.ToString()));

                if (sendStatistics)
                {
                    tormeraKernel.reportUsageStatistics_TabSwitched(newTabView);
                }

                TormeraTabs tabTypeBeforeSwitch = MainWndStatus.getTabTypeFromValidViewType(newTabView);
                SkinHelper.UpdateSelectedTabBrushes(tabTypeBeforeSwitch);

                switchTabInternal(newTabView, useDispatcherForSwitchMOP);

                // The remembered view is keyed by tab type, so a tab button returns to the
                // sub-view the user last had.
                lastActiveViewsMap[tabTypeBeforeSwitch] = newTabView;
                return true;
            }
        }

        /// <summary>
        /// The selection is stored first so everything queried during the switch sees the new view.
        /// Organizer views are marked as loading until switchTabMOP clears the flag. The new tab is
        /// activated before the old one is deactivated. When both views resolve to the same tab
        /// object, only onSelectionInActiveTab is called.
        /// </summary>
        private void switchTabInternal(TormeraTabViews newTabType, bool useDispatcherForSwitchMOP)
        {
            using (new ScopedTraceNET("MainWnd.onRelayout"))
            {
                MainWndStatus.Instance.CurrentTabSelection = newTabType;

                ITormeraTab newTab = GetTormeraTab(newTabType);
                if (isMoTab(newTabType))
                {
                    // mark UI as loading - MOP will update it later, when it's ready
                    // right now we want to prevent user from interacting with current view state,
                    // otherwise items could easily go missing
                    MoTabHolder.MoTabBusinessLogic.getViewModel().UIState.IsLoading = true;
                }

                if (newTab != currentTormeraTab)
                {
                    if (newTab != null)
                        newTab.OnActivated(true);
                    if (currentTormeraTab != null)
                        currentTormeraTab.OnActivated(false);
                }
                else
                {
                    if (newTab != null)
                        newTab.onSelectionInActiveTab(newTabType);
                }
                currentTormeraTab = newTab;

                UpdateTabButtonsSelection();
                UpdateDemoLinkState_and_TabName();

                ShowOrHidePPQDialog();

                if (useDispatcherForSwitchMOP)
                {
                    UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() => switchTabMOP(newTabType)));
                }
                else
                {
                    switchTabMOP(newTabType);
                }
            }
        }

        /// <summary>
        /// Dispatcher processing is disabled during the organizer switch, so no other queued work
        /// runs in between. ExceptionHelper.Execute wraps the calls. The loading flag is cleared
        /// only for organizer views.
        /// </summary>
        private void switchTabMOP(TormeraTabViews newTabView)
        {
            using (new ScopedTraceNET("MainWnd.switchTabMOP"))
            {
                using (Dispatcher.DisableProcessing())
                {
                    ExceptionHelper.Execute(() =>
                    {
                        if (MoTabHolder.MusicOrganizerManaged != null)
                        {
                            bool isMo = isMoTab(newTabView);
                            if (isMo) MoTabHolder.MusicOrganizerManaged.setTab(newTabView);
                            MoTabHolder.MusicOrganizerManaged.onActiveTabStateChanged();
                            if (isMo)
                            {
                                MoTabHolder.MoTabBusinessLogic.applyTormeraConcept(TormeraConcept.CurrentTormeraConcept);
                                MoTabHolder.MoTabBusinessLogic.getViewModel().UIState.IsLoading = false;
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// The organizer handles exactly these three views.
        /// </summary>
        public static bool isMoTab(TormeraTabViews tab)
        {
            return (tab == TormeraTabViews.Playlists ||
                    tab == TormeraTabViews.MediaAudiosExplorer ||
                    tab == TormeraTabViews.Music_Tracks);
        }

        /// <summary>
        /// Switches to the target view and hands it the item. For radio, TV and podcasts the item
        /// is passed only if the switch succeeded. Organizer, capture and converter views switch
        /// regardless and handle the item at Background priority, after the switch. The music and
        /// wish views dispatch on the item's type.
        /// </summary>
        private void onNavigateToItemFromOtherTab(TormeraTabViews tabType, object item)
        {
            TormeraConcept.resetCurrentTormeraConcept();

            switch (tabType)
            {
                case TormeraTabViews.Radio:
                case TormeraTabViews.TV:
                case TormeraTabViews.Podcast:
                    if (switchTab(tabType, false, false, true))
                    {
                        GetTormeraTab(tabType).navigateToItemOnTabActivation(item);
                    }
                    break;
                case TormeraTabViews.Music:
                    {
                        if (item is SearchProposalItem)
                        {
                            // Compilations are checked before the general proposal case because a
                            // CompilationProposal is also a SearchProposalItem.
                            if (item is CompilationProposal)
                            {
                                selectCompilationInSearchTopSongs(item as CompilationProposal);
                            }
                            else
                            {
                                startSearchForProposal(item as SearchProposalItem);
                            }
                        }
                        else if (item is Dialog_API.MusicSearchItem)
                        {
                            var musicItem = item as Dialog_API.MusicSearchItem;
                            SearchProposalItem searchProposal = Dialog_API.DialogAPI.createSearchProposal(musicItem);
                            startSearchForProposal(searchProposal, musicItem.getSubTab());
                        }
                        else if (item is Dashboard.GlobalTopArtistsItem)
                        {
                            var globalTopArtists = item as Dashboard.GlobalTopArtistsItem;
                            browseSearchTopArtists(globalTopArtists.IsMusicUniverse);
                        }
                    }
                    break;
                case TormeraTabViews.Music_Tracks:
                case TormeraTabViews.MediaAudiosExplorer:
                    switchTab(tabType, false, false, true);
                    UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
                    {
                        if (item is Dashboard.GlobalArtistItem)
                        {
                            Dashboard.GlobalArtistItem artistItem = item as Dashboard.GlobalArtistItem;
                            MoTabHolder.MoTabBusinessLogic.browseArtist(artistItem.Artist);
                        }

                        // An artist item and a category item are checked separately, so an object
                        // of both types would trigger both browses.
                        if (item is Dashboard.GlobalMaeCategory)
                        {
                            Dashboard.GlobalMaeCategory maeCategory = item as Dashboard.GlobalMaeCategory;
                            MoTabHolder.MoTabBusinessLogic.browseMaeCategory(maeCategory.Name);
                        }
                        else if (item is Dashboard.GlobalTrackItem)
                        {
                            Dashboard.GlobalTrackItem trackItem = item as Dashboard.GlobalTrackItem;
                            if (trackItem.OwnTrack != null)
                            {
                                MoTabHolder.MoTabBusinessLogic.browseTrack(trackItem.OwnTrack.Path);
                            }
                        }
                    }));
                    break;
                case TormeraTabViews.WishList:
                    if (item is SearchProposalItem)
                    {
                        if (item is CompilationProposal)
                        {
                            selectCompilationInWishesTopSongsTab(item as CompilationProposal);
                        }
                        else
                        {
                            openWishlistSearchUserControl(item as SearchProposalItem, null);
                        }
                    }
                    else if (item is Dialog_API.MusicSearchItem)
                    {
                        var searchItem = item as Dialog_API.MusicSearchItem;
                        SearchProposalItem searchProposal = Dialog_API.DialogAPI.createSearchProposal(searchItem);
                        openWishlistSearchUserControl(searchProposal, searchItem.getSubTab());
                    }
                    else if (item is Dashboard.GlobalTopArtistsItem)
                    {
                        var globalTopArtists = item as Dashboard.GlobalTopArtistsItem;
                        browseWishlistTopArtists(globalTopArtists.IsMusicUniverse);
                    }
                    else if (item is Dashboard.GlobalTabActionItem)
                    {
                        if ((item as Dashboard.GlobalTabActionItem).Action == Dashboard.GlobalTabActionItem.ActionType.ImportSpotifyPlaylist)
                        {
                            importSpotifyPlaylist();
                        }
                    }
                    break;
                case TormeraTabViews.CaptureVideo:
                case TormeraTabViews.CaptureMusic:
                    switchTab(tabType, false, false, true);
                    UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
                    {
                        if (item is CaptureSessionInfo)
                        {
                            startCaptureSession(item as CaptureSessionInfo, tabType == TormeraTabViews.CaptureMusic);
                        }
                    }));
                    break;
                case TormeraTabViews.Convert:
                case TormeraTabViews.Converter:
                    switchTab(tabType, false, false, true);

                    UIDispatcher.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)(() =>
                    {
                        var tab = GetTormeraTab(tabType) as TabConverter;

                        if (item is Dashboard.GlobalConvertItem)
                        {
                            var convertItem = item as Dashboard.GlobalConvertItem;
                            switch (convertItem.Action)
                            {
                                case Dashboard.GlobalConvertItem.ActionType.AddFilesToConvert:
                                    tab.AddFiles();
                                    break;

                                case Dashboard.GlobalConvertItem.ActionType.BurnAudiobooks:
                                    tab.BurnAudiobooks();
                                    break;
                            }
                        }
                    }));
                    break;
            }
        }

        #region Capture

        private void startCaptureSession(CaptureSessionInfo sessionInfo, bool isMusic)
        {
            // Always uses the first registered capture data model, for music and video alike.
            ICaptureDataModel iCap = this.getDataModel<ICaptureDataModel>();
            iCap.StartCaptureSession(sessionInfo, false);
        }

        #endregion Capture


        #endregion

        private void buttonShowLeftPanel_Click(object sender, RoutedEventArgs e)
        {
            // The user's wish is stored, and AdjustGUIHoriz still hides the panel if the window is
            // too narrow.
            MainWndStatus.Instance.UserSelected_LeftPanelWide = true;
            AdjustGUIHoriz();
        }

        internal void buttonHideLeftPanel_Click(object sender, RoutedEventArgs e)
        {
            MainWndStatus.Instance.UserSelected_LeftPanelWide = false;
            AdjustGUIHoriz();
        }

        /// <summary>
        /// In the folded state this unfolds the miniplayer. In normal view it folds it. In
        /// item-display-only mode nothing happens.
        /// </summary>
        private void buttonShowHideMP_Click(object sender, RoutedEventArgs e)
        {
            if (MainWndStatus.Instance.CurrentGuiState == EGuiState.miniPlayer)
            {
                if (UserGuiState == EGuiState.normalView)       // Left container not wanted, forced away by width of client area
                    MainWndStatus.Instance.UserSelected_LeftPanelWide = false;
                UserGuiState = EGuiState.normalView;
                ChangeWindowSizePosForFolding(eWindowChange.unfoldTheMiniplayer);
            }
            else if (UserGuiState == EGuiState.normalView)
            {
                UserGuiState = EGuiState.miniPlayer;
                ChangeWindowSizePosForFolding(eWindowChange.foldTheMiniplayer);
            }
        }

        private void buttonShowHideTabs_Click(object sender, RoutedEventArgs e)
        {
            // Folding stores the current view, narrows the minimum width, shrinks the window and
            // then selects the item display view at ContextIdle. Unfolding first restores the
            // stored view if needed, and resizes only after that switch has been processed.
            if (UserGuiState == EGuiState.normalView)
            {
                tabBeforeFoldToMP = MainWndStatus.Instance.CurrentTabSelection;
                UserGuiState = EGuiState.itemDisplayOnly;
                SetMinWidth();
                ChangeWindowSizePosForFolding(eWindowChange.foldTheTabs);

                UIDispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() => { SelectTab(TormeraTabViews.ItemDisplay, true); }));
            }
            else if (UserGuiState == EGuiState.itemDisplayOnly)
            {
                UserGuiState = EGuiState.normalView;

                if (tabBeforeFoldToMP != MainWndStatus.Instance.CurrentTabSelection)
                {
                    SelectTab(tabBeforeFoldToMP, true);
                    UIDispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() =>
                    {
                        ChangeWindowSizePosForFolding(eWindowChange.unfoldTheTabs);
                        SetMinWidth();
                    }));
                }
                else
                {
                    ChangeWindowSizePosForFolding(eWindowChange.unfoldTheTabs);
                    SetMinWidth();
                }
            }
        }

        private void SwitchView_Click(object sender, RoutedEventArgs e)
        {
            // The current tab toggles its own view.
            ITormeraTab currentTab = GetTormeraTab(MainWndStatus.Instance.CurrentTabSelection);
            if (currentTab != null)
                currentTab.SwitchTabView();
        }

        private void MainWnd_StateChanged(object sender, EventArgs e)
        {
            // The status flag must match before AdjustGUIHoriz, which returns early when WPF's
            // state and the flag disagree.
            MainWndStatus.Instance.IsMaximized = (WindowState == WindowState.Maximized);
            AdjustGUIHoriz();
        }

        /// <summary>
        /// Height taken by the post-processing area when visible: its minimum height plus the
        /// splitter's own height.
        /// </summary>
        public double GetExtraHeightForEncodingAndPPQ()
        {
            double extrah = 0;
            if (gridPostProcessing.Visibility == System.Windows.Visibility.Visible)
            {
                extrah += ppqSplitter.MinHeightForElementBelow;
                extrah += ppqSplitter.Height;
            }

            return extrah;
        }

        /// <summary>
        /// The state change is posted, so it can be requested from code not on the UI thread.
        /// </summary>
        public override void MinimizeOrRestoreMainWndAsync(bool bMinimize)
        {
            if (bMinimize)
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    this.WindowState = System.Windows.WindowState.Minimized;
                }
                ));
            else
                UIDispatcher.BeginInvoke(new Action(() =>
                {
                    this.WindowState = System.Windows.WindowState.Normal;
                }
                ));
        }

        /// <summary>
        /// Moves a non-maximized window to the bottom-right using only the work area's width and
        /// height. A 1920×1040 work area and an 800×600 window give X = 1119, Y = 439.
        /// </summary>
        public override void MoveMainWndToBottomRightAsync()
        {
            UIDispatcher.BeginInvoke(new Action(() =>
            {
                if (this.WindowState == System.Windows.WindowState.Maximized)
                    return;

                Rect w  = ChromeCorrectionHelper.GetWndRect(this);
                Rect wrkArea = GUIUtils.GetMyWorkArea(this);

                w.X = (wrkArea.Width - 1) - w.Width;
                w.Y = (wrkArea.Height - 1) - w.Height;

                ChromeCorrectionHelper.SetWindowPosition(this, w);
            }
            ));
        }

        #endregion

        /// <summary>
        /// Resize border width in zoomed pixels. ZoomHasChanged rescales and rounds it, and
        /// ApplyChrome uses at least 3.
        /// </summary>
        double windowResizeMargin = 5;
    }
}
