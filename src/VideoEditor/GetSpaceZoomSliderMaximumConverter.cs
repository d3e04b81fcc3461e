/*
 * Derives the zoom slider maximum from the video and screen widths; e.g. 1920 over 960 gives 60,
 * and the result is never below 1.
 */
using CytaRo.Converters;
using System;

namespace CytaRo.VideoEditor
{
    public class GetSpaceZoomSliderMaximumConverter : OneWayMultiConverter<int, double>
    {
        protected override object Convert(int videoWidth, double screenWidth, object parameter)
        {
            return screenWidth > 0 ? Math.Max(1.0, 30 * videoWidth / screenWidth) : 1.0;
        }
    }
}
