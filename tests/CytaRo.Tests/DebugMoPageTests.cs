/*
 * Sets MoPageVm.VideoAdIntervals and reads the parsed result from the static
 * EditVideoPpqJob.FakeOptions, checking the seconds, sort order, fragment type and the invalid
 * flag.
 */
using System.Linq;
using CytaRo.DebuggingTool;
using SolneTor;
using TormeraComponents.FileEditor.Video;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The debugging tool's media page: the ad intervals typed into it become the fake video-edit
    /// intervals that the video jobs read.
    /// </summary>
    public class DebugMoPageTests
    {
        [Fact]
        public void AdIntervalsAreParsedToSecondsAndSortedByStart()
        {
            var vm = new MoPageVm();

            // Minutes:seconds and decimal seconds both parse: 1:30-2:00 becomes 90 to 120 and
            // 45.5-50 stays as written, and the later-starting part sorts second.
            vm.VideoAdIntervals = "1:30-2:00, 45.5-50";

            var intervals = EditVideoPpqJob.FakeOptions.VideoAdIntervals;
            Assert.Equal(new[] { 45.5, 90.0 }, intervals.Select(i => i.startTime));
            Assert.Equal(new[] { 50.0, 120.0 }, intervals.Select(i => i.endTime));
            Assert.All(intervals, i => Assert.Equal(EFragmentType.ad, i.type));
            Assert.False(vm.InvalidVideoAdIntervals);
        }

        [Fact]
        public void OneReversedOrUnreadablePartClearsAllIntervalsAndFlagsTheInput()
        {
            var vm = new MoPageVm();

            // The second part ends before it starts, 60 to 30 seconds, which empties the whole
            // list, the valid first part included.
            vm.VideoAdIntervals = "10-20, 1:00-0:30";
            Assert.Empty(EditVideoPpqJob.FakeOptions.VideoAdIntervals);
            Assert.True(vm.InvalidVideoAdIntervals);

            // Four colon-separated fields cannot be read as a time, with the same result.
            vm.VideoAdIntervals = "10-20, 1:2:3:4-5";
            Assert.Empty(EditVideoPpqJob.FakeOptions.VideoAdIntervals);
            Assert.True(vm.InvalidVideoAdIntervals);

            // An empty string clears the list but is not flagged invalid.
            vm.VideoAdIntervals = "";
            Assert.Empty(EditVideoPpqJob.FakeOptions.VideoAdIntervals);
            Assert.False(vm.InvalidVideoAdIntervals);
        }
    }
}
