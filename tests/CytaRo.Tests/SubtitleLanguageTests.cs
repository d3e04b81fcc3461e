/*
 * Tests the subtitle language view model. IsValid needs the language or the subtitle name to
 * differ from its initial value. AutoDetectCommand is an async void command whose detector failure
 * must be recorded and not thrown. The failure test puts a throwing detector into the private
 * autotagger field and installs a synchronization context that runs posted work inline. The
 * context signals when the async void body ends, so the test can wait for it and then inspect the
 * flags.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using CytaRo.MediaManager;
using TormeraComponents;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The subtitle language window (ChangeSubtitleLanguageWindow) may be confirmed only after a change.
    /// </summary>
    public class SubtitleLanguageTests
    {
        [Fact]
        public void ConfirmNeedsAnotherLanguageOrAnotherName()
        {
            var german = CultureInfo.GetCultureInfo("de");
            // The language and the name both equal their initial values, so nothing has changed
            // yet.
            var vm = new ChangeSubtitleLanguageVm { InitialSelectedLanguage = german, SelectedLanguage = german, InitialSubtitleName = "a", SubtitleName = "a" };
            Assert.False(vm.IsValid);

            vm.SubtitleName = "b";
            Assert.True(vm.IsValid);
            vm.SubtitleName = "a";
            vm.SelectedLanguage = CultureInfo.GetCultureInfo("fr");
            Assert.True(vm.IsValid);
        }

        private class FailingDetector : ISubtitlesAutotagger
        {
            public void Stop() { }
            /// <summary>
            /// Any detection attempt throws, so the command's failure path is the only one it can
            /// take.
            /// </summary>
            public string DetectLanguage(object text) => throw new InvalidOperationException("detector failed");
        }

        /// <summary>Runs posted work at once and keeps what escapes it; Done is set when the async void command ends.</summary>
        private class RecordingContext : SynchronizationContext
        {
            /// <summary>
            /// Holds an exception thrown by posted work; a failure escaping the async void command
            /// would otherwise go unobserved.
            /// </summary>
            public Exception Escaped;
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            public override void Post(SendOrPostCallback d, object state)
            {
                try { d(state); }
                catch (Exception e) { Escaped = e; }
            }
            /// <summary>
            /// The async void method builder calls this when the command body finishes, whether it
            /// succeeds or fails.
            /// </summary>
            public override void OperationCompleted() => Done.Set();
        }

        [Fact]
        public void AutoDetectWithAFailingDetectorMarksTheFailureAndEndsBusy()
        {
            var vm = new ChangeSubtitleLanguageVm { SubtitleText = "1\n00:00:01,000 --> 00:00:02,000\nHallo" };
            // The field name must match the view model's private field exactly, or GetField
            // returns null and SetValue throws.
            typeof(ChangeSubtitleLanguageVm).GetField("autotagger", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vm, new FailingDetector());
            var context = new RecordingContext();
            var saved = SynchronizationContext.Current;
            // The context must be current when Execute starts so the async void builder captures
            // it; the finally restores the previous context for other tests.
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                vm.AutoDetectCommand.Execute(null);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(saved);
            }

            // Work after an await may finish on another thread, so the test waits up to 20 seconds
            // for completion.
            Assert.True(context.Done.Wait(TimeSpan.FromSeconds(20)));
            Assert.Null(context.Escaped);
            Assert.True(vm.AutoDetectFailed);
            Assert.False(vm.IsBusy);
        }
    }
}
