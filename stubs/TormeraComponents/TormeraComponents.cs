// Stand-in for the product's TormeraComponents library: only the members that this program uses.

namespace TormeraComponents
{
    public partial class EOptionsPages
    {
        public static TormeraComponents.EOptionsPages GENERAL { get; set; }

        public static TormeraComponents.EOptionsPages NETWORK { get; set; }

        public static TormeraComponents.EOptionsPages RADIOANDWISHES { get; set; }

        public static TormeraComponents.EOptionsPages SEARCHPLUGINS { get; set; }

        public static TormeraComponents.EOptionsPages AUDIOPROCESSING { get; set; }

        public static TormeraComponents.EOptionsPages STORAGESANDOUTPUT { get; set; }

        public static TormeraComponents.EOptionsPages VIDEORECORDING { get; set; }

        public static TormeraComponents.EOptionsPages ANYWHERE { get; set; }

        public static TormeraComponents.EOptionsPages UISETTINGS { get; set; }

        public static TormeraComponents.EOptionsPages AUDIORECORDING { get; set; }

        public static object MediaOptions { get; set; }

        public static object PAGE_CONTENT { get; set; }

        public static object eOptionsPageMusicWebsites { get; set; }

        public static object Plugins { get; set; }
    }

    public partial class MainWndBase : System.Windows.Controls.UserControl
    {
        public event System.EventHandler LocationChanged;

        public event System.EventHandler StateChanged;

        public TormeraComponents.LastActiveViewsMap lastActiveViewsMap { get; set; }

        public static void OnSkinChanged()
        {
        }

        public TormeraComponents.TormeraKernel tormeraKernel { get; set; }

        public virtual void MoveMainWndToBottomRightAsync()
        {
        }

        public virtual void MinimizeOrRestoreMainWndAsync(bool bMinimize)
        {
        }

        public virtual void RepositionMainWindow(System.Windows.Rect? rRegistry, bool wantFullScreen)
        {
        }

        protected virtual void correctlyPositionMainWindowAtStartup()
        {
        }

        public virtual void afterGuiIsDisplayed()
        {
        }

        public virtual void showFilterSettingsAdvancedDialog()
        {
        }

        public virtual void UnPauseRotatingBackgrounds()
        {
        }

        public virtual void PauseRotatingBackgrounds()
        {
        }

        public virtual void showStationsRestrictionsDialog()
        {
        }

        public virtual void StopThreadMonitor()
        {
        }

        public virtual void StartThreadMonitor()
        {
        }

        public virtual void AddBusinessLogic(object bussinessLogic)
        {
        }

        public virtual void AddDataModel(object dataModel)
        {
        }

        public virtual void ApplyChrome()
        {
        }

        public virtual void ApplyNullChrome()
        {
        }

        public virtual object getZoomFactorList()
        {
            return default;
        }

        public virtual void ZoomHasChangeInOptions(int newPercent)
        {
        }

        public virtual void updateGuiOnLicenseChanged()
        {
        }

        public virtual void LoadWpfSkin()
        {
        }

        public virtual void initWindowState()
        {
        }

        public virtual void stopBeforeClosing()
        {
        }

        public static event System.Action SkinChangedEvent;

        public static void NavigateToItemFromOtherTab(object selectedTab, object actionItem)
        {
        }

        public MainWndBase(object tormeraInterfaces)
        {
        }

        public MainWndBase()
        {
        }

        public virtual bool switchTab(object newTabView, bool sendStatistics, bool ignoreCriticalOperations, bool useDispatcherForSwitchMOP)
        {
            return default;
        }

        public virtual void reinitTabButtons(System.Collections.Generic.IEnumerable<object> tabSelectionModel)
        {
        }
    }

    public partial class MainWndStatus
    {
        public static TormeraComponents.MainWndStatus Instance { get; set; }

        public enum eItemDisplayPosition
        {
        Below,
        Auto,
        ItemDisplayOnly,
        Fullplayer,
        Miniplayer,
        }

        public bool TormeraDeviceDetected { get; set; }

        public bool AdvertisingDisabledbyUser { get; set; }

        public event System.EventHandler PropertyChanged;

        public bool CaptureSession_EncodingError { get; set; }

        public bool UsePluginsInWishesTab { get; set; }

        public bool GuiState_NoMiniplay { get; set; }

        public bool IsUpgradeButtonAllowedInOptions { get; set; }

        public bool IsCurrentTabView_Music_Wishes { get; set; }

        public bool isTabAllowed(object videoStreams)
        {
            return default;
        }

        public bool ShowOptionsPage_MusicStreaming { get; set; }

        public event System.Action CytaRoWasDisplayedEvent;

        public bool IsConvertTabInDvdRippingMode { get; set; }

        public bool CaptureSessionWindows_ShowPerformanceMonitor { get; set; }

        public int CaptureSession_ResolutionWhenVideoFailed { get; set; }

        public bool CaptureSession_PerformanceIssue { get; set; }

        public object CurrentTabSelection { get; set; }

        public static object getTabTypeFromValidViewType(object tabView)
        {
            return default;
        }

        public bool isValidTabViewSelection(object tabView)
        {
            return default;
        }

        public TormeraComponents.MainWndStartupSize MainWndStartupSize { get; set; }

        public bool CytaRoWasDisplayed { get; set; }

        public bool IsButtonShowTabsVisible { get; set; }

        public bool IsButtonShowMPVisible { get; set; }

        public bool IsButtonShowLeftPanelVisible { get; set; }


        public bool UserSelected_LeftPanelWide { get; set; }

        public bool IsLeftPanelVisible { get; set; }

        public bool IsMaximized { get; set; }

        public TormeraComponents.MainWndStatus.eItemDisplayPosition ItemDisplayPosition { get; set; }

        public bool IsDemoLinkVisible { get; set; }

        public static object getCurrentTormeraTab()
        {
            return default;
        }

        public string ButtonUpgradeCaption { get; set; }

        public bool IsUpgradeButtonVisible { get; set; }

        public string IconSetName { get; set; }

        public double HeightOfMPItemDisplay { get; set; }

        public double HeightOfTabItemDisplay { get; set; }

        public TormeraComponents.MainWndRect MainWndRect { get; set; }

        public int MiniplayerGridDesiredWidth { get; set; }

        public System.Windows.Rect MainWndItemDisplayOnlyRect { get; set; }

        public string AppNameForGui { get; set; }

        public bool ShowUserControlInWishesTab { get; set; }

        public object MaxHeightAvailableForEmbeddedItemDisplay { get; set; }

        public object DemoLinkTabName { get; set; }

        public object IsUpgradeButtonEnabled { get; set; }

        public object ButtonUpgradeTooltip { get; set; }

        public object ButtonUpgradeState { get; set; }

        public bool IsWin8TouchMode { get; set; }
    }

    public partial class WishesSortMethod
    {
        public static object ByArtist { get; set; }

        public static object ByDateAdded { get; set; }
    }

    public partial class LastActiveViewsMap
    {

        public object this[object tabSelection]
        {
            get { return default; }
            set { }
        }
        public bool ContainsKey(object tabSelection)
        {
            return default;
        }
    }

    public partial class MainWndRect
    {

        public double Height { get; set; }

        public double Width { get; set; }

        public double Top { get; set; }
        public double Left { get; set; }
    }

    public partial class MainWndStartupSize
    {

        public double Height { get; set; }
        public double Width { get; set; }
    }

    public partial class TormeraKernel
    {

        public bool IsExitTormeraInProgress { get; set; }

        public object GetTormeraInterfaces()
        {
            return default;
        }
        public bool isWindowsStartup { get; set; }
    }

}
