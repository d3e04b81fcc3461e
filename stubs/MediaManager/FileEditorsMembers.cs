// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.ViewModel
{
    /// <summary>The subtitle editor's state: the subtitle files of an item and the timed entries of the selected one.</summary>
    public partial class SubtitlesEditorVm : ManagedInterfaces.BindableObject
    {
        MoItemDisplayData itemDisplayData;
        ITimedSubtitleEntry selectedSubtitleEntry;

        public MoItemDisplayData ItemDisplayData
        {
            get => itemDisplayData;
            set => SetAndNotify(ref itemDisplayData, value);
        }

        public ITimedSubtitleEntry SelectedSubtitleEntry
        {
            get => selectedSubtitleEntry;
            set => SetAndNotify(ref selectedSubtitleEntry, value);
        }

        public object SearchDialogVm { get; set; }

        public BelsaTra.Utils.TimelineVm Timeline { get; } = new BelsaTra.Utils.TimelineVm();

        public System.Collections.ObjectModel.ObservableCollection<ITimedSubtitleEntry> SubtitleEntries { get; } = new System.Collections.ObjectModel.ObservableCollection<ITimedSubtitleEntry>();

        public System.Collections.ObjectModel.ObservableCollection<SubtitleFileWrapper> Subtitles { get; } = new System.Collections.ObjectModel.ObservableCollection<SubtitleFileWrapper>();

        public ITimedSubtitleEntry DraggedItem { get; set; }

        public string FilePath { get; set; }

        public object FileInfo { get; set; }

        public bool IsPlaying { get; set; }

        public bool IsEditingAnyEntry { get; set; }

        public bool IsSyncInProgress { get; set; }

        public bool CanApply { get; set; }

        public bool ShowLeftTimeLabel { get; set; }

        public bool ShowRightTimeLabel { get; set; }

        public System.Windows.Input.ICommand CancelSyncAllSubtitlesCommand { get; } = new GalaSoft.MvvmLight.Command.RelayCommand(() => { });

        public void Initialize(MoItemDisplayData item)
        {
            ItemDisplayData = item;
        }

        public void ReadSubtitles()
        {
        }

        public SubtitleFileWrapper AddSubtitle(string filePath)
        {
            var wrapper = new SubtitleFileWrapper { SubtitleFile = new global::MediaManager.SubtitleFile { FilePath = filePath } };
            Subtitles.Add(wrapper);
            return wrapper;
        }

        public SubtitleFileWrapper AddSubtitle(string name, string text, string language)
        {
            var wrapper = new SubtitleFileWrapper { SubtitleFile = new global::MediaManager.SubtitleFile { Name = name, Text = text, Language = language } };
            Subtitles.Add(wrapper);
            return wrapper;
        }

        public global::SubtitleItemVm AddSubtitleEntry(MediaManager.ItemDisplay.GapSubtitleItemVm gap)
        {
            return default;
        }

        public void MergeWithNeighbor(global::SubtitleItemVm item, bool mergeWithNext)
        {
        }

        public void RemoveSubtitleEntry(global::SubtitleItemVm item)
        {
            SubtitleEntries.Remove(item);
        }

        public void BeginInteraction(global::SubtitleItemVm item, ManagedInterfaces.FileInfo.SubtitleSync.SubtitleInteractionMode mode)
        {
        }

        public void ApplyInteractionAt(global::SubtitleItemVm item, int caretIndex)
        {
        }

        public void CancelInteraction(global::SubtitleItemVm item)
        {
        }

        public void NotifyCanApply()
        {
            Notify(nameof(CanApply));
        }

        public System.Threading.Tasks.Task Save()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}

namespace MediaManager.SubtitleEditor
{
    public partial class SubtitleEditorBusinessLogic
    {
        public void StopAutoScroll()
        {
        }
    }
}

namespace MediaManager.ItemDisplay
{
    public partial class GapSubtitleItemVm : MediaManager.ViewModel.ITimedSubtitleEntry
    {
        public double StartTime { get; set; }

        public double EndTime { get; set; }

        public double MidTime => (StartTime + EndTime) / 2;
    }
}

namespace BelsaTra.Utils
{
    public partial class TimelineVm : ManagedInterfaces.BindableObject
    {
        public double CurrentPosition { get; set; }

        public double TempPosition { get; set; }

        public double TotalWidthInPixels { get; set; }

        public double ZoomValue { get; set; }

        public double PixelsPerSecond { get; set; }

        public void Zoom(double position, double zoomValue)
        {
            ZoomValue = zoomValue;
        }
    }
}

namespace TormeraComponents.TaskDialogs
{
    public partial class TaskDialog
    {
        public static TaskDialogInterop.TaskDialogSimpleResult ShowMessage(string text, object title, TaskDialogInterop.TaskDialogCommonButtons buttons, TaskDialogIcon icon)
        {
            var result = Show(new TaskDialogInterop.TaskDialogOptions { Content = text, Title = title as string, CommonButtons = buttons, MainIcon = icon });
            return result != null ? result.Result : TaskDialogInterop.TaskDialogSimpleResult.Cancel;
        }
    }
}

namespace MediaManager
{
    public partial class SubtitleFile
    {
        public string FilePath { get; set; }

        public global::MediaFile MediaFile { get; set; }
    }
}

public partial class MediaFile
{
    public MediaManager.Model.MediaTypes MediaType { get; set; }

    public string Artist { get; set; }

    public string Genre { get; set; }

    public MediaManager.ItemDisplay.VideoInfo3 Video { get; set; }

    public string FolderPath { get; set; }

    public string FileNameWithoutExtension { get; set; }

    public string PureTitle { get; set; }
}

namespace MediaManager.Model
{
    public static partial class MediaTypesExtension
    {
        /// <summary>The media types a file of the library can have.</summary>
        public static System.Collections.Generic.IEnumerable<MediaTypes> AllValidTypes { get; } = new[]
        {
            MediaTypes.MusicFiles, MediaTypes.MusicVideos, MediaTypes.OtherAudios, MediaTypes.AudioBooks, MediaTypes.AudioPodcasts,
            MediaTypes.RecordedStreams, MediaTypes.Ringtone, MediaTypes.OtherVideos, MediaTypes.VideoPodcasts, MediaTypes.TvEpisode, MediaTypes.Movies,
        };

        /// <summary>The freeware edition keeps to music files.</summary>
        public static bool IsAllowedInTormeraFreeware(this MediaTypes type) => type.IsMusic();
    }
}


namespace MediaManager.ItemDisplay
{
    public partial class VideoInfo3
    {
        public string Actors { get; set; }

        public string Directors { get; set; }

        public string Producers { get; set; }

        public string Writers { get; set; }

        public string ProductionCompany { get; set; }

        public string TvNetworkName { get; set; }
    }
}

namespace TormeraComponents.MM
{
    public partial class MediaFileList : System.Collections.Generic.List<MediaFile>
    {
    }
}

public partial class MediaFileVm
{
    public string FolderPath { get; set; }
}

namespace MediaManager
{
    /// <summary>The request to show the device configuration dialog.</summary>
    public partial class DialogMessage
    {
    }

    public static partial class LogHelper
    {
        public static void Error(string message, System.Exception exception)
        {
        }
    }
}

namespace MediaManager.Config
{
    public partial class MoSettings
    {
        public static MediaManager.Config.MoSettings Instance { get; set; } = new MediaManager.Config.MoSettings();

        public System.Collections.Generic.Dictionary<MediaManager.ViewModel.MoColumns, double> FbColumnWidths { get; set; }

        public System.Collections.Generic.List<MediaManager.ViewModel.MoColumns> FbOrderedColumns { get; set; }

        public System.Collections.Generic.List<MediaManager.ViewModel.MoColumns> FbVisibleColumns { get; set; }

        public System.Collections.Generic.List<MediaManager.ViewModel.MoColumns> FbDefaultVisibleColumns { get; set; }

        public System.Collections.Generic.Dictionary<MediaManager.ViewModel.MoColumns, double> MaeColumnWidths { get; set; }

        public System.Collections.Generic.List<MediaManager.ViewModel.MoColumns> MaeOrderedColumns { get; set; }

        public System.Collections.Generic.List<MediaManager.ViewModel.MoColumns> MaeVisibleColumns { get; set; }

        public System.Collections.Generic.List<MediaManager.ViewModel.MoColumns> MaeDefaultVisibleColumns { get; set; }

        public System.Collections.Generic.Dictionary<MediaManager.ViewModel.MoColumns, double> MusicColumnWidths { get; set; }

        public System.Collections.Generic.List<MediaManager.ViewModel.MoColumns> MusicOrderedColumns { get; set; }

        public System.Collections.Generic.List<MediaManager.ViewModel.MoColumns> MusicVisibleColumns { get; set; }

        public System.Collections.Generic.List<MediaManager.ViewModel.MoColumns> MusicDefaultVisibleColumns { get; set; }

        public BelsaTra.Utils.FbDefaultOrderedColumns FbDefaultOrderedColumns { get; set; }

        public BelsaTra.Utils.MaeDefaultOrderedColumns MaeDefaultOrderedColumns { get; set; }

        public BelsaTra.Utils.MusicDefaultOrderedColumns MusicDefaultOrderedColumns { get; set; }

        public System.Collections.Generic.Dictionary<MediaManager.ViewModel.MoColumns, double> DefaultColumnWidths { get; set; }

        public int SmartPlaylistLimit { get; set; }

        public string CoversFolder { get; set; }
    }
}

namespace MediaManager.Utils
{
    public static partial class FileUtils
    {
        /// <summary>The MD5 hash of the data as lower-case hex.</summary>
        public static string GetMd5(byte[] data)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                return string.Concat(System.Array.ConvertAll(md5.ComputeHash(data), b => b.ToString("x2")));
            }
        }
    }
}

public partial class MoItemDisplayData
{
    public bool IsMovieFile { get; set; }

    public string FileExtension { get; set; }
}

namespace MediaManager.ViewModel
{
    public partial class PropertiesEditorVm
    {
        public System.Windows.Input.ICommand ResetTagsCommand { get; set; } = new GalaSoft.MvvmLight.Command.RelayCommand(() => { });
    }

    public partial class MoEditableData
    {
        public LyricsOrDescriptionProperty LyricsOrDescription { get; set; } = new LyricsOrDescriptionProperty();
    }

    /// <summary>The editable lyrics (music) or description (other media) of an item.</summary>
    public partial class LyricsOrDescriptionProperty
    {
        public string Value { get; set; }
    }
}

public partial class MediaFile
{
    public string Lyrics { get; set; }
}

namespace ImproveFiles.LyricsSync
{
    public static partial class Improver
    {
        /// <summary>The AI-synced subtitle of the file made from these lyrics, if there is one.</summary>
        public static global::MediaManager.SubtitleFile FindMatchingAiSubtitle(MediaFile mediaFile, string lyrics)
        {
            return default;
        }
    }
}

public partial class MediaFile
{
    public System.DateTime AddedTime { get; set; }

    public System.Collections.Generic.List<TormeraComponents.FileEditor.Video.FileHistory> HistoryCollection { get; } = new System.Collections.Generic.List<TormeraComponents.FileEditor.Video.FileHistory>();

    public SolneTor.SourceType SourceType { get; set; }

    public string SourceName { get; set; }

    public MediaFileMusicSearch MusicSearch { get; set; }
}

/// <summary>The search result a file was downloaded from.</summary>
public partial class MediaFileMusicSearch
{
    public string ResultXml { get; set; }
}

public partial class MediaTrack : SolneTor.IItemDisplayDataProvider
{
    public SolneTor.ItemDisplayData getDisplayItem()
    {
        return ItemDisplayData as SolneTor.ItemDisplayData;
    }
}

namespace GlobalPlayer
{
    public partial class PlayableItem
    {
        public bool IsPlayingOrPaused { get; set; }

        public bool CanBePaused { get; set; }

        /// <summary>False for items that a list holds but does not show.</summary>
        public bool IsVisibleInGUI { get; set; } = true;
    }

    public partial class PlayList
    {
        /// <summary>The items of the list, in their order.</summary>
        public virtual System.Collections.IEnumerable getItems()
        {
            return new object[0];
        }
    }
}

public partial class FileVm
{
    public MoItemDisplayData ItemDisplayData { get; set; }
}


namespace TormeraComponents.FileEditor
{
    /// <summary>The common part of the file editors (video, audio, subtitles): loading the file and stopping playback.</summary>
    public partial class FileEditorBusinessLogic
    {
        public virtual System.Threading.Tasks.Task LoadAsync()
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public virtual void Stop()
        {
        }
    }
}

namespace MediaManager.SubtitleEditor
{
    public partial class SubtitleEditorBusinessLogic : TormeraComponents.FileEditor.FileEditorBusinessLogic
    {
    }
}

namespace BelsaTra.Utils
{
    public partial class VideoEditorBusinessLogic : TormeraComponents.FileEditor.FileEditorBusinessLogic
    {
        public void ResetGUI()
        {
        }
    }

    public partial class VideoEditorVm
    {
        /// <summary>Puts back edits that a background job still holds for the file.</summary>
        public void LoadFromExisting(TormeraComponents.FileEditor.Video.VideoEditorData data)
        {
        }
    }
}

namespace TormeraComponents.FileEditor.Audio
{
    public partial class AudioCutterVm
    {
        public void Initialize(SolneTor.ItemDisplayData itemDisplayData)
        {
            HasChanges = false;
        }

        public System.Threading.Tasks.Task Save()
        {
            HasChanges = false;
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void Cancel()
        {
            HasChanges = false;
        }
    }
}


namespace MediaManager.Xml
{
    public partial class XmlSearchResult
    {
        public string PluginName { get; set; }
    }
}
