/*
 * Checks how the TV player config's ZoomInfo is derived from its settings. The video edges become
 * a rectangle and the browser dimensions a size. Full screen and the retry interval are passed on,
 * and the interval is null unless retrying is on with a positive value.
 */
using System.Windows;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The TV player's zoom settings (TVPlayConfigDialog) as they are handed to the player window.
    /// </summary>
    public class TVPlayConfigTests
    {
        [Fact]
        public void ZoomInfoTakesTheVideoEdgesOutsideFullScreenAndARetryIntervalOnlyWhenRetrying()
        {
            // The shared singleton is mutated directly, so these values remain in place after the
            // test.
            var config = TVPlayConfigModel.Instance;
            config.FullScreen = false;
            config.BrowserWidth = 800;
            config.BrowserHeight = 600;
            config.VideoLeft = 10;
            config.VideoTop = 20;
            config.VideoRight = 650;
            config.VideoBottom = 380;
            // Width is 650 - 10 = 640 and height is 380 - 20 = 360.
            Assert.Equal(new Int32Rect(10, 20, 640, 360), config.ZoomInfo.videoRect);
            Assert.Equal(new Size(800, 600), config.ZoomInfo.browserSize);

            config.FullScreen = true;
            // In full screen, changing VideoLeft to 0 leaves the rectangle at left 10, as asserted
            // below.
            config.VideoLeft = 0;
            Assert.True(config.ZoomInfo.fullScreen);
            Assert.Equal(new Int32Rect(10, 20, 640, 360), config.ZoomInfo.videoRect);

            config.RetryFullScreen = true;
            config.RetryFullScreenIntervalMilliSecs = 250;
            Assert.Equal(250, config.ZoomInfo.retryFullScreenIntervalMilliSecs);
            // An interval of 0 gives null even though retrying is on.
            config.RetryFullScreenIntervalMilliSecs = 0;
            Assert.Null(config.ZoomInfo.retryFullScreenIntervalMilliSecs);
            config.RetryFullScreenIntervalMilliSecs = 250;
            // With retrying off, a set interval of 250 still gives null.
            config.RetryFullScreen = false;
            Assert.Null(config.ZoomInfo.retryFullScreenIntervalMilliSecs);
        }
    }
}
