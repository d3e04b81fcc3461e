// Stand-in for the product's ImproveFiles, EncodingProfiles, ManagedInterfaces, BelsaTra.Utils, SearchMusic and TormeraComponents libraries: only the members that this program uses.

namespace ImproveFiles
{
    public partial class ImproverData
    {
        public ImproverError FirstError { get; set; }
    }

    public partial class ImproverError
    {
        public string ErrorMessage { get; set; }
    }

    public partial class ImprovementJob
    {
        /// <summary>
        /// A step of the given kind, configured by the given parameters.
        /// </summary>
        public ImprovementJob(IImproverParams improverParams)
        {
            Params = improverParams;
            Type = improverParams.Type;
            ImproverData = new ImproverData { Params = improverParams };
            ParamsEditorBs = CreateParamsEditorBs(Type);
            ParamsEditorBs.Vm.Data = ImproverData;
        }

        /// <summary>
        /// The business logic of the step's parameter editor, of the type that editor reads, with an
        /// empty Vm of the type it reads.
        /// </summary>
        static ParamsEditorBs CreateParamsEditorBs(JobTypes type)
        {
            switch (type)
            {
                case JobTypes.ConvertMono:
                case JobTypes.ConvertStereo:
                    return new Convert.ParamsEditorBs { Vm = new Convert.ParamsEditorVm(), PreviewBs = new Convert.ConvertPreviewBs(), ProfileManager = new BelsaTra.Utils.EncodingProfileManagerBase() };
                case JobTypes.AudioEffects:
                    return new AudioEffects.ParamsEditorBs { Vm = new ParamsEditorVm(), ProfileManager = new BelsaTra.Utils.EncodingProfileManagerBase() };
                case JobTypes.SampleRate:
                    return new SampleRate.ParamsEditorBs { Vm = new SampleRate.ParamsEditorVm() };
                case JobTypes.LyricsSync:
                    return new LyricsSync.ParamsEditorBs { Vm = new LyricsSync.ParamsEditorVm() };
                case JobTypes.UpscaleVideo:
                    return new UpscaleVideo.ParamsEditorBs { Vm = new VideoImprover.VideoParamsEditorVm() };
                case JobTypes.MultiplyFps:
                    return new VideoImprover.VideoParamsEditorBs { Vm = new MultiplyFps.ParamsEditorVm() };
                default:
                    return type.IsVideo()
                        ? new VideoImprover.VideoParamsEditorBs { Vm = new VideoImprover.VideoParamsEditorVm() }
                        : new AudioImprover.AudioParamsEditorBs { Vm = new ParamsEditorVm() };
            }
        }
    }

    /// <summary>
    /// The improvement steps of one job parent.
    /// </summary>
    public partial class ImprovementJobCollection : System.Collections.ObjectModel.ObservableCollection<ImprovementJob>
    {
        public ImprovementJobCollection()
        {
        }

        public ImprovementJobCollection(ImprovementJobParent parent)
        {
            Parent = parent;
        }

        public ImprovementJobParent Parent { get; set; }

        public int FileCount { get; set; }

        public object FirstValidationError { get; set; }

        public void SetAll(System.Collections.Generic.IEnumerable<ImprovementJob> jobs)
        {
            System.Collections.Generic.List<ImprovementJob> newJobs = new System.Collections.Generic.List<ImprovementJob>(jobs);
            Clear();
            foreach (ImprovementJob job in newJobs)
            {
                Add(job);
            }
        }
    }

    /// <summary>
    /// The feature class of a job type. The stand-in does not know the classes, so it counts every
    /// job as needing the paid editions: the feature checks stay in force.
    /// </summary>
    public static partial class JobTypesExtensions
    {
        public static bool IsUltraFeature(this JobTypes type)
        {
            return true;
        }

        public static bool IsStandardFeature(this JobTypes type)
        {
            return true;
        }

        public static bool IsDebugOnlyJob(this JobTypes type)
        {
            return false;
        }

        public static ImproveFiles.TestJob.JobCategories GetCategory(this JobTypes type)
        {
            return type == JobTypes.TestJob ? ImproveFiles.TestJob.JobCategories.Debug : ImproveFiles.TestJob.JobCategories.ImproveQuality;
        }

        /// <summary>The stand-in counts the video improvers and the AI lyrics sync as AI features.</summary>
        public static bool IsAiFeature(this JobTypes type)
        {
            return type.IsVideo() || type == JobTypes.LyricsSyncAI;
        }

        public static bool IsVideo(this JobTypes type)
        {
            return type == JobTypes.UpscaleVideo || type == JobTypes.MultiplyFps || type == JobTypes.VideoImprover
                || type == JobTypes.FaceRestoration || type == JobTypes.FaceDetection || type == JobTypes.ColorImprover;
        }
    }
}

namespace ImproveFiles.AI
{
    // The generator had taken PluginVm for a namespace; its nested types stand here.
    public partial class PluginVm
    {
        public enum Categories
        {
            General,
            Anime,
        }

        public enum PluginType
        {
            SpeechToText,
            VoiceActivityDetection,
            StemSplitter,
            SampleRateConverter,
            FaceRestorator,
            FaceDetector,
            ColorCorrector,
            FPSMultiplier,
            VideoUpscaler,
            Vad,
            speechToTextSentences,
        }

        public TormeraBase.Progress.ProgressItem InstallProgress { get; set; }

    }
}

namespace EncodingProfiles
{
    public partial interface IEncodingProfileSettings
    {
        bool IsLossless { get; }
        int EncodingProfileSampleRate { get; }
        int EncodingProfileAudioBitsPerSample { get; }
        int EncodingProfileAudioBitRate { get; }
        string EncodingProfileContainerFormat { get; }
    }
}

namespace ManagedInterfaces
{
    public enum EnumPluginFunctionality
    {
        MusicPlugin,
        LocalPlayerPlugin,
        PluginFunctionality_Recording,
        PluginFunctionality_WebBased,
        DownloadMethod,
        Preview,
        Player,
        PLUGIN_FUNC_COMMAND,
    }

    public partial interface IPluginsOperations
    {
        ILocalPlayerPluginManaged GetLocalPluginByName(string pluginName);
    }

    public partial interface ILocalPlayerPluginManaged
    {
        int GetMaxDownloadLimitBeforeWarning();
        int TotalRecorded { get; set; }
    }

    public partial class BindableObject : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}

namespace BelsaTra.Utils
{
    public partial class ObservableList<T> : System.Collections.ObjectModel.ObservableCollection<T>
    {
        public void AddRange(System.Collections.Generic.IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        public void SetAll(System.Collections.Generic.IEnumerable<T> items)
        {
            System.Collections.Generic.List<T> newItems = new System.Collections.Generic.List<T>(items);
            Clear();
            AddRange(newItems);
        }

        public void RemoveWhere(System.Func<T, bool> predicate)
        {
            for (int i = Count - 1; i >= 0; i--)
            {
                if (predicate(this[i]))
                {
                    RemoveAt(i);
                }
            }
        }
    }

    public static partial class IEnumerableExtensions
    {
        public static void ForEach<T>(this System.Collections.Generic.IEnumerable<T> source, System.Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }

        public static System.Collections.Generic.List<T> ToListIfNeeded<T>(this System.Collections.Generic.IEnumerable<T> source)
        {
            return source as System.Collections.Generic.List<T> ?? new System.Collections.Generic.List<T>(source);
        }

        public static T SafeSingleOrDefault<T>(this System.Collections.Generic.IEnumerable<T> source)
        {
            T found = default;
            int count = 0;
            foreach (T item in source)
            {
                found = item;
                if (++count > 1)
                {
                    return default;
                }
            }
            return found;
        }
    }

    public partial class GUIUtils
    {
        public static string GetFormatedStringResource(string key, params object[] args)
        {
            return key;
        }
    }

    public static partial class DependencyObjectExtensions
    {
        public static T FindVisualAncestorByType<T>(this System.Windows.DependencyObject source) where T : System.Windows.DependencyObject
        {
            System.Windows.DependencyObject current = source == null ? null : System.Windows.Media.VisualTreeHelper.GetParent(source);
            while (current != null && !(current is T))
            {
                current = System.Windows.Media.VisualTreeHelper.GetParent(current);
            }
            return current as T;
        }
    }
}

namespace SearchMusic
{
    public partial class SearchMusicBusinessLogic : Wishlist.WishesAndSearchBusinessLogicBase
    {
    }
}

namespace TormeraComponents
{

}

namespace TormeraComponents.TaskDialogs
{
    public partial class TaskDialog
    {
        /// <summary>Shows the message through the task dialog, as the overload with an icon does.</summary>
        public static TaskDialogInterop.TaskDialogSimpleResult ShowMessage(string text, object title = null, TaskDialogInterop.TaskDialogCommonButtons buttons = default)
        {
            return ShowMessage(text, title, buttons, default(TaskDialogIcon));
        }
    }
}

namespace TormeraComponents.Utils
{
    public partial class ActivityFlowHelpers
    {
        public static System.Threading.Tasks.Task AddActivityFlowItemAsync(ActivityFlow.Models.ActivityModel activity)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}

namespace BelsaTra.Utils
{
    public partial class JobsViewVm
    {
        public System.Collections.ObjectModel.ObservableCollection<ImproveFiles.ImprovementJobParent> LocalJobs { get; set; } = new System.Collections.ObjectModel.ObservableCollection<ImproveFiles.ImprovementJobParent>();
    }

    public partial class NormalViewViewModel
    {
        public void OpenContainingFolder(object track)
        {
        }
    }
}

namespace TormeraComponents
{
    /// <summary>
    /// The demo's limits: the stand-in counts the daily improvements as used up.
    /// </summary>
    public partial class FeatureLimitations
    {
        public bool improversDailyLimitExceeded()
        {
            return true;
        }
    }
}

namespace Dialog_API
{
    public partial class DialogAPI
    {
        public void ShowPreBuyDialog(TormeraComponents.preBuyNowFeatures feature, ManagedInterfaces.EnumTormeraFeatures tormeraFeature, System.Windows.Window owner)
        {
        }
    }
}

namespace ActivityFlow.Constants
{
    public partial class ActionTypes
    {
        public static ActionTypes ClickSelect { get; set; }
    }
}

namespace ImproveFiles
{
    public partial class PluginImprovedItem : ImproveFiles.Preview.ImprovedItemBase
    {
        public ImproveFiles.AI.PluginVm Plugin { get; set; }
    }
}

namespace BelsaTra.Utils
{
    public static partial class ResourceKeyExtensions
    {
        /// <summary>Looks the key up from the element (or the application) resources.</summary>
        public static object GetResource(this string key, System.Windows.FrameworkElement element)
            => element?.TryFindResource(key) ?? System.Windows.Application.Current?.TryFindResource(key);

        public static T GetResource<T>(this string key, System.Windows.FrameworkElement element) where T : class
            => GetResource(key, element) as T;
    }
}

namespace ImproveFiles
{
    public partial class ImprovementJob
    {
        /// <summary>The improver that runs this step.</summary>
        public object Improver { get; set; }
    }
}

namespace ImproveFiles.VideoImprover
{
    public partial class VideoImproverBase
    {
        public ImproveFiles.VideoImprover.Cloud.CloudImprover CloudImprover { get; set; }
    }

    public partial class VideoImproverParams
    {
        /// <summary>Credits a cloud job costs.</summary>
        public int Price { get; set; }
    }
}

/// <summary>A media file entity (a file of a device).</summary>
public partial class MediaFile : MediaManager.Model.FileBase
{
    public bool IsVideo { get; set; }
}

namespace MediaManager.Model
{
    public partial class FileBase
    {
        public string Path { get; set; }

        public object FileInfo { get; set; }
    }

    public partial class Device
    {
        public bool IsReal { get; set; }
    }
}

namespace MediaManager
{
    /// <summary>The library's log (the stand-in writes nothing).</summary>
    public static partial class LogHelper
    {
        public static void Info(string message, System.Exception exception)
        {
        }
    }
}

namespace BelsaTra.Utils
{
    public partial class JobsViewVm
    {
        public System.Collections.Generic.List<ImproveFiles.IImproverParams> AllParams { get; set; } = new System.Collections.Generic.List<ImproveFiles.IImproverParams>();

        public ImproveFiles.IImproverParams DefaultParams { get; set; }

        public System.Collections.ObjectModel.ObservableCollection<ImproveFiles.ImprovementJobParent> ImprovementJobs => LocalJobs;

        public ObservableList<ImproveFiles.ImprovementJobParent> SelectedJobs { get; } = new ObservableList<ImproveFiles.ImprovementJobParent>();
    }
}

namespace ImproveFiles
{
    public partial class JobFactory
    {
        public static ImprovementJobParent Create(MediaFileVm mediaFile)
        {
            return Create(mediaFile?.Entity?.Path as string);
        }

        public static ImprovementJobParent Create(ImprovementJobParent jobParent)
        {
            return Create(jobParent?.Source?.FilePath);
        }

        public static ImprovementJobParent Create(string filePath)
        {
            return new ImprovementJobParent
            {
                Source = new Source { FilePath = filePath, FileExtension = System.IO.Path.GetExtension(filePath ?? string.Empty) },
                IsAudio = BelsaTra.Utils.StringExtensions.IsAudioFile(filePath),
                IsVideo = BelsaTra.Utils.StringExtensions.IsVideoFile(filePath),
            };
        }
    }

    public partial class Vm
    {
        public bool IsAudiobookRippingMode { get; set; }
    }
}

namespace ImproveFiles.LyricsSync
{
    public partial class LyricsSyncDisplayName
    {
        public static string GetName(System.Collections.Generic.IEnumerable<MediaFile> mediaFiles)
        {
            return default;
        }
    }
}

namespace BelsaTra.Utils
{

}

namespace ManagedInterfaces
{
    public partial class PropertyChangedHelper
    {
        /// <summary>Runs action whenever source raises PropertyChanged for one of propertyNames (owner is the listener).</summary>
        public static void IfPropertyChanged(object owner, object source, System.Action action, string[] propertyNames)
        {
            if (source is System.ComponentModel.INotifyPropertyChanged notifier)
                notifier.PropertyChanged += (s, e) =>
                {
                    if (System.Array.IndexOf(propertyNames, e.PropertyName) >= 0)
                        action();
                };
        }
    }
}

namespace MediaManager.ViewModel
{
    public static partial class IEnumerableExtensions
    {
        public static void ForEach(this System.Collections.Generic.IEnumerable<string> source, System.Action<string> action)
        {
            foreach (var item in source)
                action(item);
        }
    }
}

namespace TormeraComponents.Utils
{
    /// <summary>The library's behaviour base, as the behaviours library's.</summary>
    public abstract partial class Behavior<T> : Microsoft.Xaml.Behaviors.Behavior<T> where T : System.Windows.DependencyObject
    {
    }
}

namespace BelsaTra.RSControls
{
    /// <summary>The library's behaviour base, as the behaviours library's.</summary>
    public abstract partial class Behavior<T> : Microsoft.Xaml.Behaviors.Behavior<T> where T : System.Windows.DependencyObject
    {
    }

    public static partial class Interaction
    {
        public static Microsoft.Xaml.Behaviors.BehaviorCollection GetBehaviors(System.Windows.DependencyObject obj)
        {
            return Microsoft.Xaml.Behaviors.Interaction.GetBehaviors(obj);
        }
    }
}

namespace ImproveFiles.Preview
{
    /// <summary>Playback of an improver's preview: volume, mute and pause.</summary>
    public partial interface IPlayerController
    {
        double Volume { get; set; }
        bool IsMuted { get; set; }
        void Pause();
    }
}

namespace MediaManager.ViewModel
{
    /// <summary>A track of the media library, with the plugin it came from.</summary>
    public partial class MediaTrack
    {
        public string PluginName { get; set; }
    }
}

namespace ManagedInterfaces
{
    public static partial class IEnumerableExtensions
    {
        public static System.Collections.Generic.IEnumerable<string> NotNullOrEmpty(this System.Collections.Generic.IEnumerable<string> source)
        {
            return System.Linq.Enumerable.Where(source, text => !string.IsNullOrEmpty(text));
        }
    }
}

namespace TormeraComponents
{
    public partial class EncodingProfileSettings
    {
        public int EncodingProfileAudioBitsPerSample { get; set; }

        public int EncodingProfileAudioBitRate { get; set; }

        public bool IsAudioVBR { get; set; }
    }
}

namespace ConversionSettings
{
    public partial class Profile
    {
        public string Description { get; set; }
    }
}

namespace TormeraComponents.FileEditor
{
    public partial class TimeInterval
    {
        /// <summary>True when position lies within the interval, its ends included.</summary>
        public bool Contains(double position)
        {
            return Start <= position && position <= End;
        }
    }
}

namespace BelsaTra.Utils
{
    public partial class GUIUtils
    {
        /// <summary>The application resource under key when it is a T, else defaultValue.</summary>
        public static T GetResource<T>(string key, T defaultValue = default)
        {
            return GetResource(key) is T value ? value : defaultValue;
        }
    }
}

namespace ManagedInterfaces
{
    /// <summary>A collection with one selected item; Selected raises PropertyChanged.</summary>
    public partial class SelectableCollection<T> : System.Collections.ObjectModel.ObservableCollection<T>
    {
        private T selected;

        public T Selected
        {
            get => selected;
            set
            {
                if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(selected, value))
                {
                    selected = value;
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Selected)));
                }
            }
        }

        public void SetAll(System.Collections.Generic.IEnumerable<T> items)
        {
            Clear();
            foreach (var item in items)
                Add(item);
        }

        /// <summary>Runs action whenever propertyName changes.</summary>
        public void IfPropertyChanged(System.Action action, string propertyName)
        {
            PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == propertyName)
                    action();
            };
        }
    }
}

namespace ImproveFiles.AudioEffects.EffectModel
{
    /// <summary>An effect parameter set with a slider.</summary>
    public partial class SliderParameter : Parameter
    {
    }

    /// <summary>An effect parameter chosen from a list.</summary>
    public partial class DropdownParameter : Parameter
    {
    }

    /// <summary>An effect parameter switched on or off.</summary>
    public partial class ToggleParameter : Parameter
    {
    }
}

namespace ImproveFiles.VideoImprover.Cloud
{
    public partial class CloudPlugin
    {
        public string Name { get; set; }

        public bool SupportsFaceRestoration { get; set; }
    }
}

namespace BelsaTra.Utils
{
    /// <summary>The recording options of one plugin, shown in its options popup.</summary>
    public partial class PluginRecordingOptions
    {
        public ManagedInterfaces.ILocalPlayerPluginManaged LocalPlayerPlugin { get; }

        public ManagedInterfaces.IPluginManaged Plugin { get; }

        public PluginRecordingOptions(ManagedInterfaces.ILocalPlayerPluginManaged localPlayerPlugin)
        {
            LocalPlayerPlugin = localPlayerPlugin;
            Plugin = localPlayerPlugin;
        }

        public PluginRecordingOptions(ManagedInterfaces.IPluginManaged plugin)
        {
            Plugin = plugin;
        }
    }
}

namespace SearchMusic
{
    /// <summary>One entry of the search sources list: a plugin, a website, local software or My Music.</summary>
    public partial class SearchPluginWrapper
    {
        public enum Types
        {
            Plugin,
            Website,
            LocalSoftware,
            MyMusic,
        }

        /// <summary>The My Music entry, which stays first in the list.</summary>
        public static SearchPluginWrapper MyMusicInstance { get; } = new SearchPluginWrapper { Name = "MyMusic" };

        public static System.Windows.Input.ICommand ConnectDisconnectLocalPluginCommand { get; set; }

        public string Name { get; set; }

        public ManagedInterfaces.ILocalPlayerPluginManaged LocalPlayerPluginManaged { get; set; }

        public ManagedInterfaces.IPluginManaged PluginManaged { get; set; }
    }
}

namespace ImproveFiles
{
    /// <summary>Business logic behind one job's parameter editor; the editor shows its Vm.</summary>
    public partial class ParamsEditorBs
    {
        public ImproveFiles.ParamsEditorVm Vm { get; set; }

        public System.Threading.Tasks.Task InitializeAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void UpdateVm()
        {
        }

        public System.Threading.Tasks.Task CleanupAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }

    public partial class ParamsEditorVm : ManagedInterfaces.BindableObject
    {
        /// <summary>The job's data: its source file's video info among others.</summary>
        public ImproveFiles.ImproverData Data { get; set; }
    }
}

namespace ImproveFiles.SampleRate
{
    public partial class ParamsEditorBs : ImproveFiles.AudioImprover.AudioParamsEditorBs
    {
        public static double GetSampleRate(object pluginId)
        {
            return default;
        }
    }
}

namespace ImproveFiles.LyricsSync
{
    public partial class ParamsEditorBs : ImproveFiles.AudioImprover.AudioParamsEditorBs
    {
        public new ImproveFiles.LyricsSync.ParamsEditorVm Vm
        {
            get => base.Vm as ImproveFiles.LyricsSync.ParamsEditorVm;
            set => base.Vm = value;
        }
    }

    public partial class ParamsEditorVm : ImproveFiles.ParamsEditorVm
    {
    }
}

namespace ImproveFiles.Convert
{
    public partial class ParamsEditorBs : ImproveFiles.ParamsEditorBs
    {
        public ImproveFiles.Convert.ConvertPreviewBs PreviewBs { get; set; }

        public BelsaTra.Utils.EncodingProfileManagerBase ProfileManager { get; set; }

        public bool EnableGpu()
        {
            return false;
        }

        public void DisableGpu()
        {
        }
    }

    public partial class ParamsEditorVm : ImproveFiles.ParamsEditorVm
    {
        public bool IsAudioMode { get; set; }
    }
}

namespace ManagedInterfaces
{
    public static partial class PropertyChangedExtensions
    {
        /// <summary>Runs action whenever source raises PropertyChanged for propertyName.</summary>
        public static void IfPropertyChanged(this System.ComponentModel.INotifyPropertyChanged source, System.Action action, string propertyName)
        {
            PropertyChangedHelper.IfPropertyChanged(source, source, action, propertyName);
        }
    }
}

namespace TormeraBase.FFMpeg
{
    public partial class VideoFileInfo
    {
        public partial class Stream
        {
            public int StreamIndex { get; set; }
        }

        public partial class AudioStream : Stream
        {
        }
    }
}

namespace ImproveFiles.AudioEffects
{
    public partial class ParamsEditorBs
    {
        public BelsaTra.Utils.EncodingProfileManagerBase ProfileManager { get; set; }
    }
}

namespace ImproveFiles.Preview
{
    public partial class PreviewBs
    {
        public void UpdateImprovedItems()
        {
        }
    }
}

namespace BelsaTra.Utils
{
    public partial class EncodingProfileManagerBase
    {
        public void InitEncodingGroup()
        {
        }
    }
}

namespace ImproveFiles.LyricsSync
{
    public partial class ParamsEditorVm
    {
        public ImproveFiles.LyricsSync.LanguageItems Languages { get; set; } = new ImproveFiles.LyricsSync.LanguageItems();
    }

    /// <summary>The languages the lyrics can be synced in, and the one picked.</summary>
    public partial class LanguageItems : System.Collections.ObjectModel.ObservableCollection<ImproveFiles.LyricsSync.LanguageItem>
    {
        public ImproveFiles.LyricsSync.LanguageItem Selected { get; set; }
    }

    public partial class LanguageItem
    {
        public System.Globalization.CultureInfo Language { get; set; }
    }
}

namespace TormeraBase.Progress
{
    public partial class ProgressStateSource
    {
        public bool CanPause { get; set; }
    }
}

namespace TormeraComponents.TormeraServerAPI
{
    /// <summary>The account's cloud credits as the server reports them.</summary>
    public partial class AvecInfo
    {
        public int available { get; set; }
    }
}

namespace ImproveFiles.VideoImprover.Cloud
{
    public partial class CloudVm
    {
        /// <summary>The cloud queues the improvers can be sent to.</summary>
        public ImproveFiles.VideoImprover.Queues Queues { get; } = new ImproveFiles.VideoImprover.Queues();
    }
}

namespace BelsaTra.Utils
{
    /// <summary>Runs an action for each T item in the command parameter; it can run when every item allows it.</summary>
    public partial class ArrayCommand<T> : System.Windows.Input.ICommand
    {
        private readonly System.Action<T> execute;
        private readonly System.Func<T, bool> canExecute;

        public ArrayCommand(System.Action<T> execute, System.Func<T, bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event System.EventHandler CanExecuteChanged;

        private static System.Collections.Generic.List<T> Items(object parameter)
        {
            if (parameter is T single)
                return new System.Collections.Generic.List<T> { single };
            if (parameter is System.Collections.IEnumerable items)
                return System.Linq.Enumerable.ToList(System.Linq.Enumerable.OfType<T>(items));
            return new System.Collections.Generic.List<T>();
        }

        public bool CanExecute(object parameter)
        {
            var items = Items(parameter);
            return items.Count > 0 && (canExecute == null || items.TrueForAll(i => canExecute(i)));
        }

        public void Execute(object parameter)
        {
            Items(parameter).ForEach(execute);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, System.EventArgs.Empty);
        }
    }
}

namespace TormeraComponents.Utils
{
    public partial class DelayHelper
    {
        /// <summary>Starts the asynchronous action once, after the given number of milliseconds.</summary>
        public static void Delay(double milliseconds, System.Func<System.Threading.Tasks.Task> action)
        {
            System.Threading.Tasks.Task.Delay(System.TimeSpan.FromMilliseconds(milliseconds)).ContinueWith(_ => action());
        }
    }
}

namespace BelsaTra.RSControls.CommandMenuFramework
{
    public static partial class MixedCommandMenuExtensions
    {
        /// <summary>Joins the menu's second menu to the list it serves; the menu mixing is the library's, absent here.</summary>
        public static void Initialize<T>(this IMixedCommandMenu<T> menu, System.Windows.Controls.ListBox listBox)
        {
        }
    }
}

namespace ImproveFiles.VideoImprover.Cloud
{
    public partial class CloudImprover
    {
        /// <summary>Opens the cloud job's page; the cloud service is absent here.</summary>
        public void WatchInBrowser()
        {
        }
    }
}
