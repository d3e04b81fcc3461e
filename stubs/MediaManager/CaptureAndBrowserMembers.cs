// Stand-in for the product's TormeraCapture library: only the members that this program uses.

namespace TormeraCapture.Video
{
    public partial class CaptureVideoSettings
    {
        public static CaptureVideoSettings Instance { get; } = new CaptureVideoSettings();

        public bool ShowWebAddressForWebView2 { get; set; }
    }
}

namespace TormeraCapture.Video.Model.VideoRecording
{
    public partial class Speed
    {
    }

    public partial class RecordingResolution
    {
    }
}

namespace TormeraCapture.Video.ViewModel.VideoRecording
{
    public partial class VideoRecordingController
    {
    }
}

namespace ManagedInterfaces
{
    public partial class BindableObject
    {
    }
}

namespace BelsaTra.Utils
{
    public partial class GUIUtils
    {
        public static object GetResource(string key, System.Windows.ResourceDictionary resources = null)
        {
            if (resources != null && resources.Contains(key))
            {
                return resources[key];
            }
            return System.Windows.Application.Current?.TryFindResource(key);
        }

        public static object GetResource_NO_THROW(string key, System.Windows.ResourceDictionary resources)
        {
            return GetResource(key, resources);
        }
    }

}

namespace ManagedInterfaces
{
    public partial class RelayCommand : System.Windows.Input.ICommand
    {
        private readonly System.Action execute;
        private readonly System.Func<bool> canExecute;

        public RelayCommand()
        {
        }

        public RelayCommand(System.Action execute, System.Func<bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event System.EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => canExecute == null || canExecute();

        public void Execute(object parameter) => execute?.Invoke();

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, System.EventArgs.Empty);
    }

    public partial class RelayCommand<T> : System.Windows.Input.ICommand
    {
        private readonly System.Action<T> execute;
        private readonly System.Func<T, bool> canExecute;

        public RelayCommand()
        {
        }

        public RelayCommand(System.Action<T> execute, System.Func<T, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event System.EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => canExecute == null || canExecute(parameter is T t ? t : default);

        public void Execute(object parameter) => execute?.Invoke(parameter is T t ? t : default);

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, System.EventArgs.Empty);
    }
}

namespace Capture
{
    public partial class VideoSession : CaptureSession
    {
    }

    public partial class AudioSession : CaptureSession
    {
    }

    public partial class CapturedItem_Design : CapturedItem
    {
    }

    /// <summary>The kernel's audio capture data: nothing recorded, no session running.</summary>
    public partial class AudioDataModel : CommonAudioVideoDataModel, ICaptureAudioDataModel
    {
        public Capture.RecordingOperation RecordingOperation { get; set; } = new Capture.RecordingOperation();
        public string LastSelectedSiteHintName { get; set; }
        public Capture.SiteHints SiteHints { get; set; } = new Capture.SiteHints();
        public TormeraCapture.Shared.InternalRecording.InternalRecordingViewModel InternalRecording { get; set; } = new TormeraCapture.Shared.InternalRecording.InternalRecordingViewModel();
        public Capture.AudioSession SoundRecordingContinuoslyAudioSession { get; set; } = new Capture.AudioSession();
        public Capture.InternetRecordingAudioSession InternetRecordingAudioSession { get; set; } = new Capture.InternetRecordingAudioSession();
        public Capture.ItemsStatusViever ItemsStatusViever { get; set; } = new Capture.ItemsStatusViever();
        public Capture.ActiveAudioPanel ActivePanel { get; set; }
        public void DownloadLink(string url, System.Collections.Generic.List<TormeraComponents.PrimaryAlternativeQualityFormat> arg2, bool asAudio, Capture.CapturedItem item) { }
        public System.Collections.Generic.List<TormeraComponents.AlternativeQualityFormat> GetLinkAlternativeQualityFormats(string url) { return new System.Collections.Generic.List<TormeraComponents.AlternativeQualityFormat>(); }
        public bool HasRecordedOrQueuedItems() { return false; }
        public void SetActivePanel(Capture.ActiveAudioPanel recordingSessionWindow, bool arg2 = false, bool arg3 = false) { ActivePanel = recordingSessionWindow; }
        public void ReportResolvingStatus(int count, object preview, string associatedSourceKey, string info, bool arg5) { }
        public new Capture.FilteredCapturedItems FilteredItems { get; set; } = new Capture.FilteredCapturedItems();
        Capture.FilteredCapturedItems ICaptureAudioDataModel.FilteredItems { get { return FilteredItems; } set { FilteredItems = value; } }
        ManagedInterfaces.AudioSessionType ICaptureAudioDataModel.LastSelectedSessionType { get; set; }
        object ICaptureAudioDataModel.GetCaptureSession(Capture.CaptureSessionMethod sessionType) { return GetCaptureSession(sessionType); }
    }
}

namespace Capture
{
    public partial interface ICaptureDataModel
    {
        Capture.ICaptureAudioDataModel AudioDataModel { get; set; }
    }

    public partial interface ICaptureAudioDataModel
    {
        bool CanFilterVisibleItems { get; set; }

        bool IsNormalView { get; set; }

        void SetFilterText(string newText);

        Capture.LinkDescription GetLinkDescription(string searchQuery);

        void JoinItems(System.Collections.Generic.List<Capture.CapturedItem> items);

        Capture.ConfigInfo Config { get; set; }

        object HasVisibleItems { get; set; }
    }
}

namespace Capture
{
    public enum ResolvingMode
    {
        Preview,
        MainLink,
        ResolveOnlyForSingleOrVideoLink,
    }

    public partial class ComparableSizeInfo : System.IComparable
    {
        public int CompareTo(object obj)
        {
            return 0;
        }
    }
}

namespace TormeraCapture.Shared.DownloadLinks
{
    public partial class DragAndDropItem
    {
        public Capture.SiteSessionInfo SessionInfo { get; set; }

        public System.Collections.Generic.List<string> Urls { get; set; }
    }

    public partial class LinksResolver
    {
        public static System.Threading.Tasks.Task<System.Collections.Generic.List<Capture.LinkDescription>> GetMultipeLinksDescriptionAsync(string info, Capture.ICaptureAudioDataModel captureAudioDataModel, Capture.ResolvingMode resolvingMode)
        {
            return System.Threading.Tasks.Task.FromResult(new System.Collections.Generic.List<Capture.LinkDescription>());
        }
    }
}

namespace TormeraCapture.Shared.InternalRecording
{
    public partial class InternalRecordingViewModel
    {
        public void StopRecording(bool arg1)
        {
        }

        public System.Threading.Tasks.Task StartRecording()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public bool IsRecordingStarted()
        {
            return default;
        }

        private System.Func<ManagedInterfaces.ICaptureBrowser> getNewCaptureBrowserControl;

        public void SetFuncGetNewCaptureBrowserControl(System.Func<ManagedInterfaces.ICaptureBrowser> getCaptureWebBrowserControl)
        {
            getNewCaptureBrowserControl = getCaptureWebBrowserControl;
        }
    }
}

namespace InplaceEditManager
{
    public partial class InplaceTagsTextBox : System.Windows.Controls.TextBox
    {
    }
}

namespace Capture
{
    public partial class SiteHintBrowser
    {
        public virtual bool IsRunning(out RunningParams param)
        {
            param = default;
            return false;
        }

        public virtual bool Launch(LaunchParams param)
        {
            return false;
        }
    }
}


namespace Dashboard
{
    public partial class CaptureMethodInfo
    {
        public object Method { get; set; }
    }
}

namespace CefSharp
{
    public partial interface IBrowserSettings { }
    public partial interface IPopupFeatures { }
    public partial interface IWindowInfo { }
    public partial interface IContextMenuParams { }
    public partial interface IRunContextMenuCallback { }

    public enum WindowOpenDisposition { Unknown, CurrentTab, NewForegroundTab, NewBackgroundTab, NewPopup, NewWindow }

    public enum CefMenuCommand { NotFound = -1 }

    public enum CefEventFlags { None = 0 }

    public partial interface IJsDialogCallback
    {
        void Continue(bool success);
    }

    public partial interface IJsDialogHandler
    {
        void OnResetDialogState(IWebBrowser browserControl, IBrowser browser);
        bool OnJSDialog(IWebBrowser browserControl, IBrowser browser, string originUrl, CefJsDialogType dialogType, string messageText, string defaultPromptText, IJsDialogCallback callback, ref bool suppressMessage);
        bool OnJSBeforeUnload(IWebBrowser browserControl, IBrowser browser, string message, bool isReload, IJsDialogCallback callback);
        void OnDialogClosed(IWebBrowser browserControl, IBrowser browser);
    }

    public partial interface ILifeSpanHandler
    {
        bool DoClose(IWebBrowser browserControl, IBrowser browser);
        void OnAfterCreated(IWebBrowser browserControl, IBrowser browser);
        void OnBeforeClose(IWebBrowser browserControl, IBrowser browser);
        bool OnBeforePopup(IWebBrowser browserControl, IBrowser browser, IFrame frame, string targetUrl, string targetFrameName, WindowOpenDisposition targetDisposition, bool userGesture, IPopupFeatures popupFeatures, IWindowInfo windowInfo, IBrowserSettings browserSettings, ref bool noJavascriptAccess, out IWebBrowser newBrowser);
    }

    public partial interface IRequestHandler
    {
        bool OnBeforeBrowse(IWebBrowser browserControl, IBrowser browser, IFrame frame, IRequest request, bool isRedirect);
    }

    public partial interface IContextMenuHandler
    {
        void OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model);
        bool OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags);
        void OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame);
        bool RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback);
    }

    public partial interface IMenuModel
    {
        bool Clear();
    }

    public partial interface IFrame
    {
        bool IsMain { get; }
        void ExecuteJavaScriptAsync(string code, string scriptUrl, int startLine);
    }

    public partial class FrameLoadEndEventArgs : System.EventArgs
    {
        public IFrame Frame { get; set; }
    }

    public partial class JavascriptResponse
    {
        public bool Success { get; set; }
        public object Result { get; set; }
        public string Message { get; set; }
    }

    public partial class Cookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>The engine's cookie store: the stand-in holds none.</summary>
    public partial class CookieManager
    {
        /// <summary>
        /// Always gives an empty list in this stub, while CefSharp returns the cookies stored for
        /// the url.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Cookie>> VisitUrlCookiesAsync(string url, bool includeHttpOnly)
        {
            return System.Threading.Tasks.Task.FromResult(new System.Collections.Generic.List<Cookie>());
        }

        /// <summary>
        /// Deletes nothing and always reports 0 in this stub, unlike CefSharp, which removes the
        /// matching cookies and returns how many it deleted.
        /// </summary>
        public System.Threading.Tasks.Task<int> DeleteCookiesAsync(string url = null, string name = null)
        {
            return System.Threading.Tasks.Task.FromResult(0);
        }
    }

    public partial class Cef
    {
        /// <summary>
        /// Each call gives a new, empty store in this stub, unlike CefSharp, which returns the one
        /// global cookie manager.
        /// </summary>
        public static CookieManager GetGlobalCookieManager()
        {
            return new CookieManager();
        }
    }

    /// <summary>Objects that pages may reach from script, by name.</summary>
    public partial class JavascriptObjectRepository
    {
        private readonly System.Collections.Generic.Dictionary<string, object> bound = new System.Collections.Generic.Dictionary<string, object>();

        public bool IsBound(string name)
        {
            return bound.ContainsKey(name);
        }

        /// <summary>
        /// This stub ignores isAsync, and a repeated name silently replaces the object bound
        /// earlier. In CefSharp, isAsync decides how the object's methods are called from script.
        /// </summary>
        public void Register(string name, object objectToBind, bool isAsync = false)
        {
            bound[name] = objectToBind;
        }
    }
}

namespace CefSharp.Wpf
{
    /// <summary>The engine's WPF browser control: a plain control that loads nothing.</summary>
    public partial class ChromiumWebBrowser : System.Windows.Controls.Control, CefSharp.IWebBrowser
    {
        public event System.EventHandler<CefSharp.FrameLoadEndEventArgs> FrameLoadEnd;

        /// <summary>
        /// Setting Address only stores the string in this stub, unlike CefSharp, where setting it
        /// loads that address in the browser.
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// This stub never sets IsBrowserInitialized, so it stays false and FrameLoadEnd is never
        /// raised. In CefSharp it turns true once the underlying browser has been created, and
        /// FrameLoadEnd fires as frames finish loading.
        /// </summary>
        public bool IsBrowserInitialized { get; private set; }
        public double ZoomLevel { get; set; }
        public CefSharp.IRequestHandler RequestHandler { get; set; }
        public CefSharp.IContextMenuHandler MenuHandler { get; set; }
        public CefSharp.ILifeSpanHandler LifeSpanHandler { get; set; }
        public CefSharp.IJsDialogHandler JsDialogHandler { get; set; }
        public CefSharp.JavascriptObjectRepository JavascriptObjectRepository { get; } = new CefSharp.JavascriptObjectRepository();

        /// <summary>
        /// Reload, GoForward and GoBack do nothing in this stub, unlike CefSharp, where they
        /// navigate the loaded page.
        /// </summary>
        public void Reload() { }
        public void GoForward() { }
        public void GoBack() { }
        /// <summary>
        /// These always return false in this stub, whatever address has been set.
        /// </summary>
        public bool CanReload() { return default; }
        public bool CanGoForward() { return default; }
        public bool CanGoBack() { return default; }

        /// <summary>
        /// Returns a response with Success false and a null Result without running the script.
        /// CefSharp runs the script in the page and fills in the result or the error message.
        /// </summary>
        public System.Threading.Tasks.Task<CefSharp.JavascriptResponse> EvaluateScriptAsync(string script)
        {
            return System.Threading.Tasks.Task.FromResult(new CefSharp.JavascriptResponse());
        }

        /// <summary>
        /// Nothing in this stub calls this method. In CefSharp it runs when IsBrowserInitialized
        /// changes.
        /// </summary>
        protected virtual void OnIsBrowserInitializedChanged(bool oldValue, bool newValue)
        {
        }
    }
}

namespace ManagedInterfaces
{
    /// <summary>The capture browser's back/forward/url bar: plain bodies.</summary>
    public partial class BrowserNavigationComponent : IBrowserNavigation
    {
        public void Start() { }
        public void Stop() { }
        public void Reset() { }
        public void UpdateNavigationButtons() { }
        public void NavigatingUrlChanged(string url) { }
    }
}

namespace MOP
{
    public partial class MoTabViewModel
    {
        public MOP.ImportExport ImportExport { get; set; } = new MOP.ImportExport();
    }
}

namespace MediaManager.ItemDisplay
{
    public partial class MultiMediaItemDisplayData : MoItemDisplayData
    {
    }
}

namespace MediaManager.ItemDisplay
{
    public partial class ItemDisplayFactory
    {
        public static SolneTor.ItemDisplayData New(System.Collections.Generic.IEnumerable<FileVm> files)
        {
            return new MultiMediaItemDisplayData(System.Linq.Enumerable.OfType<MediaFileVm>(files));
        }
    }
}

public partial class FileVm
{
    public virtual SolneTor.ItemDisplayData getDisplayItem()
    {
        return default;
    }
}

namespace BelsaTra.Utils
{
    public partial class User32
    {
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        public partial struct LASTINPUTINFO
        {
            public uint cbSize;
            public uint dwTime;
        }

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        /// <summary>
        /// Returns false without calling Win32, so no window moves. The user32 function of this
        /// name moves and resizes the window, and returns nonzero on success.
        /// </summary>
        public static bool SetWindowPos(System.IntPtr hWnd, object hWndInsertAfter, int x, int y, int cx, int cy, SetWindowPosFlags uFlags)
        {
            return false;
        }
    }
}

namespace SolneTor
{
    public partial class TagsInformation
    {
        public int TrackNumber { get; set; }
        public string Album { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
    }
}

namespace BelsaTra.Utils
{
    public partial class PropertyWatcher<T>
    {
        /// <summary>Watches the named property of each item (reached through the selector) until it changes.</summary>
        public void Start(string propertyName, System.Func<T, object> selector)
        {
            foreach (T item in items)
            {
                if (!(selector(item) is System.ComponentModel.INotifyPropertyChanged source))
                    continue;
                System.ComponentModel.PropertyChangedEventHandler handler = null;
                handler = (s, e) =>
                {
                    if (e.PropertyName != propertyName)
                        return;
                    source.PropertyChanged -= handler;
                    onChanged?.Invoke();
                    owner?.Refresh();
                };
                source.PropertyChanged += handler;
            }
        }
    }
}

namespace Capture
{
    public partial interface ICaptureDataModel : GlobalPlayer.ICustomLivePlayer
    {
    }

    public partial class KernelCaptureDataModel
    {
        public bool PlayItem(object item) { return false; }
    }
}

namespace Capture
{
    public partial class SiteSessionInfo : CaptureSessionInfo
    {
    }

    public partial class CaptureSessionInfoGroup
    {
        public CaptureSessionInfoGroup(Capture.CaptureSessionInfo sessionInfo)
        {
            CenterSite = sessionInfo;
        }
    }
}

namespace TormeraCapture.Shared.Search.ViewModel
{
    public partial class AudioResolveItemsInfoViewModel : ResolveItemsInfoViewModel
    {
    }

    public partial class VideoResolveItemsInfoViewModel : ResolveItemsInfoViewModel
    {
    }
}

namespace Capture
{
    public partial class DownloadingQueue
    {
        public bool IsDownloadingQueueEmpty()
        {
            return QueueItems == null || QueueItems.Count == 0;
        }
    }
}

namespace Dashboard
{
    public partial class GlobalConvertItem
    {
        public GlobalConvertItem()
        {
        }

        public GlobalConvertItem(ActionType action)
        {
            Action = action;
        }
    }
}

namespace TormeraComponents.ViewHistory
{
    public abstract partial class HistoryItem
    {
        /// <summary>Whether the entry may be pinned; an entry type that can be says so.</summary>
        public virtual bool IsPinnable => false;
    }
}

namespace Capture
{
    /// <summary>The items waiting in the video recording queue, in recording order.</summary>
    public partial class QueuedItemsInfo : System.Collections.ObjectModel.ObservableCollection<CaptureVideoQueuedRecording.QueuedItem>
    {
        /// <summary>Position of the item in the recording queue, or -1 when it is not queued.</summary>
        public int GetItemIndexInQueue(CaptureVideoQueuedRecording.QueuedItem item)
        {
            return IndexOf(item);
        }
    }
}

namespace TormeraComponents.ViewHistory.DTO
{
    public partial class CaptureVideoHistoryItemDto : HistoryItemDto
    {
    }

    public partial class CaptureAudioHistoryItemDto : HistoryItemDto
    {
        public ManagedInterfaces.TormeraTabViews Tab { get; set; }
    }
}

namespace CaptureCore
{
    public partial class CaptureCoreItem : Capture.CoreItemInfo
    {
    }
}

namespace BelsaTra.Utils
{
    // An editable property shared by several selected items: the values each item holds, and the
    // text shown in place of one value.
    public partial interface IMultiEditableProperty : ManagedInterfaces.EditableItems.IEditableProperty, System.ComponentModel.INotifyPropertyChanged
    {
        System.Collections.Generic.IList<object> MultiItemValues { get; }

        string MultiValueText { get; }
    }

    // A list that takes many items in one change.
    public partial interface IRangeCollection : System.Collections.IList
    {
        void AddRange(System.Collections.IEnumerable items);

        void InsertRange(int index, System.Collections.IEnumerable items);

        void RemoveRange(System.Collections.IEnumerable items);
    }

    // An observable list whose range changes raise one Reset notification instead of one per item.
    public partial class RangeObservableCollection<T> : System.Collections.ObjectModel.ObservableCollection<T>, IRangeCollection
    {
        public void AddRange(System.Collections.IEnumerable items) => InsertRange(Count, items);

        public void InsertRange(int index, System.Collections.IEnumerable items)
        {
            CheckReentrancy();
            foreach (T item in items)
            {
                Items.Insert(index++, item);
            }
            OnReset();
        }

        public void RemoveRange(System.Collections.IEnumerable items)
        {
            CheckReentrancy();
            foreach (T item in items)
            {
                Items.Remove(item);
            }
            OnReset();
        }

        private void OnReset()
        {
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
        }
    }
}

namespace MediaManager.Model
{
    public partial class Artist
    {
        public string Uid { get; set; }
    }
}

namespace MediaManager.ViewModel
{
    public partial class ArtistVm
    {
        public string Name { get; set; }

        public string Uid { get; set; }

        public string ImagePath { get; set; }

        public MediaManager.Model.Artist Entity { get; set; } = new MediaManager.Model.Artist();

        public System.Collections.Generic.List<global::MediaFileVm> MediaFiles { get; } = new System.Collections.Generic.List<global::MediaFileVm>();
    }

    public partial class AlbumVm
    {
        public string Name { get; set; }

        public ArtistVm Artist { get; set; }

        public System.Collections.Generic.List<string> ImagePaths { get; } = new System.Collections.Generic.List<string>();
    }

    public partial class GenreVm
    {
        public int FilesCount { get; set; }
    }
}

namespace Capture
{
    public partial class VideoRecordingBase
    {
        public RecordingOptionValue<int> AccurateRecordingSpeed { get; set; } = new RecordingOptionValue<int>();
        public RecordingOptionValue<int> ParallelRecordingSpeed { get; set; } = new RecordingOptionValue<int>();
        public RecordingOptionValue<AdsCapability> AdsMode { get; set; } = new RecordingOptionValue<AdsCapability>();
        public RecordingOptionValue<bool> IsAutodetectFps { get; set; } = new RecordingOptionValue<bool>();
        public string SubtitleLanguage { get; set; }
        public double RecordingSpeed { get; set; }
        public System.Collections.Generic.List<Capture.RecordingSpeed> SupportedRecordingSpeeds { get; set; }
    }
}

namespace SolneTor
{
    public partial class TagsInformation
    {
        public string PictureCoverPath { get; set; }
    }
}

public partial class MediaFile
{
    /// <summary>The folder that downloaded cover pictures are saved to.</summary>
    public static string CoversFolder { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Covers");
}

namespace TormeraComponents
{
    public partial class TormeraItemInfo2
    {
        public void RequestAction(global::ManagedSolneTortate.Action action)
        {
        }
    }
}

namespace Capture
{
    public partial interface ICaptureDataModel
    {
        void ManuallyEnforceNonHsdSystemDefaultPlaybackDevice();
    }

    public partial class KernelCaptureDataModel
    {
        public void ManuallyEnforceNonHsdSystemDefaultPlaybackDevice() { }
    }
}

namespace ConversionSettings
{
    public partial class Profile
    {
        public bool IsAudio { get; set; }
    }
}

namespace TormeraCapture.Video.Model.VideoRecording
{
    public partial class RecordingSubtitleOption
    {
        public string LanguageValue { get; set; }
    }
}

namespace TormeraCapture.Shared.InfoBox
{
    public partial class InfoBoxInputSettings
    {
        public System.Collections.Generic.List<ManagedInterfaces.IPluginManaged> Plugins { get; set; }

        public bool SupportDirectLinkDownload { get; set; }
    }
}

namespace Capture
{
    public partial class CoreItemInfo : CaptureCore.ICaptureCoreItem
    {
    }
}

namespace Capture
{
    public partial class QueuedMode : Capture.ICaptureVideoQueuedRecording
    {
        public bool IsRunning { get; set; }

        public object TrackCount { get; set; }

        public object CurrentTrackNumber { get; set; }
    }
}

namespace Capture
{
    public partial class SiteHintBrowser
    {
        /// <summary>True for the program's own embedded browser.</summary>
        public bool IsInternal { get; set; }
    }

    public partial class RunningParams
    {
        public bool EnableSurroundSound { get; set; }
    }
}

namespace TormeraCapture.Shared.InfoBox
{
    public partial class InfoBoxInputSettings
    {
        public Capture.CaptureSessionInfo SessionInfo { get; set; }

        public object InfoBoxSettings { get; set; }

        public object VideoSettingsManager { get; set; }
    }
}

namespace TormeraCapture.Shared.InternalRecording
{
    public partial class InternalRecordingViewModel
    {
        public void StartPreview()
        {
        }

        public void RecordQueueNow()
        {
        }
    }
}

namespace TaskDialogInterop
{
    public partial class TaskDialog
    {
        public static int? GetButtonIndexForCommonButton(object commonButtons, int buttonId)
        {
            return GetButtonIndexForCommonButton(commonButtons, (TaskDialogInterop.TaskDialogSimpleResult)buttonId);
        }
    }
}

namespace BelsaTra.Utils
{
    public partial class User32
    {
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern System.IntPtr GetDesktopWindow();

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern System.IntPtr GetShellWindow();

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern System.IntPtr GetForegroundWindow();

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool GetWindowRect(System.Runtime.InteropServices.HandleRef hWnd, ref BelsaTra.Utils.Win32Structures.RECT rect);
    }
}

namespace BelsaTra.Utils
{
    public partial class User32
    {
        /// <summary>
        /// Like the other overload, this returns false and never calls user32, so the window keeps
        /// its position and size.
        /// </summary>
        public static bool SetWindowPos(System.IntPtr hWnd, object hWndInsertAfter, int x, int y, int cx, int cy, Win32Enums.SetWindowPosFlags uFlags)
        {
            return false;
        }
    }
}
