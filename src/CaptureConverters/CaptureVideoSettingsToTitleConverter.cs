/*
 * Produces a comma-separated summary of the non-default options of a video recording for a WPF
 * multi-binding, taking the settings object first and a bool that enables the summary second. Each
 * option is checked in a fixed order and adds one localized part only when it differs from its
 * plain setting, so the order of parts in the title follows the order of the checks. If no part is
 * added, or the inputs are missing, unset or of the wrong type, the result is an empty string.
 * Conversion back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Capture;
using static Capture.VideoRecordingBase;
using BelsaTra.Utils;

namespace CytaRo.CaptureConverters
{
    public class CaptureVideoSettingsToTitleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null && values.Length >= 2
                               && values[0] != DependencyProperty.UnsetValue
                               && values[1] != DependencyProperty.UnsetValue)
            {
                var settings = values[0] as VideoRecordingBase;
                // The flag is cast without a type check, so a set second value must be a boxed
                // bool.
                var isUsingCustomTitlesProp = (bool) values[1];

                if (settings != null && isUsingCustomTitlesProp)
                {
                    var titleParts = new List<string>();
                    //We don't want to show x1 or any other special modes for low speed
                    var recordingSpeed = settings.AccurateRecordingSpeed.Value;
                    var parallelRecordingSpeed = settings.ParallelRecordingSpeed.Value;
                    // Speeds are inserted into format resources; e.g. recording speed 4, parallel
                    // speed 1 and forced Full HD yield two parts, the speed-4 text and the Full HD
                    // text, joined by a comma.
                    if (recordingSpeed > 1)
                        titleParts.Add(string.Format(
                            GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_HighSpeedRecording_SettingTitle"), recordingSpeed));
                    if (parallelRecordingSpeed > 1)
                        titleParts.Add(string.Format(
                            GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_ParallelRecording_SettingTitle"), parallelRecordingSpeed));
                    if (settings.IsForceFullHDEnabled.Value)
                        titleParts.Add(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_ForceFullHD_SettingTitle"));
                    // Ads handling adds a part only when the mode is not Original: Cut picks the
                    // Mark text and any other value picks the Skip text, each followed by the
                    // ads-mode title.
                    if (settings.AdsMode.Value != AdsCapability.Original)
                    {
                        var text = settings.AdsMode.Value == AdsCapability.Cut
                            ? GUIUtils.GetStringResource("Video_RecordingWindow_Option_AdsMode_Mark_Text")
                            : GUIUtils.GetStringResource("Video_RecordingWindow_Option_AdsMode_Skip_Text");
                        titleParts.Add(text + " " +
                                      GUIUtils.GetStringResource("Video_RecordingWindow_Option_AdsMode_Title"));
                    }
                    if (settings.IsRecordingSurroundSoundEnabled.Value)
                        titleParts.Add(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_RecordSurroundSound_SettingTitle"));
                    // Any subtitle mode other than Original counts as recording subtitles.
                    if (settings.SubtitleMode.Value != SubtitleModes.Original)
                        titleParts.Add(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_RecordSubtitles_SettingTitle"));

                    if (settings.IsUsingGPUEncodingEnabled.Value)
                        titleParts.Add(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_GPUEncoding_SettingTitle"));

                    // A frame-rate part is added only while automatic detection is on, so it
                    // always carries the automatic text.
                    if (settings.IsAutodetectFps.Value)
                    {
                        var isAutodetectFps = settings.IsAutodetectFps.Value;
                        var frameRateAuto = isAutodetectFps
                            ? GUIUtils.GetStringResource("Video_RecordingWindow_Option_FrameRate_Automatic_Text")
                            : GUIUtils.GetStringResource("Video_RecordingWindow_Option_FrameRate_Fixed_Text");
                        titleParts.Add(string.Format(
                            GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_FrameRate_SettingTitle"),
                            frameRateAuto));
                    }

                    if (settings.IsRecordingVideoAsAudioEnabled.Value)
                    {
                        titleParts.Add(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_RecordVideoAsAudio_SettingTitle"));
                    }

                    // Joining with a comma and space leaves no trailing separator, and an empty
                    // list gives an empty string.
                    return titleParts.Count > 0
                        ? string.Join(", ", titleParts)
                        : string.Empty;
                }
            }

            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("CaptureVideoSettingsToTitleConverter ConvertBack not supported!");
        }
    }
}
