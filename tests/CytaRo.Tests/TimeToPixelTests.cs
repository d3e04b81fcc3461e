using CytaRo.VideoEditor;
using TormeraComponents.FileEditor;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The video editor's time line: the shown interval spans the control's width, its start at pixel 0.
    /// </summary>
    public class TimeToPixelTests
    {
        [Fact]
        public void TimesMapIntoTheShownIntervalAndBack()
        {
            var interval = new TimeInterval(10, 30);

            Assert.Equal(0, TimeToPixelHelper.TimeToPixel(10, interval, 400));
            Assert.Equal(100, TimeToPixelHelper.TimeToPixel(15, interval, 400));
            Assert.Equal(-20, TimeToPixelHelper.TimeToPixel(9, interval, 400));
            Assert.Equal(100, TimeToPixelHelper.TimeLengthToPixel(5, interval, 400));
            Assert.Equal(25, TimeToPixelHelper.PixelToTime(300, interval, 400));
            Assert.Equal(15, TimeToPixelHelper.PixelToTimeLength(300, interval, 400));
        }
    }
}
