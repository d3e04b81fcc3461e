/*
 * Holds the settings for one or more improvement job parents before they run. The constructor maps
 * each parent to a job collection that is built later. With exactly one parent, it also seeds
 * SelectedParams from that parent's existing children. Setting SelectedJobParent builds that
 * parent's collection from SelectedParams on first use, and CurrentJob, CanOverwrite and
 * ShowOutputOptions are derived from it and from JobParamsToConfigure. Turning IsSecondStep on and
 * calling Finish both clear every collection; Finish then raises Finished with the outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ActivityFlow;
using ActivityFlow.Constants;
using ActivityFlow.Models;
using TormeraComponents.Utils;
using GalaSoft.MvvmLight.Messaging;
using ImproveFiles;
using ImproveFiles.VideoImprover;
using ManagedConfig;
using ManagedInterfaces;
using MediaManager.ViewModel;
using BelsaTra.Utils;

namespace CytaRo;

public class ConfigJobVm : BindableObject
{
    public enum WindowType
    {
        None,
        Queue,
        Instant,
        Change,
        Select,
        ForceQueue
    }

    /// <summary>
    /// Keys are the parents being configured; a null value means the collection has not been built
    /// yet or was emptied by Cleanup.
    /// </summary>
    private readonly Dictionary<ImprovementJobParent, ImprovementJobCollection?> jobsMap;
    private ImprovementJobParent? selectedJobParent;
    private IImproverParams? jobParamsToConfigure;
    private bool overwrite;
    private DeviceVm? targetDevice;
    private WindowType type;
    private bool isSecondStep;
    private int dummy;
    
    public ObservableList<IImproverParams> SelectedParams { get; } = new ();
    private bool isQueueAllowed = true;
    
    public ConfigJobVm(IEnumerable<ImprovementJobParent> jobParents, IEnumerable<IImproverParams> allParams, 
                       IImproverParams recentParams)
    {
        var jobs = jobParents.ToListIfNeeded();
        
        // initialize selected params based on first item
        jobsMap = jobs.ToDictionary(j => j, j => (ImprovementJobCollection?)null);
        // Only a single parent gets its children's parameters preselected; with several parents
        // SelectedParams starts empty.
        if (jobsMap.Count == 1)
        {
            var job = jobs[0].Children;
            SelectedParams.SetAll(jobs[0].Children.Select(j => j.Params));

            // make parameters of selected params current, so we don't have to reconfigure them each time
            // we switch job parent (because new ImprovementJobCollection calls all params .Clone())
            var map = allParams.ToDictionary(j => j.Type, j => j.Clone());
            // Replaces the clone of each type with the job's own parameter instance, so a job
            // holding a Normalizer puts that exact Normalizer into AllParams; duplicate Type
            // values in allParams make ToDictionary throw.
            job.ForEach(j => map[j.Type] = j.Params);
            allParams = map.Values;
        }
        
        AllParams = allParams.ToList();
        RecentParams = recentParams;
        
        // Any IImproverParams message raises a change for Dummy, whose getter returns a new value
        // on every read, so bound views re-evaluate.
        Messenger.Default.Register<IImproverParams>(this, _ => Notify(nameof(Dummy)));
        
        InitializeOverwriteAndTargetDevice();
    }

    public event EventHandler<bool>? Finished;
    
    public IEnumerable<ImprovementJobParent> JobParents => jobsMap.Keys;
    
    public ImprovementJobParent? SelectedJobParent
    {
        get => selectedJobParent;
        set
        {
            var notify = SetAndNotify(ref selectedJobParent, value, nameof(SelectedJobParent));
            
            // select params
            if (value != null)
            {
                // A missing or null entry means the parent has no collection yet, so one is built
                // from SelectedParams and notification is forced even when the parent itself did
                // not change.
                var success = jobsMap.TryGetValue(value, out var job);
                if (!success || job == null)
                {
                    notify = true;
                    job = jobsMap[value] = new ImprovementJobCollection(value) {FileCount = this.FileCount};

                    job.SetAll(SelectedParams.Select(p => new ImprovementJob(p)));
                }
            }
            if (notify)
            {
                Notify(nameof(Jobs));
                Notify("CurrentJob");
                Notify(nameof(CanOverwrite));
                Notify(nameof(ShowOutputOptions));
            }
        }
    }

    public int FileCount => jobsMap.Count;
    public int InvalidFileCount { get; set; }
    
    public bool HasExternalFiles => JobParents.Any(j => j.Source.MediaFile == null);
    public bool IsVideo => JobParents.FirstOrDefault()?.IsVideo == true;
    
    public List<IImproverParams> AllParams { get; }
    public IImproverParams? RecentParams { get; }

    public IImproverParams? JobParamsToConfigure
    {
        get => jobParamsToConfigure;
        set
        {
            SetAndNotify(ref jobParamsToConfigure, value, nameof(JobParamsToConfigure), "CurrentJob");
            AddToActivityFlow();
        }
    }

    private void AddToActivityFlow()
    {
        if (JobParamsToConfigure == null)
            return;
        
        var region = JobParamsToConfigure.Type switch
        {
            JobTypes.Normalizer => Regions.TormeRaAudio,
            JobTypes.Convert => Regions.TormeRaConvert,
            JobTypes.SampleRateAndBitDepthConverter => Regions.TormeRaBitDepth,
            JobTypes.StemSplitter => Regions.TormeRaStemSplit,
            JobTypes.BoostSpeech => Regions.TormeRaBoostSpeech,
            JobTypes.UpscaleVideo => Regions.TormeRaUpscale,
            JobTypes.MultiplyFps => Regions.TormeRaOverSample,
            JobTypes.SurfaceRecolouringMarker => Regions.TormeRaColorSurfaceMark,
            JobTypes.SurfaceRecolouringRecolour => Regions.TormeRaColorSurfaceApply,
            JobTypes.SpeakerRecolouringMarker => Regions.TormeRaColorSbsMark,
            JobTypes.SpeakerRecolouringRecolour => Regions.TormeRaColorSbsApply,
            JobTypes.Watermark => Regions.TormeRaWatermark,
            JobTypes.FaceRestoration => Regions.TormeRaFaceRestore,
            JobTypes.VideoImprover or JobTypes.AudioImprover or JobTypes.SpeakerIsolation
                or JobTypes.FaceIsolation or JobTypes.LyricsSync or JobTypes.TestJob => Regions.TormeRaUnknown,
            _ => Regions.None
        };

        // Types the switch does not list are logged as errors and still reported, under the
        // unknown region.
        if (region == Regions.None)
        {
            Logger.Instance().WriteLog(LogLevels.Error, "Unknown job type: " + JobParamsToConfigure.Type);
            region = Regions.TormeRaUnknown;
        }

        // The activity item is sent without awaiting; its result and any failure are not observed
        // here.
        _ = ActivityFlowHelpers.AddActivityFlowItemAsync(new ActivityModel
        {
            ActionType = ActionTypes.ClickSelect,
            Subregion = FileCount > 1 ? "MultiFile" : "SingleFile",
            Region = region
        });
    }

    /// <summary>
    /// Matching is by job type only, so if two jobs share a type the first one in the collection
    /// wins.
    /// </summary>
    public ImprovementJob? CurrentJob => Jobs?.FirstOrDefault(j => j.ImproverData.Params.Type == jobParamsToConfigure?.Type);
    
    /// <summary>
    /// A parent missing from the map gets a fresh, unstored collection on every read, while a key
    /// whose value is null makes TryGetValue succeed with null, so Jobs is null.
    /// </summary>
    public ImprovementJobCollection? Jobs => selectedJobParent is { } p ? 
        (jobsMap.TryGetValue(p, out var j) ? j : new ImprovementJobCollection(p)) : null;

    public bool Overwrite
    {
        get => overwrite;
        set => SetAndNotify(ref overwrite, value, nameof(Overwrite));
    }

    public bool CanOverwrite
    {
        get
        {
            var job = CurrentJob;
            return job == null || job.Type != JobTypes.SurfaceRecolouringRecolour;
        }
    }
    
    public bool ShowOutputOptions
    {
        get
        {
            var jobs = Jobs;
            // False only when every job is a loudness meter; with no jobs or no selected parent
            // the options are shown.
            if (jobs is {Count: > 0})
                return Jobs.Any(j => j.Type != JobTypes.LoudnessMeter);
            return true;
        }
    }

    public DeviceVm? TargetDevice
    {
        get => targetDevice;
        set => SetAndNotify(ref targetDevice, value, nameof(TargetDevice));
    }
    
    public WindowType Type
    {
        get => type;
        set => SetAndNotify(ref type, value, nameof(Type));
    }

    public bool IsQueueAllowed
    {
        get => isQueueAllowed;
        set => SetAndNotify(ref isQueueAllowed, value, nameof(IsQueueAllowed));
    }

    public bool IsSecondStep
    {
        get => isSecondStep;
        set
        {
            // Only a change to true resets. Cleanup runs first so that the SelectedJobParent
            // setter finds a null entry and rebuilds the first parent's collection from
            // SelectedParams, and then the first parameter is chosen for configuration.
            if (SetAndNotify(ref isSecondStep, value, nameof(IsSecondStep)) && value)
            {
                Cleanup();
                SelectedJobParent = JobParents.FirstOrDefault();
                JobParamsToConfigure = SelectedParams.FirstOrDefault(); // select first parameter
            }
        }
    }
    
    public bool ClosedWithDirectExecutionRequested { get; internal set; }

    /// <summary>
    /// The getter increments on each read, so every Dummy notification looks like a real change to
    /// bindings.
    /// </summary>
    public int Dummy => dummy++;
    
    private void InitializeOverwriteAndTargetDevice()
    {
        var job = JobParents.SafeSingleOrDefault();
        
        Overwrite = job?.Target.Overwrite ?? false;
        // With one parent, the target falls back to the source media file's device; with several,
        // duplicate source devices are removed before SafeSingleOrDefault picks the result.
        TargetDevice = job != null ? job.Target.Device ?? job.Source.MediaFile?.Device : 
            JobParents.Select(j => j.Source.MediaFile?.Device).Distinct().SafeSingleOrDefault();
    }

    private void Cleanup()
    {
        // The entries are copied to a list because values are reassigned during the loop, which a
        // live dictionary enumeration would reject.
        foreach (var kvp in jobsMap.ToList())
        {
            kvp.Value?.SetAll(Array.Empty<ImprovementJob>());
            jobsMap[kvp.Key] = null;
        }
    }
    
    public void Finish(bool success)
    {
        // Collections are emptied before Finished fires, so handlers see the cleared state.
        Cleanup();
        Finished?.Invoke(this, success);
    }
}
