/*
 * Checks which queue menu commands accept an improvement job. Job builds a job from the flags the
 * filters read: queued, error, and the progress state, including whether its state source can
 * pause. Each test builds jobs that differ in a single flag and checks that paired filters, such
 * as Pause and StopAndReAdd, accept opposite jobs.
 */
using BelsaTra.RSControls.CommandMenuFramework;
using ImproveFiles;
using Xunit;

namespace CytaRo.Tests
{
    public class QueueFiltersTests
    {
        /// <summary>
        /// Only the named flags are set; every job gets a progress object and a state source, so
        /// filters can read them without null checks.
        /// </summary>
        private static ImprovementJobParent Job(bool queued, bool idle = false, bool running = false, bool paused = false, bool canPause = false, object error = null)
        {
            return new ImprovementJobParent
            {
                IsQueued = queued,
                Error = error,
                Progress = new ProgressInfo { IsIdle = idle, IsRunning = running, IsPaused = paused, StateSource = new StateSource { CanPause = canPause } },
            };
        }

        [Fact]
        public void RemoveFromQueueAndRemoveSplitOnQueued()
        {
            // Both jobs are idle, so the queued flag alone decides between RemoveFromQueue and
            // Remove.
            var queued = Job(queued: true, idle: true);
            var notQueued = Job(queued: false, idle: true);

            Assert.True(QueueFilters.RemoveFromQueue.PassItem(queued));
            Assert.False(QueueFilters.Remove.PassItem(queued));
            Assert.False(QueueFilters.RemoveFromQueue.PassItem(notQueued));
            Assert.True(QueueFilters.Remove.PassItem(notQueued));
        }

        [Fact]
        public void RunningJobIsPausedOrStoppedAndReAddedByCanPause()
        {
            // Both jobs are queued and running, so CanPause alone decides whether the job is
            // paused or stopped and re-added.
            var pausable = Job(queued: true, running: true, canPause: true);
            var notPausable = Job(queued: true, running: true, canPause: false);

            Assert.True(QueueFilters.Pause.PassItem(pausable));
            Assert.False(QueueFilters.StopAndReAdd.PassItem(pausable));
            Assert.False(QueueFilters.Pause.PassItem(notPausable));
            Assert.True(QueueFilters.StopAndReAdd.PassItem(notPausable));
        }

        [Fact]
        public void FailedJobIsOnlyReAddedWhileQueuedAndNotStopped()
        {
            // A running queued job with an error is offered ReAdd and not Stop, and without queued
            // ReAdd is refused too.
            var failed = Job(queued: true, running: true, error: new object());

            Assert.True(QueueFilters.ReAdd.PassItem(failed));
            Assert.False(QueueFilters.Stop.PassItem(failed));
            Assert.False(QueueFilters.ReAdd.PassItem(Job(queued: false, error: new object())));
        }

        [Fact]
        public void WatchInBrowserSkipsAJobWithoutChildJobs()
        {
            // The job is built without any child jobs, which is enough for WatchInBrowser to
            // reject it.
            Assert.False(QueueFilters.WatchInBrowser.PassItem(Job(queued: true)));
        }
    }
}
