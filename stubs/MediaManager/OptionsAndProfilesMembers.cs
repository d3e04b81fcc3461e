// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ManagedInterfaces
{
    /// <summary>Base of the program's view models: sets a field and raises PropertyChanged when the value changes.</summary>
    public partial class BindableObject
    {
        public void Notify<T>(System.Linq.Expressions.Expression<System.Func<T>> property)
        {
            Notify(((System.Linq.Expressions.MemberExpression)property.Body).Member.Name);
        }

        public bool SetAndNotify<T>(ref T field, T value, System.Linq.Expressions.Expression<System.Func<T>> property, params string[] alsoChanged)
        {
            return SetAndNotify(ref field, value, ((System.Linq.Expressions.MemberExpression)property.Body).Member.Name, alsoChanged);
        }
    }
}

namespace TormeraComponents.ViewHistory
{
    /// <summary>One entry of the tab history; each tab's entry type says what it restores.</summary>
    public abstract partial class HistoryItem
    {
        protected HistoryItem(ManagedInterfaces.TormeraTabViews tab)
        {
            Tab = tab;
        }

        public ManagedInterfaces.TormeraTabViews Tab { get; set; }

        public virtual ActivityFlow.Models.ActivityModel GetActivityModel()
        {
            return null;
        }

        protected virtual TormeraComponents.ViewHistory.DTO.HistoryItemDto ToDto()
        {
            return null;
        }

        public virtual bool IsSameHistoryItem(HistoryItem other)
        {
            return false;
        }
    }

    public partial interface ITabHistoryBs
    {
        bool CanApplyHistoryItem(HistoryItem item);
        void ApplyHistoryItem(HistoryItem item);
        bool CanApplyHistoryItem(TormeraComponents.ViewHistory.DTO.HistoryItemDto item);
        void ApplyHistoryItem(TormeraComponents.ViewHistory.DTO.HistoryItemDto item);
    }
}

namespace TormeraComponents.ViewHistory.DTO
{
    public partial class HistoryItemDto
    {
    }
}

namespace TormeraComponents
{
    public partial class EncodingAutoQualitiesModel
    {
    }
}

namespace TormeraComponents.TormeraSync
{
    public partial class TormeraSync
    {

        public static TormeraComponents.TormeraSync.TormeraSync Instance()
        {
            return default;
        }

        public TormeraComponents.TormeraSync.PlaylistEntries PlaylistEntries { get; set; } = new TormeraComponents.TormeraSync.PlaylistEntries();
        public TormeraComponents.TormeraSync.PlaylistsInfo Playlists { get; set; } = new TormeraComponents.TormeraSync.PlaylistsInfo();
    }
}

namespace ImproveFiles
{
    public partial class OneWayBothConverter : System.Windows.Data.IValueConverter, System.Windows.Data.IMultiValueConverter
    {
        public virtual object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}

namespace TormeraComponents
{
    public partial class TormeraInfo
    {
        public enum TormeraErrorType
        {
            None,
            TestMode,
            Feedback,
        }

        public object CurrentServerError { get; set; }

        public TormeraComponents.TormeraInfo.TormeraErrorType CurrentError { get; set; }
    }
}

namespace TormeraComponents.TaskDialogs
{
    /// <summary>Shows a task dialog through the implementation the program registers (CytaRo.TaskDialogs.WPFTaskDialogImpl).</summary>
    public partial interface ITaskDialog
    {
        TaskDialogInterop.TaskDialogResult Show(TaskDialogInterop.TaskDialogOptions options);
    }

    public partial class TaskDialog
    {
        public static ITaskDialog Implementation { get; set; }

        public static TaskDialogInterop.TaskDialogResult Show(TaskDialogInterop.TaskDialogOptions opts)
        {
            return Implementation?.Show(opts);
        }
    }
}

namespace ActivityFlow.Models
{
    public partial class ActivityModel
    {
        public ActivityFlow.Constants.ActionTypes ActionType { get; set; }

        public ActivityFlow.Constants.Regions Region { get; set; }
    }
}

namespace BelsaTra.Utils
{
    /// <summary>Visual-tree look-ups: the nearest ancestor, or all descendants, of a given type.</summary>
    public static partial class DependencyObjectExtensions
    {
        public static T FindAncestor<T>(this System.Windows.DependencyObject source) where T : class
        {
            return GUIUtils.FindAncestor<T>(source);
        }

        public static System.Collections.Generic.IEnumerable<T> FindVisualChildren<T>(this System.Windows.DependencyObject source) where T : class
        {
            return GUIUtils.FindVisualChildren<T>(source);
        }

        public static T FindVisualChild<T>(this System.Windows.DependencyObject source) where T : class
        {
            return System.Linq.Enumerable.FirstOrDefault(GUIUtils.FindVisualChildren<T>(source));
        }
    }

    public partial class GUIUtils
    {
        public static T FindAncestor<T>(System.Windows.DependencyObject source, object stopAt = null) where T : class
        {
            for (var current = source == null ? null : GetParent(source); current != null && current != stopAt; current = GetParent(current))
            {
                if (current is T found)
                    return found;
            }
            return null;
        }

        public static System.Collections.Generic.List<T> FindVisualChildren<T>(System.Windows.DependencyObject source) where T : class
        {
            var found = new System.Collections.Generic.List<T>();
            CollectVisualChildren(source, found);
            return found;
        }

        private static void CollectVisualChildren<T>(System.Windows.DependencyObject source, System.Collections.Generic.List<T> found) where T : class
        {
            if (source == null)
                return;
            int count = System.Windows.Media.VisualTreeHelper.GetChildrenCount(source);
            for (int i = 0; i < count; i++)
            {
                var child = System.Windows.Media.VisualTreeHelper.GetChild(source, i);
                if (child is T match)
                    found.Add(match);
                CollectVisualChildren(child, found);
            }
        }

        public static T FindVisualChild<T>(System.Windows.DependencyObject source) where T : class
        {
            return System.Linq.Enumerable.FirstOrDefault(FindVisualChildren<T>(source));
        }

        private static System.Windows.DependencyObject GetParent(System.Windows.DependencyObject child)
        {
            return child is System.Windows.Media.Visual || child is System.Windows.Media.Media3D.Visual3D
                ? System.Windows.Media.VisualTreeHelper.GetParent(child) ?? System.Windows.LogicalTreeHelper.GetParent(child)
                : System.Windows.LogicalTreeHelper.GetParent(child);
        }
    }
}

namespace TormeraComponents.Utils
{
    public static partial class ManagedStringExtensions
    {
        public static string ToManagedString(this System.Enum value)
        {
            return value.ToString();
        }
    }
}

namespace TormeraComponents
{
    public partial class CaptureProfileManager : BelsaTra.Utils.CaptureEncodingProfileManager
    {
    }
}

namespace TormeraComponents
{
    /// <summary>The encoding profiles of the host: one selection per profile type (audio, high-quality audio, video).</summary>
    public partial class EncodingProfilesDataModel
    {
        /// <summary>The profiles of one type and the one selected among them.</summary>
        public partial class ProfileTypeDm
        {
            private global::ConversionSettings.Profile selectedProfile;

            public System.Collections.Generic.IList<BelsaTra.Utils.Group> Groups { get; set; } = new System.Collections.Generic.List<BelsaTra.Utils.Group>();

            public System.Collections.Generic.List<global::ConversionSettings.Profile> SimpleProfiles { get; set; } = new System.Collections.Generic.List<global::ConversionSettings.Profile>();

            public System.Collections.Generic.List<global::ConversionSettings.Profile> AllProfiles { get; set; } = new System.Collections.Generic.List<global::ConversionSettings.Profile>();

            public System.Collections.ObjectModel.ObservableCollection<global::ConversionSettings.Profile> RecentProfilesInCurrentSession { get; } = new System.Collections.ObjectModel.ObservableCollection<global::ConversionSettings.Profile>();

            public global::ConversionSettings.Profile SelectedProfile
            {
                get { return selectedProfile; }
                set
                {
                    if (ReferenceEquals(selectedProfile, value))
                        return;
                    selectedProfile = value;
                    if (value != null && !RecentProfilesInCurrentSession.Contains(value))
                        RecentProfilesInCurrentSession.Add(value);
                    selectionChanged?.Invoke(value);
                }
            }

            public event System.Action<global::ConversionSettings.Profile> selectionChanged;

            public bool CanSelectProfile(global::ConversionSettings.Profile profile)
            {
                return profile != null;
            }
        }

        private readonly System.Collections.Generic.Dictionary<string, string> redefinedAudioProfiles = new System.Collections.Generic.Dictionary<string, string>();

        public EncodingProfilesDataModel()
        {
            Audio.selectionChanged += p => OnEncodingProfileSelectionChanged?.Invoke(p);
            AudioHq.selectionChanged += p => OnEncodingProfileSelectionChanged?.Invoke(p);
            Video.selectionChanged += p => OnEncodingProfileSelectionChanged?.Invoke(p);
        }

        public ProfileTypeDm Audio { get; } = new ProfileTypeDm();

        public ProfileTypeDm AudioHq { get; } = new ProfileTypeDm();

        public ProfileTypeDm Video { get; } = new ProfileTypeDm();

        public event System.Action<global::ConversionSettings.Profile> OnEncodingProfileSelectionChanged;

        public bool EnableConvertVideo { get; set; }

        public bool Capture_VideoAsAudio { get; set; }

        public string CurrentVideoProfileExtension => Video.SelectedProfile?.FileExtension;

        /// <summary>The audio or video profile of that name, or null.</summary>
        public global::ConversionSettings.Profile this[string profileName]
        {
            get
            {
                foreach (var profile in System.Linq.Enumerable.Concat(Audio.AllProfiles, Video.AllProfiles))
                    if (profile.Name == profileName)
                        return profile;
                return null;
            }
        }

        public System.Collections.Generic.List<global::ConversionSettings.Profile> GetAllProfiles(bool isAudio)
        {
            return isAudio ? Audio.AllProfiles : Video.AllProfiles;
        }

        public void SetRedefinedAudioProfileForSource(string source, string profileDescription)
        {
            redefinedAudioProfiles[source] = profileDescription;
        }

        public void DeleteTemporaryProfiles()
        {
            redefinedAudioProfiles.Clear();
        }
    }

    public partial class EncodingProfileSettings
    {
        public int EncodingProfileSampleRate { get; set; }

        public int EncodingProfileBitRate { get; set; }

        public string EncodingProfileContainerFormat { get; set; }

        public bool IsLossless { get; set; }

        public bool IsKeepOriginal { get; set; }
    }
}

namespace ConversionSettings
{
    public partial class Profile
    {
        public string Name { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsGpuEncodingSupported { get; set; }

        public string FileExtension { get; set; }

        public TormeraComponents.EncodingProfileSettings EncodingProfileSettings { get; set; } = new TormeraComponents.EncodingProfileSettings();
    }
}

namespace TormeraComponents
{
    /// <summary>Whether downloads are converted, and to which audio and video profiles.</summary>
    public partial class ConversionSettings
    {
        public bool IsEnabled { get; set; }

        public global::ConversionSettings.Profile AudioProfile { get; set; } = new global::ConversionSettings.Profile();

        public global::ConversionSettings.Profile VideoProfile { get; set; } = new global::ConversionSettings.Profile();
    }
}

namespace ManagedConfig
{
    public partial class PlayerConfig
    {
        public bool ShowSkipButtons { get; set; } = true;

        public int SkipDuration { get; set; } = 10;

        public bool ShowDefaultSubtitle { get; set; } = true;
    }
}

namespace TormeraComponents
{
    public partial class EncodingQuality
    {
        /// <summary>A placeholder entry of a quality list, with no real profile behind it.</summary>
        public bool IsFake { get; set; }
    }
}

namespace CefSharp
{
    /// <summary>The host of a created browser.</summary>
    public partial interface IBrowserHost
    {
        void SetAudioMuted(bool mute);
    }

    public static partial class WebBrowserExtensions
    {
        /// <summary>The host of the browser; the stand-in engine creates none, so this is null.</summary>
        public static IBrowserHost GetBrowserHost(this IWebBrowser browser)
        {
            return null;
        }
    }
}

namespace TaskDialogInterop
{
    public static partial class TaskDialogCallbackExtensions
    {
        /// <summary>
        /// Calls a task dialog's callback in whichever form it was given. A Vista-form callback
        /// hears of the dialog's creation, its timer and its hyperlinks; for the timer, true resets
        /// the tick count, and a hyperlink is the callback's to open (as in a native task dialog).
        /// </summary>
        public static TormeraComponents.TaskDialogs.TaskDialogCallbackResult Invoke(this System.Delegate callback, TormeraComponents.TaskDialogs.TaskDialogNotificationArgs e)
        {
            if (callback is System.Func<TormeraComponents.TaskDialogs.TaskDialogNotificationArgs, TormeraComponents.TaskDialogs.TaskDialogCallbackResult> wpfCallback)
                return wpfCallback(e);
            if (callback is System.Func<IActiveTaskDialog, VistaTaskDialogNotificationArgs, object, bool> vistaCallback)
            {
                VistaTaskDialogNotification notification;
                switch (e.Notification)
                {
                    case TormeraComponents.TaskDialogs.TaskDialogNotificationType.Initialized:
                        notification = VistaTaskDialogNotification.Created;
                        break;
                    case TormeraComponents.TaskDialogs.TaskDialogNotificationType.Timer:
                        notification = VistaTaskDialogNotification.Timer;
                        break;
                    case TormeraComponents.TaskDialogs.TaskDialogNotificationType.HyperlinkClicked:
                        notification = VistaTaskDialogNotification.HyperlinkClicked;
                        break;
                    default:
                        return null;
                }
                bool result = vistaCallback(e.Dialog, new VistaTaskDialogNotificationArgs { Notification = notification, Hyperlink = e.Hyperlink }, null);
                return new TormeraComponents.TaskDialogs.TaskDialogCallbackResult
                {
                    ResetTimer = notification == VistaTaskDialogNotification.Timer && result,
                    PreventHyperlinkNavigate = notification == VistaTaskDialogNotification.HyperlinkClicked
                };
            }
            return null;
        }
    }
}

namespace TaskDialogInterop
{
    public partial struct TaskDialogOptions
    {
        /// <summary>The caption over the dialog's text box.</summary>
        public string TextBoxLabel { get; set; }

        public bool ShowTextBox { get; set; }
    }
}

namespace BelsaTra.RSControls.CommandMenuFramework
{
    /// <summary>True when every bound value is true.</summary>
    public partial class BooleanAndOperatorMultiConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Linq.Enumerable.All(values, v => v is bool b && b);
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}

namespace TormeraComponents
{
    /// <summary>True when the bound number is greater than the parameter.</summary>
    public partial class ValueGreaterThanParamConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var invariant = System.Globalization.CultureInfo.InvariantCulture;
            return value != null && parameter != null && System.Convert.ToDouble(value, invariant) > System.Convert.ToDouble(parameter, invariant);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}

namespace BelsaTra.Utils
{
    public partial class ExceptionHelper
    {
        public static string GetExceptionMessage(System.Exception exception, bool withDetails)
        {
            return exception.GetExceptionMessage(withDetails);
        }
    }
}

namespace RSLogger
{
    public partial interface IRSLogger
    {
        void Error(string message, System.Exception exception);
    }
}

namespace MediaManager.Model
{
    public partial class Device
    {
        public string Name { get; set; }
    }
}

namespace ManagedInterfaces
{
    public static partial class PropertyChangedExtensions
    {
        /// <summary>Runs action whenever source raises PropertyChanged for propertyName (owner is the listener).</summary>
        public static void IfPropertyChanged(this object owner, object source, System.Action action, string propertyName)
        {
            PropertyChangedHelper.IfPropertyChanged(owner, source, action, propertyName);
        }
    }
}

namespace TormeraComponents
{
    public partial class LicenseGUIData
    {
        /// <summary>The product version the licence is for.</summary>
        public int TormeraVersion { get; set; }
    }
}

namespace ImproveFiles.AI
{
    public partial class PluginVm
    {
        public string Id { get; set; }

        public PluginType Type { get; set; }

        public bool CanUninstall { get; set; }

        /// <summary>The messenger token of the message sent when a plugin got installed.</summary>
        public static readonly object IsInstalledToken = new object();
    }

    public partial class PluginInfo3
    {
        public PluginCore Core { get; set; } = new PluginCore();
    }

    /// <summary>A plugin's runtime part.</summary>
    public partial class PluginCore
    {
        /// <summary>The ids of the packages the plugin needs installed.</summary>
        public System.Collections.Generic.List<string> RequiredPackages { get; } = new System.Collections.Generic.List<string>();
    }
}

namespace ImproveFiles.AI
{
    /// <summary>An installed plugin package.</summary>
    public partial class LocalPackageInfo
    {
        public long Size { get; set; }
    }
}
