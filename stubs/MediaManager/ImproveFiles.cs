// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace ImproveFiles
{
    public partial class AddFilesToImproveMessage
    {

        public int SuccessCount { get; set; }

        public ImproveFiles.IImproverParams AutoSelectImproverParams { get; set; }

        public bool ForceQueue { get; set; }

        public bool OpenChooseWindow { get; set; }

        public string[] FilePaths { get; set; } = new string[0];

        public MediaFileVm[] MediaFiles { get; set; } = new MediaFileVm[0];

        public ImproveFiles.ImprovementJobParent[] JobParents { get; set; } = new ImproveFiles.ImprovementJobParent[0];

        public AddFilesToImproveMessage(bool openChooseWindow, bool arg2, string[] files, object arg4)
        {
            OpenChooseWindow = openChooseWindow;
            ForceQueue = arg2;
            FilePaths = files;
            AutoSelectImproverParams = arg4 as ImproveFiles.IImproverParams;
        }
        public AddFilesToImproveMessage()
        {
        }

        public AddFilesToImproveMessage(bool openChooseWindow, bool arg2, MediaFileVm[] mediaFiles)
        {
            OpenChooseWindow = openChooseWindow;
            ForceQueue = arg2;
            MediaFiles = mediaFiles;
        }
    }

    public partial class Defaults
    {
        public static System.Collections.Generic.List<ImproveFiles.IImproverParams> AllAudioParams { get; set; } = new System.Collections.Generic.List<ImproveFiles.IImproverParams>();

        public static ImproveFiles.IImproverParams GetParams(ImproveFiles.JobTypes convertToAudio)
        {
            return default;
        }

        public static ImproveFiles.Attributes GetAttributes(object type)
        {
            return new ImproveFiles.Attributes();
        }
    }

    public partial class FileHistoryHelper
    {
        public static ImproveFiles.IImproverParams GetParams(ImproveFiles.JobTypes jobType, string message)
        {
            return default;
        }
    }

    public partial class IImproveFilesBs
    {

        public System.Threading.Tasks.Task AddOrChangeJobs(System.Collections.Generic.IEnumerable<ImproveFiles.ImprovementJobParent> jobList, System.Collections.Generic.IEnumerable<ImproveFiles.IImproverParams> arg2)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public System.Threading.Tasks.Task DeleteJobs(System.Collections.Generic.IEnumerable<ImproveFiles.ImprovementJobParent> arg1, bool deleteSourceFiles)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public ImproveFiles.Vm Vm { get; set; }

        public void LoadPreviousSessions()
        {
        }
        public static ImproveFiles.IImproveFilesBs Instance { get; set; }

        public System.Threading.Tasks.Task StartImprovementJobDirectly(ImproveFiles.ImprovementJobParent arg1, System.Collections.Generic.IEnumerable<ImproveFiles.IImproverParams> jobParams)
        {
            return System.Threading.Tasks.Task.CompletedTask;
        }

        public void selectTabView(object arg1)
        {
        }
    }

    public partial interface IImproverParams
    {
        ImproveFiles.JobTypes Type { get; set; }

        ImproveFiles.IImproverParams Clone();
    }

    public partial class ImproveFilesBusinessLogic
    {

        public ImproveFiles.QueueRunner QueueRunner { get; set; } = new ImproveFiles.QueueRunner();
    }

    public partial class ImproveFilesHistoryItem
    {
        public ManagedInterfaces.TormeraTabViews Tab { get; set; }
    }

    public partial class ImproveFilesVm : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public bool ShutdownPCWhenFinished { get; set; }

        public ImproveFiles.StartQueueCommand StartQueueCommand { get; set; } = new ImproveFiles.StartQueueCommand();

        public bool IsAudiobookRippingMode { get; set; }

        public ImproveFiles.PauseQueueCommand PauseQueueCommand { get; set; } = new ImproveFiles.PauseQueueCommand();

        public ImproveFiles.StopQueueCommand StopQueueCommand { get; set; } = new ImproveFiles.StopQueueCommand();

        public object BusyQueueProgress { get; set; }

        private System.Action propertyChangedActions;

        public void IfPropertyChanged(System.Action updateScrollableContent, string arg2)
        {
            propertyChangedActions += updateScrollableContent;
        }

        public bool CanRunAnotherJob { get; set; }

        /// <summary>The queue of the current mode.</summary>
        public BelsaTra.Utils.JobsViewVm ActiveVm => IsVideoMode ? VideoJobsVm : AudioJobsVm;

        public BelsaTra.Utils.JobsViewVm AudioJobsVm { get; set; } = new BelsaTra.Utils.JobsViewVm();

        public BelsaTra.Utils.JobsViewVm VideoJobsVm { get; set; } = new BelsaTra.Utils.JobsViewVm();
        private bool isVideoMode;

        /// <summary>The tab's views follow the mode: a change runs the kept actions and is notified, with the active queue.</summary>
        public bool IsVideoMode
        {
            get => isVideoMode;
            set
            {
                isVideoMode = value;
                propertyChangedActions?.Invoke();
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IsVideoMode)));
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(ActiveVm)));
            }
        }
    }

    public partial class ImprovementJob
    {

        public ImproveFiles.JobTypes Type { get; set; }

        public ImproveFiles.IImproverParams Params { get; set; }
        public ImproveFiles.ImproverData ImproverData { get; set; }

        public ImproveFiles.ParamsEditorBs ParamsEditorBs { get; set; }


        public ImprovementJob()
        {
        }
    }

    public partial class ImprovementJobButtonVm
    {

        public System.Collections.Generic.List<ImproveFiles.ImprovementJobParent> JobParents { get; set; } = new System.Collections.Generic.List<ImproveFiles.ImprovementJobParent>();
        public System.Collections.Generic.List<MediaFileVm> MediaFiles { get; set; } = new System.Collections.Generic.List<MediaFileVm>();
    }


    public partial class ImprovementJobParent
    {

        public ImproveFiles.ProgressSource ProgressSource { get; set; }

        public bool IsQueued { get; set; }

        public object Error { get; set; }

        public ImproveFiles.ProgressInfo Progress { get; set; } = new ImproveFiles.ProgressInfo();

        public bool IsSealed { get; set; }

        public bool IsAudio { get; set; }

        public bool IsVideo { get; set; }

        public ImproveFiles.Source Source { get; set; }

        public string SessionFolder { get; set; }

        public ImproveFiles.ImprovementJobCollection Children { get; set; } = new ImproveFiles.ImprovementJobCollection();
        public ImproveFiles.TargetInfo Target { get; set; } = new ImproveFiles.TargetInfo();

        public System.TimeSpan? FileDuration { get; set; }

        public string Title { get; set; }
    }

    public partial class ImproverBase
    {
        public static ImproveFiles.LoggerInfo2 Logger { get; set; } = new ImproveFiles.LoggerInfo2();
    }

    public partial class ImproverRuntimeException : System.Exception
    {

        public System.Collections.Generic.Dictionary<string, string> AdditionalInfo { get; set; }
        public bool CanRetry { get; set; }
    }

    public partial class JobStatusChangedMessage
    {
        public ImproveFiles.ImprovementJobParent JobParent { get; set; }
    }

    public enum JobTypes
    {
        CreateMusicVideo,
        TestErrorFailJob,
        TestErrorSuccessJob,
        TestVideoJob,
        AudioEffects,
        ConvertStereo,
        ConvertMono,
        FaceDetection,
        SampleRate,
        AudioUpscaling,
        VideoUpscaling,
        LyricsSyncAI,
        LyricsSyncJobType,
        ConvertToAudio,
        ConvertToVideo,
        TestAiModelTarget,
        TestJob2,
        TestAiModelSource,
        Normalize,
        Compress,
        AddSubtitles,
        Surround,
        RestoreFaces,
        DetectFaces,
        ColorImprover,
        UpscaleAudio,
        ConvertAudio,
        TestJob,
        LyricsSync,
        FaceIsolation,
        SpeakerIsolation,
        AudioImprover,
        VideoImprover,
        FaceRestoration,
        Watermark,
        SpeakerRecolouringRecolour,
        SpeakerRecolouringMarker,
        SurfaceRecolouringRecolour,
        SurfaceRecolouringMarker,
        MultiplyFps,
        UpscaleVideo,
        BoostSpeech,
        StemSplitter,
        SampleRateAndBitDepthConverter,
        Convert,
        Normalizer,
        VideoEditor,
        VideoClone,
        Video,
        Upscale,
        LoudnessMeter,
    }

    public partial class OneWayBothConverter
    {
        public virtual object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return default;
        }
    }

    public partial class QueueCommands
    {

        public static ImproveFiles.Resume Resume { get; set; } = new ImproveFiles.Resume();

        public static ImproveFiles.Pause Pause { get; set; } = new ImproveFiles.Pause();
        public static ImproveFiles.Stop Stop { get; set; } = new ImproveFiles.Stop();
    }

    public partial class Attributes
    {

        public ImproveFiles.FileAttributeCollection.VideoAttributes Video { get; set; } = new ImproveFiles.FileAttributeCollection.VideoAttributes();
        public ImproveFiles.FileAttributeCollection.AudioAttributes Audio { get; set; } = new ImproveFiles.FileAttributeCollection.AudioAttributes();
    }

    public partial class ImproverData
    {

        public ImproveFiles.VideoInfoInfo VideoInfo { get; set; }

        public ImproveFiles.IImproverParams Params { get; set; }
        public ImproveFiles.Source Source { get; set; }

        public ImproveFiles.FileAttributeCollection FileAttributes { get; set; }
    }

    public partial class LoggerInfo2
    {
        public void ErrorExt(System.Exception ex)
        {
        }
    }

    public partial class Pause
    {
        public void Execute(ImproveFiles.ImprovementJobParent jobParent)
        {
        }
    }

    public partial class PauseQueueCommand
    {
        public void Execute(object arg1)
        {
        }
    }

    public partial class ProgressInfo : TormeraBase.Progress.ProgressCollection
    {

        public new ImproveFiles.StateSource StateSource { get; set; }

        public new bool IsPaused { get; set; }

        public bool IsRunning { get; set; }

        public bool IsFinished { get; set; }
        public bool IsIdle { get; set; }
    }

    public partial class ProgressSource
    {
        public bool CanPause { get; set; }
    }

    public partial class QueueRunner
    {
        public void PauseJobs(ImproveFiles.ImprovementJobParent[] pausableJobs)
        {
        }
    }

    public partial class Resume
    {
        public void Execute(ImproveFiles.ImprovementJobParent jobParent)
        {
        }
    }

    public partial class Source
    {

        public string FilePath { get; set; }

        public ImproveFiles.MediaFileInfo MediaFile { get; set; }
        public string FileExtension { get; set; }
    }

    public partial class StartQueueCommand
    {
        public void Execute(object arg1)
        {
        }
    }

    public partial class Stop
    {
        public void Execute(ImproveFiles.ImprovementJobParent jobParent)
        {
        }
    }

    public partial class StopQueueCommand
    {
        public void Execute(object arg1)
        {
        }
    }

    public partial class TargetInfo
    {

        public global::MediaManager.ViewModel.DeviceVm Device { get; set; }

        public bool Overwrite { get; set; }
        public ImproveFiles.MediaFileInfo MediaFile { get; set; }
    }

    /// <summary>The improvements' view model as the business logic holds it.</summary>
    public partial class Vm : ImproveFiles.ImproveFilesVm
    {

        public ImproveFiles.ActiveJobsViewSource ActiveJobsViewSource { get; set; } = new ImproveFiles.ActiveJobsViewSource();


        public System.Collections.Generic.List<ImproveFiles.ImprovementJobParent> AllJobParents { get; set; } = new System.Collections.Generic.List<ImproveFiles.ImprovementJobParent>();
    }


    public partial class ActiveJobsViewSource
    {
        public System.Collections.IEnumerable View { get; set; }
    }

    /// <summary>A job's source or target file as a library file row.</summary>
    public partial class MediaFileInfo : global::MediaFileVm
    {
        public new MediaFile Entity { get; set; }
    }

    public partial class StateSource
    {
        public bool CanPause { get; set; }
    }


    public partial class VideoInfoInfo : TormeraBase.FFMpeg.VideoFileInfo
    {
        public TormeraBase.FFMpeg.VideoFileInfo.AudioStream CurrentAudio { get; set; }
    }





}
