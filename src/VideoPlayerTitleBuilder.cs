/*
 * Multi-binding converter that builds a player title from a play state and a media title.
 * values[0] is turned into an int and matched against player states to pick a status text from
 * Resources; any other state adds no status. Without exactly two values, or without a Resources
 * dictionary, it returns a fixed sample string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using BelsaTra.Utils;

namespace CytaRo
{
    public class VideoPlayerTitleBuilder : IMultiValueConverter
    {
        public ResourceDictionary Resources { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values == null || values.Length != 2 || Resources == null)
                return "Playing: Metallica - One.mkv";

            int playState     = 0;
            string mediaTitle = values[1] as string;

            string status = "";
            playState = GenUtils.ObjectToInt(values[0]);
            switch (playState)
            {
                case (int) GlobalPlayer.PlayerMediaState.Playing:
                    status = Resources["IDS_STATUS_PLAYING"] as string;
                    break;
                case (int) GlobalPlayer.PlayerMediaState.Paused:
                    status = Resources["IDS_STATUS_PAUSED"] as string;
                    break;
                case (int) GlobalPlayer.PlayerMediaState.Buffering:
                    status = Resources["IDS_STATUS_BUFFERING"] as string;
                    break;
                case (int) GlobalPlayer.PlayerMediaState.Error:
                    status = Resources["IDS_STATUS_PLAY_ERROR"] as string;
                    break;
                default:
                    // no status
                    break;
            }

            // A status is padded on both sides. For example, if the resource text is "Paused" and
            // the title is "clip.mkv", the result is " Paused: clip.mkv".
            if (!string.IsNullOrEmpty(status))
                status = " " + status + ": ";

            // A dash replaces a missing title only when a status is shown. With neither a status
            // nor a title, the result is an empty string.
            if (string.IsNullOrEmpty(mediaTitle) && !string.IsNullOrEmpty(status))
                mediaTitle = "-";

            return status + mediaTitle;
        }

        /// <summary>
        /// Only one-way binding is supported.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("ConvertBack not supported!");
        }
    }
}
