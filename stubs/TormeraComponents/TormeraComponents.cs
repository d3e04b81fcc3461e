// Stand-in for the product's TormeraComponents library: only the members that this program uses.

namespace TormeraComponents
{
    /// <summary>The pages of the options dialog.</summary>
    public enum EOptionsPages
    {
        GENERAL,
        NETWORK,
        RADIOANDWISHES,
        SEARCHPLUGINS,
        AUDIOPROCESSING,
        STORAGESANDOUTPUT,
        VIDEORECORDING,
        ANYWHERE,
        UISETTINGS,
        AUDIORECORDING,
        MediaOptions,
        PAGE_CONTENT,
        eOptionsPageMusicWebsites,
        Plugins,
    }

    public partial class MainWndStatus
    {
        public static TormeraComponents.MainWndStatus Instance { get; set; } = new TormeraComponents.MainWndStatus();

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

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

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

        public ManagedInterfaces.TormeraTabViews CurrentTabSelection { get; set; }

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

        public static ManagedInterfaces.TormeraTabs getCurrentTormeraTab()
        {
            return default;
        }

        public string ButtonUpgradeCaption { get; set; }

        public bool IsUpgradeButtonVisible { get; set; }

        public string IconSetName { get; set; }

        public double HeightOfMPItemDisplay { get; set; }

        public double HeightOfTabItemDisplay { get; set; }

        public System.Windows.Rect MainWndRect { get; set; }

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

    /// <summary>The order of the wishes list.</summary>
    public enum WishesSortMethod
    {
        ByArtist,
        ByDateAdded,
    }

    public partial class MainWndStartupSize
    {

        public double Height { get; set; }
        public double Width { get; set; }
    }

}
