// Stand-in for the product's MediaManager library: only the members that this program uses.
using System.Collections.Generic;
using System.Linq;

namespace MOP
{
    /// <summary>Named values attached to any object (kept as long as the object lives).</summary>
    public static partial class ExtendedDataExtensions
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, Dictionary<string, object>> data =
            new System.Runtime.CompilerServices.ConditionalWeakTable<object, Dictionary<string, object>>();

        public static void SetExtendedData(this object item, string key, object value)
        {
            data.GetOrCreateValue(item)[key] = value;
        }

        public static T GetExtendedData<T>(this object item, string key, T defaultValue)
        {
            return data.TryGetValue(item, out var values) && values.TryGetValue(key, out var value) && value is T t ? t : defaultValue;
        }
    }
}

namespace HeaderItemExtension
{
    public partial class IntBox
    {
        public int Value { get; set; }
    }
}

namespace BelsaTra.RSControls.CommandMenuFramework
{
    public partial class CmfPropertiesSelector
    {
        public virtual bool? IsVisible(object item, System.Windows.DependencyObject container)
        {
            return null;
        }
    }
}

namespace ManagedInterfaces
{
    public partial class BindableObject
    {
        /// <summary>Sets the field and notifies the property (and the other names given) when the value changes.</summary>
        public bool SetAndNotify<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null, params string[] otherPropertyNames)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;

            field = value;
            Notify(propertyName);
            foreach (var name in otherPropertyNames)
                Notify(name);
            return true;
        }

        public void Notify([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            AfterPropertyChanged(propertyName);
        }
    }
}

namespace BelsaTra.Utils
{
    public partial class GUIUtils
    {
        public static string GetStringResource(string key, string defaultValue)
        {
            return defaultValue ?? key;
        }

        public static string GetStringResource(string key, System.Windows.ResourceDictionary resources)
        {
            return resources?[key] as string ?? key;
        }

        public static object GetResource(string key)
        {
            return System.Windows.Application.Current?.TryFindResource(key);
        }

        public static void SetWindowOwner_MainWnd(System.Windows.Window window)
        {
            var main = System.Windows.Application.Current?.MainWindow;
            if (window != null && main != null && main != window)
                window.Owner = main;
        }

        public static void SetWindowOwner_MainWnd(WaitingWindow waitingWindow)
        {
        }

        public static T FindVisualAncestorByType<T>(System.Windows.DependencyObject element) where T : System.Windows.DependencyObject
        {
            while (element != null && !(element is T))
                element = element is System.Windows.Media.Visual || element is System.Windows.Media.Media3D.Visual3D
                    ? System.Windows.Media.VisualTreeHelper.GetParent(element)
                    : System.Windows.LogicalTreeHelper.GetParent(element);
            return element as T;
        }

        public static T FindVisualDescendantByType<T>(System.Windows.DependencyObject element) where T : System.Windows.DependencyObject
        {
            if (element == null)
                return null;
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = System.Windows.Media.VisualTreeHelper.GetChild(element, i);
                var found = child as T ?? FindVisualDescendantByType<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public partial class UIDispatcher
    {
        public static System.Windows.Threading.Dispatcher Dispatcher => System.Windows.Application.Current?.Dispatcher;
    }

    public partial class FilesUtils
    {
        public static void openPath(string path, bool selectInExplorer)
        {
            if (string.IsNullOrEmpty(path))
                return;
            if (selectInExplorer)
                System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + path + "\"");
            else
                System.Diagnostics.Process.Start(path);
        }
    }

    public partial class ScopedTraceNETSafe : System.IDisposable
    {
        public void Dispose()
        {
        }
    }
}

namespace BelsaTra.BaseServices.DebugUtils
{
    /// <summary>Trace scope: a no-op here (the product's tracer is absent).</summary>
    public partial class ScopedTraceNET : System.IDisposable
    {
        public ScopedTraceNET(string scopeName)
        {
        }

        public ScopedTraceNET()
        {
        }

        public void Dispose()
        {
        }
    }
}

namespace BelsaTra.Utils
{
    /// <summary>The video and the audio job queue views are both of this type.</summary>
    public partial class JobsViewVm
    {
        public int RemainingJobsCount { get; set; }

        public bool ShouldQueueRun { get; set; }

        public BelsaTra.RSControls.CommandMenuFramework.QueueStates QueueState { get; set; }
    }
}

namespace BelsaTra.Utils
{
    /// <summary>Adorner that fills a rectangle of the adorned element with a brush.</summary>
    public partial class BrushAdorner : System.Windows.Documents.Adorner
    {
        private readonly System.Windows.Media.SolidColorBrush brush;
        private readonly System.Windows.Rect rect;

        public BrushAdorner(System.Windows.FrameworkElement adornedElement, System.Windows.Media.SolidColorBrush brush, System.Windows.Rect rect)
            : base(adornedElement)
        {
            this.brush = brush;
            this.rect = rect;
            IsHitTestVisible = false;
        }

        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(brush, null, rect);
        }
    }
}

namespace BelsaTra.Utils
{
    public partial class TVProgramsZoomInfo
    {
        public int? retryFullScreenIntervalMilliSecs { get; set; }

        public System.Windows.Int32Rect videoRect { get; set; }

        public System.Windows.Size browserSize { get; set; }
    }

    public partial class StringNoLocale
    {
        public static string format(string format, params object[] args)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
        }
    }

    public partial class ImageUtils
    {
        public static System.Windows.Media.Imaging.BitmapImage GetImageFromFile(string path, bool cacheOnLoad)
        {
            if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
                return null;
            var image = new System.Windows.Media.Imaging.BitmapImage();
            image.BeginInit();
            image.UriSource = new System.Uri(path, System.UriKind.Absolute);
            if (cacheOnLoad)
                image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
            image.EndInit();
            return image;
        }
    }
}

namespace ManagedInterfaces
{
    public partial class PropertyChangedHelper
    {
        /// <summary>Runs action whenever source raises PropertyChanged for propertyName (owner is the listener).</summary>
        public static void IfPropertyChanged(object owner, object source, System.Action action, string propertyName)
        {
            if (source is System.ComponentModel.INotifyPropertyChanged notifier)
                notifier.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == propertyName)
                        action();
                };
        }
    }
}

namespace MediaManager.ViewModel
{
    public partial class TrackItem_HashGroupSeparator
    {
    }
}

namespace RSControls
{
    /// <summary>Context menu that stays open while its items are clicked.</summary>
    public partial class ContextMenu_StaysOpen : System.Windows.Controls.ContextMenu
    {
        public ContextMenu_StaysOpen()
        {
            StaysOpen = true;
        }
    }
}

namespace ManagedInterfaces
{
    public enum eFilterSimpleModes
    {
        eFilterSimpleModes_NoFilter,
        eFilterSimpleModes_MediumFilter,
        eFilterSimpleModes_UltraFilter,
    }
}

namespace BelsaTra.Utils
{
    public partial interface IFilterOptionsCfg
    {
        ManagedInterfaces.eFilterSimpleModes CurrentSimpleMode { get; set; }
    }
}

namespace BelsaTra.ArtistBrowser
{
    public partial class ArtistProposal : SearchProposalItem
    {
    }

    public partial class ArtistTrackProposal : SearchProposalItem
    {
    }

    public partial class CompilationProposal : SearchProposalItem
    {
    }

    public partial class TrackProposal : SearchProposalItem
    {
    }
}

namespace BelsaTra.RSControls
{
    public partial class GenreProposal : BelsaTra.ArtistBrowser.SearchProposalItem
    {
    }

    public partial class RadioStationProposal : BelsaTra.ArtistBrowser.SearchProposalItem
    {
    }
}

namespace BelsaTra.Utils
{
    public partial class UIDispatcher
    {
        public static void BeginInvoke(System.Windows.Threading.DispatcherPriority priority, System.Action action)
        {
            Dispatcher?.BeginInvoke(priority, action);
        }
    }
}

namespace jData.media
{
    public partial class Track
    {
        public int itemID { get; set; }
    }
}

namespace MOP
{
    public partial class UIState
    {
        public bool IsCleaningDuplicatesMode { get; set; }
    }
}


namespace BelsaTra.Utils
{
    public partial class GenUtils
    {
        /// <summary>Number from a value of any numeric type or from its invariant text; 0 when it is none.</summary>
        public static double ObjectToDouble(object value)
        {
            if (value is string text)
                return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var parsed) ? parsed : 0;
            try
            {
                return System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (System.Exception)
            {
                return 0;
            }
        }
    }
}

// ---- round 4: dashboard, podcast, TV, search and wishes views ----
namespace GlobalPlayer
{
    public partial class PlayList
    {
        /// <summary>Hands the list the tab logic that sets its living (currently playing) item.</summary>
        public void setLivingItemSetter(object livingItemSetter)
        {
        }
    }
}

namespace Wishlist
{
    public partial class WishesAndSearchBusinessLogicBase : GlobalPlayer.ICustomLivePlayer
    {
        public bool PlayItem(object item)
        {
            return false;
        }
    }
}

namespace SearchMusic
{
    public partial class SearchMusicBusinessLogic
    {
        public void linkSearchResultsToPlayer(object sourceList)
        {
        }
    }
}

namespace MusicTelevision
{
    public partial class MusicTelevisionBusinessLogic : GlobalPlayer.ICustomLivePlayer
    {
        public bool PlayItem(object item)
        {
            return false;
        }
    }
}

namespace Dashboard
{
    public partial class DataModelInfo11 : BelsaTra.Utils.BroadcastViewDataModel
    {
    }

    public partial class DashboardProposalsWebCtrlDataModel : Dialog_API.WebCtrlDataModel
    {
    }
}

namespace TormeraComponents
{
    public partial class TVProgramsDataModel : BelsaTra.Utils.BroadcastViewDataModel
    {
        public bool IsTwoColumnsViewOn { get; set; }
    }
}

namespace GlobalPlayer
{
    /// <summary>A play list is what the item display shows as its current list.</summary>
    public partial class PlayList : SolneTor.CurrentDisplayListInfo
    {
    }
}

namespace TormeraComponents.AutoRipContext
{
    public partial class RTStreamItem
    {
        public string StreamName { get; set; }

        public object StreamID { get; set; }

        public string StreamUID { get; set; }
    }
}

namespace Podcast
{
    public partial class PodcastItem
    {
        public string Name { get; set; }

        public string PodcastUID { get; set; }
    }
}

namespace GlobalPlayer
{
    public partial class PlayList
    {
        /// <summary>When false, the end of a track does not start the next item of this list.</summary>
        public bool HandleTrackEndedNotification { get; set; } = true;
    }
}

namespace ManagedConfig
{
    /// <summary>What a wish job records.</summary>
    public enum MediaTypes
    {
        MT_AudioOnly,
    }
}

namespace TaskDialogInterop
{
    public partial class TaskDialog
    {
        /// <summary>Shows a simple task dialog and returns the button that closed it.</summary>
        public static TaskDialogSimpleResult Show(CombinedMainInstructionAndContent text, TaskDialogCommonButtons commonButtons, TaskDialogIcon icon)
        {
            var result = Show(new TaskDialogOptions { MainInstruction = text.MainInstruction, Content = text.Content, CommonButtons = commonButtons, MainIcon = icon });
            return result != null ? result.Result : TaskDialogSimpleResult.Cancel;
        }
    }
}
