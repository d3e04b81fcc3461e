/*
 * Turns the recording's data-quality state and elapsed recording time, bound in that order, into a
 * status line. The localized texts are read once in the constructor and kept for the instance's
 * lifetime. While no data arrives, the text is followed by an animated row of dots. While a new
 * song is being detected or its online info is searched, a fixed text is shown. Every other state,
 * or input of the wrong type, yields an empty string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Capture;
using BelsaTra.Utils;

namespace CytaRo.CaptureConverters
{
    public class SoundRecordingDataQualityToTextConverter : IMultiValueConverter
    {
        private readonly string NoDataReceivedText;
        private readonly string DetectingNewSongText;
        private readonly string CurrentTrackText;
        /// <summary>
        /// Ten dots followed by ten spacing characters; any ten-character window starting at index
        /// 0 to 9 keeps the line the same width.
        /// </summary>
        private const string DotsTemplate = "..........\u2008\u2008\u2008\u2008\u2008\u2008\u2008\u2008\u2008\u2008";

        public SoundRecordingDataQualityToTextConverter()
        {
            NoDataReceivedText = GUIUtils.GetStringResource("CaptureAudio_SoundRecording_NoDataReceived");
            DetectingNewSongText = GUIUtils.GetStringResource("CaptureAudio_SoundRecording_DetectingNewSong");
            CurrentTrackText = GUIUtils.GetStringResource("CaptureAudio_SoundRecordingDataQuality_CurrentTrack");
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return GetDataQualityString(values);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("SoundRecordingDataQualityToTextConverter ConvertBack not supported!");
        }

        private string GetDataQualityString(object[] values)
        {
            var text = string.Empty;
            if (values != null && values.Length > 1)
            {
                ESoundRecordingDataQuality dataQuality;
                int recordingTime;
                object value = values[0];
                if (value is ESoundRecordingDataQuality)
                {
                    dataQuality = (ESoundRecordingDataQuality) value;
                    value = values[1];
                    if (value is int)
                    {
                        recordingTime = (int) value;
                        // Clamping keeps the Substring start within 0 to 9.
                        if (recordingTime < 0) recordingTime = 0;
                        switch (dataQuality)
                        {
                            case ESoundRecordingDataQuality.NoDataReceived:
                                // The dot count is the time mod 10 plus one: time 0 starts at
                                // index 9 for one dot, time 3 at index 6 for four dots and time 9
                                // at index 0 for ten, then it wraps.
                                text = NoDataReceivedText + DotsTemplate.Substring(9 - recordingTime % 10, 10);
                                break;
                            case ESoundRecordingDataQuality.DetectingNewSong:
                            case ESoundRecordingDataQuality.SearchingOnlineInfo:
                                text = DetectingNewSongText;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            return text;
        }
    }
}
