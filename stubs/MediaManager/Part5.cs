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

        public TormeraComponents.TormeraSync.PlaylistEntries PlaylistEntries { get; set; }
        public TormeraComponents.TormeraSync.PlaylistsInfo Playlists { get; set; }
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

namespace ManagedConfig
{
    public partial class CaptureConfig
    {
        public enum PreferenceDirection
        {
            Lowest,
            Highest,
        }

        public enum PreferenceContentType
        {
            Video,
        }

        public partial class PreferredVideoResolution
        {
            public PreferenceDirection Direction { get; set; }

            public PreferenceContentType ContentType { get; set; }
        }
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

        public static System.Collections.Generic.IEnumerable<T> FindVisualChildren<T>(System.Windows.DependencyObject source) where T : class
        {
            if (source == null)
                yield break;
            int count = System.Windows.Media.VisualTreeHelper.GetChildrenCount(source);
            for (int i = 0; i < count; i++)
            {
                var child = System.Windows.Media.VisualTreeHelper.GetChild(source, i);
                if (child is T match)
                    yield return match;
                foreach (var inner in FindVisualChildren<T>(child))
                    yield return inner;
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
