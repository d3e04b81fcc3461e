/*
 * Swaps CaptureConfig.Instance and checks that VideoFPSViewModel selects the stored rate and
 * writes a new choice back to it, restoring the saved settings at the end.
 */
using CytaRo.TabCapture.Video.ViewModel;
using ManagedConfig;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The capture frame rate choice (FrameRateSelectionControl) and the capture setting it edits.
    /// </summary>
    public class FrameRateTests
    {
        [Fact]
        public void TheStoredRateIsSelectedAndAChoiceIsWrittenBack()
        {
            var saved = CaptureConfig.Instance;
            try
            {
                CaptureConfig.Instance = new CaptureConfig { VideoFPS = 29.97 };
                var vm = new VideoFPSViewModel();
                // 29.97 sits at index 3 of the view model's rate list, and index 5 holds 60.
                Assert.Equal(3, vm.SelectedIndex);

                vm.SelectedIndex = 5;
                Assert.Equal(60, CaptureConfig.Instance.VideoFPS);
                Assert.Equal(60, vm.SelectedFrameRateValue);

                CaptureConfig.Instance = new CaptureConfig { VideoFPS = 30 };
                // 30 is not in the list, so nothing is selected, and creating the view model does
                // not change the stored 30.
                Assert.Equal(-1, new VideoFPSViewModel().SelectedIndex);
                Assert.Equal(30, CaptureConfig.Instance.VideoFPS);
            }
            finally
            {
                CaptureConfig.Instance = saved;
            }
        }
    }
}
