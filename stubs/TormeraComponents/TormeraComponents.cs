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

    public partial class MainWndStatus : System.ComponentModel.INotifyPropertyChanged
    {
        public static TormeraComponents.MainWndStatus Instance { get; set; } = new TormeraComponents.MainWndStatus();

        // the values that the views bind to, each raising its change
        private readonly System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();

        private T Get<T>([System.Runtime.CompilerServices.CallerMemberName] string name = null) => values.TryGetValue(name, out object value) ? (T)value : default;

        private void Set(object value, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            values[name] = value;
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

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

        public bool UsePluginsInWishesTab { get => Get<bool>(); set => Set(value); }

        public bool GuiState_NoMiniplay { get; set; }

        public bool IsUpgradeButtonAllowedInOptions { get; set; }

        public bool IsCurrentTabView_Music_Wishes { get; set; }

        /// <summary>The product App builds has the views of the tabs it shows: each view asked about is there.</summary>
        public bool isTabAllowed(object videoStreams)
        {
            return true;
        }

        public bool ShowOptionsPage_MusicStreaming { get; set; } = true;

        public event System.Action CytaRoWasDisplayedEvent;

        public bool IsConvertTabInDvdRippingMode { get; set; }

        public bool CaptureSessionWindows_ShowPerformanceMonitor { get; set; }

        public int CaptureSession_ResolutionWhenVideoFailed { get; set; }

        public bool CaptureSession_PerformanceIssue { get; set; }

        public ManagedInterfaces.TormeraTabViews CurrentTabSelection { get => Get<ManagedInterfaces.TormeraTabViews>(); set => Set(value); }

        public TormeraComponents.MainWndStartupSize MainWndStartupSize { get; set; } = new TormeraComponents.MainWndStartupSize();

        public bool CytaRoWasDisplayed { get; set; }

        public bool IsButtonShowTabsVisible { get => Get<bool>(); set => Set(value); }

        public bool IsButtonShowMPVisible { get => Get<bool>(); set => Set(value); }

        public bool IsButtonShowLeftPanelVisible { get => Get<bool>(); set => Set(value); }


        public bool UserSelected_LeftPanelWide { get; set; }

        public bool IsLeftPanelVisible { get => Get<bool>(); set => Set(value); }

        public bool IsMaximized { get; set; }

        public TormeraComponents.MainWndStatus.eItemDisplayPosition ItemDisplayPosition { get; set; }

        public bool IsDemoLinkVisible { get => Get<bool>(); set => Set(value); }

        public static ManagedInterfaces.TormeraTabs getCurrentTormeraTab()
        {
            return getTabTypeFromValidViewType(Instance.CurrentTabSelection);
        }

        public string ButtonUpgradeCaption { get => Get<string>(); set => Set(value); }

        public bool IsUpgradeButtonVisible { get => Get<bool>(); set => Set(value); }

        public string IconSetName { get; set; }

        public double HeightOfMPItemDisplay { get; set; }

        public double HeightOfTabItemDisplay { get; set; }

        public System.Windows.Rect MainWndRect { get; set; }

        public int MiniplayerGridDesiredWidth { get; set; }

        public System.Windows.Rect MainWndItemDisplayOnlyRect { get; set; }

        public string AppNameForGui { get; set; }

        public bool ShowUserControlInWishesTab { get => Get<bool>(); set => Set(value); }

        public object MaxHeightAvailableForEmbeddedItemDisplay { get; set; }

        public object DemoLinkTabName { get => Get<object>(); set => Set(value); }

        public object IsUpgradeButtonEnabled { get => Get<object>(); set => Set(value); }

        public object ButtonUpgradeTooltip { get => Get<object>(); set => Set(value); }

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
