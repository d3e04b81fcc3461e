/*
 * Picks a control template showing a file row's state for a one-way multi-binding. Media files are
 * checked in order: improve-files jobs, then an active background job, then a file error. Other
 * file types are checked only for a background job. Templates are assigned from outside and may be
 * null.
 */
using System.Linq;
using System.Windows.Controls;
using TormeraBase.Progress;
using CytaRo.Converters;
using ImproveFiles;
using MediaManager.BackgroundJobs;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager;

public class GetMoItemStateControlTemplateConverter : OneWayMultiConverter<FileVm>
{
    public ControlTemplate? Improve_ActiveTemplate { get; set; }

    public ControlTemplate? Improve_PausedTemplate { get; set; }

    public ControlTemplate? Improve_ScheduledTemplate { get; set; }

    public ControlTemplate? Improve_ScheduledPausedTemplate { get; set; }

    public ControlTemplate? BgJobTemplate { get; set; }

    public ControlTemplate? FileErrorTemplate { get; set; }

    protected override object Convert(FileVm file, object a)
    {
        return file switch
        {
            MediaFileVm x => GetTemplate(x),
            OtherFileVm x => GetTemplate(x),
            _ => null,
        };
    }

    private ControlTemplate? GetTemplate(MediaFileVm file)
    {
        // Keeps only jobs for this exact file that have no error and are idle, in progress or
        // paused. Jobs in any other state drop out.
        var jobs = IImproveFilesBs.Instance.Vm.AllJobParents
            .Where(j => j.Source.MediaFile == file && j.Error is null && j.Progress.State is ProgressItemState.Idle or ProgressItemState.Progress or ProgressItemState.Paused)
            .ToList();

        if (jobs.Count > 0)
        {
            // Order sets priority: a running or resuming job wins over a paused one, so a file
            // with both shows as active.
            if (jobs.Any(j => j.Progress.IsRunning || j.Progress.IsResuming))
                return Improve_ActiveTemplate;

            if (jobs.Any(j => j.Progress.IsPaused || j.Progress.IsPausing))
                return Improve_PausedTemplate;

            if (jobs.Any(j => j.Progress.IsIdle && j.IsVideo && IImproveFilesBs.Instance.Vm.VideoJobsVm.ShouldQueueRun || !j.IsVideo && IImproveFilesBs.Instance.Vm.AudioJobsVm.ShouldQueueRun))
                return Improve_ScheduledTemplate;

            // Reached when matching jobs exist but none passed the active, paused or scheduled
            // tests above.
            return Improve_ScheduledPausedTemplate;
        }

        // Improve jobs take precedence over background jobs and file errors.
        if (HasBgJob(file))
            return BgJobTemplate;

        if (!file.FileError.IsEmpty)
            return FileErrorTemplate;

        return null;
    }

    private ControlTemplate? GetTemplate(OtherFileVm file)
    {
        if (!HasBgJob(file))
            return null;

        return BgJobTemplate;
    }

    /// <summary>
    /// True when the background manager holds an item for this entity whose state ranks above Idle
    /// in enum order. No item gives false.
    /// </summary>
    private static bool HasBgJob(FileVm file)
    {
        var bgItem = MoManager.Instance.BackgroundJobs.GetFileItem(file.Entity);

        if (bgItem is null)
            return false;

        return bgItem.State > BackgroundItemState.Idle;
    }
}
