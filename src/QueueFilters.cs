/*
 * Static filters that decide which queue commands apply to an improvement job parent. Each one
 * judges a parent by its queued and sealed flags, its progress state and its error. Every filter
 * wraps a per-item predicate and an optional check over all items; without that check, related
 * items always pass. Resume also looks at whether the queue for the parent's media kind is
 * running.
 */
using System;
using ImproveFiles;
using BelsaTra.RSControls.CommandMenuFramework;
using System.Collections.Generic;
using System.Linq;

namespace CytaRo;

public static class QueueFilters
{
    private static bool IsQueueRunning(ImprovementJobParent parent)
    {
        var instance = IImproveFilesBs.Instance;
        // Video parents check the video jobs queue and all others the audio one.
        var vm = parent.IsVideo ? instance.Vm.VideoJobsVm : instance.Vm.AudioJobsVm;
        return vm.QueueState == QueueStates.Running;
    }

    public static IItemFilter ChangeJob { get; } = new ItemFilter(
        j => !j.IsSealed && j.Progress.IsIdle && j.Error == null);
    
    /// <summary>
    /// RemoveFromQueue and Remove share the idle, failed or finished condition and differ only in
    /// whether the parent is queued.
    /// </summary>
    public static IItemFilter RemoveFromQueue { get; } = new ItemFilter(
        j => j.IsQueued && (j.Progress.IsIdle || j.Error != null || j.Progress.IsFinished));
    
    public static IItemFilter Remove { get; } = new ItemFilter(
        j => !j.IsQueued && (j.Progress.IsIdle || j.Error != null || j.Progress.IsFinished));

    public static IItemFilter Stop { get; } = new ItemFilter(
        j => (j.Progress.IsRunning || j.Progress.IsPaused) && j.Error == null);
    
    public static IItemFilter StopAndRemove { get; } = new ItemFilter(
        j => j.IsQueued && j.Error == null && (j.Progress.IsRunning || j.Progress.IsPaused));
    
    /// <summary>
    /// Covers running queued jobs that cannot pause, the complement of Pause, which requires
    /// CanPause.
    /// </summary>
    public static IItemFilter StopAndReAdd { get; } = new ItemFilter(
        j => j.IsQueued && j.Error == null && j.Progress.IsRunning && !j.Progress.StateSource.CanPause);

    public static IItemFilter Pause { get; } = new ItemFilter(
        j => j.Progress.IsRunning && j.Progress.StateSource.CanPause && j.Error == null);

    public static IItemFilter Resume { get; } = new ItemFilter(
        j => j.Progress.IsPaused && IsQueueRunning(j));
    
    public static IItemFilter ResumeAlways { get; } = new ItemFilter(
        j => j.Progress.IsPaused);
    
    public static IItemFilter ReAdd { get; } = new ItemFilter(
        j => j.IsQueued && j.Error != null);
    
    public static IItemFilter OpenInSFE { get; } = new ItemFilter(
        j => j.Source.MediaFile != null && ((j.IsQueued && j.Progress.IsIdle) || j.Error != null));
    
    /// <summary>
    /// Only the first child's parameters are inspected, and the filter as a whole is enabled only
    /// in debug mode.
    /// </summary>
    public static IItemFilter WatchInBrowser { get; } = new ItemFilter(
        j => j.Children.FirstOrDefault()?.Params is ImproveFiles.VideoImprover.VideoImproverParams p && p.IsCloudJob,
        () => ManagedConfig.DebugConfig.Instance.EnableDebugMode);

    private class ItemFilter : ItemFilter<ImprovementJobParent>
    {
        private readonly Predicate<ImprovementJobParent> predicate;
        private readonly Func<bool>? allItemsPredicate;
        
        public ItemFilter(Predicate<ImprovementJobParent> predicate, Func<bool>? allItemsPredicate = null)
        {
            this.predicate = predicate;
            this.allItemsPredicate = allItemsPredicate;
        }

        protected override bool PassItem(ImprovementJobParent item) => predicate.Invoke(item);
        /// <summary>
        /// When no all-items predicate was given, related items always pass.
        /// </summary>
        protected override bool PassRelatedItems(IEnumerable<ImprovementJobParent> items) => 
            allItemsPredicate?.Invoke() ?? true;
    }
}
