using TormeraComponents.FileEditor;

namespace CytaRo.VideoEditor
{
    /// <summary>
    /// Maps times inside the shown interval to horizontal pixels of a control of the given width,
    /// and back: the interval's start sits at pixel 0 and its end at the full width.
    /// </summary>
    public static class TimeToPixelHelper
    {
        public static double TimeToPixel(double time, TimeInterval interval, double width)
        {
            return (time - interval.Start) * width / interval.Length;
        }

        public static double TimeLengthToPixel(double timeLength, TimeInterval interval, double width)
        {
            return timeLength * width / interval.Length;
        }

        public static double PixelToTime(double pixel, TimeInterval interval, double width)
        {
            return interval.Start + PixelToTimeLength(pixel, interval, width);
        }

        public static double PixelToTimeLength(double pixelLength, TimeInterval interval, double width)
        {
            return pixelLength * interval.Length / width;
        }
    }
}
