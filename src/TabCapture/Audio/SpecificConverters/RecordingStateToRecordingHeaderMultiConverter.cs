/*
 * Picks the waiting-state header text shown during an audio recording from two bound values: the
 * sound recording state and the recording controller. The header depends on whether the session
 * uses tagging, on the selected recording method, and on the content type, which is turned into a
 * localized word for music, audiobook or podcast. The text is the site's group name set into a
 * localized format, with the browser name added for window capture. Any combination without a
 * rule, such as actively recording, gives an empty string, so the header only carries text while
 * waiting.
 */
using TormeraCapture.Shared.AudioVideoRecording.Model;
using Capture;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.TabCapture.Audio.SpecificConverters
{
    public class RecordingStateToRecordingHeaderMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// Localized content-type words, looked up once per converter instance and inserted into
        /// the site-specific formats.
        /// </summary>
        readonly string recordingContentMusicText;
        readonly string recordingContentAudiobookText;
        readonly string recordingContentPodcastText;

        public RecordingStateToRecordingHeaderMultiConverter()
        {
            recordingContentMusicText = GUIUtils.GetStringResource("CaptureAudio_RecordingContent_Music_Text", "Music");
            recordingContentAudiobookText = GUIUtils.GetStringResource("CaptureAudio_RecordingContent_Audiobook_Text", "Audiobook");
            recordingContentPodcastText = GUIUtils.GetStringResource("CaptureAudio_RecordingContent_Podcast_Text", "Podcast");
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null)
            {
                // Only a SoundRecordingState in the first slot together with an
                // AudioRecordingController in the second produces text; any other pair falls
                // through to the empty string.
                if (values[0] is SoundRecordingState recordingState)
                {
                    if (values[1] is AudioRecordingController recordingController)
                    {
                        string siteName = recordingController.SessionInfo.GroupName;
                        string contentType = string.Empty;

                        RecordingMethodType methodType = recordingController.SourcesManager.SelectedRecordingSource.MethodsManager.SelectedRecordingMethod.MethodType;

                        // Audiobook and Podcast get their own words; every other content type is
                        // shown as music.
                        SoundContentType selectedContentType = recordingController.RecordingOptionsManager.RecordingContentOptionManager.GetActualSetting();
                        if (selectedContentType == SoundContentType.Audiobook)
                        {
                            contentType = recordingContentAudiobookText;
                        }
                        else if (selectedContentType == SoundContentType.Podcast)
                        {
                            contentType = recordingContentPodcastText;
                        }
                        else
                        {
                            contentType = recordingContentMusicText;
                        }

                        // In tagging sessions, loopback capture shows the generic text for both
                        // waiting states, while any other method shows text only once streams
                        // exist but no sound has come from them yet.
                        if (recordingController.SessionInfo.Method == CaptureSessionMethod.Tagging)
                        {
                            if (methodType == RecordingMethodType.WasapiLoopbackCapture)
                            {
                                if (recordingState == SoundRecordingState.WaitForStreams || recordingState == SoundRecordingState.WaitForSoundFromStreams)
                                {
                                    return GUIUtils.GetStringResource("CaptureAudio_WaitingForPlayback_AnyMethod");
                                }
                            }
                            else
                            {
                                if (recordingState == SoundRecordingState.WaitForSoundFromStreams)
                                {
                                    return string.Format(GUIUtils.GetStringResource("Audio_RecordingWindow_WaitingForPlayback_SpecificSite"), contentType, siteName);
                                }
                            }
                        }
                        else
                        {
                            // Without tagging, a specific device first waits for the source
                            // application, naming only the site, and then for playback, naming the
                            // content type and the site.
                            if (methodType == RecordingMethodType.SpecificDevice)
                            {
                                if (recordingState == SoundRecordingState.WaitForStreams)
                                {
                                    return string.Format(GUIUtils.GetStringResource("CaptureAudio_WaitingForAppStarted_SpecificSource"), siteName);
                                }
                                else if (recordingState == SoundRecordingState.WaitForSoundFromStreams)
                                {
                                    return string.Format(GUIUtils.GetStringResource("Audio_RecordingWindow_WaitingForPlayback_SpecificSite"), contentType, siteName);
                                }
                            }
                            else if (methodType == RecordingMethodType.GenericWindowCapture || methodType == RecordingMethodType.GenericWindowCapture_multiple)
                            {
                                // Example: window capture in WaitForStreams with a podcast setting
                                // gives the browser format filled with the podcast word, the group
                                // name and the selected browser name.
                                string browserName = recordingController.AdditionalOptionsManager.SelectedBrowserName;
                                if (recordingState == SoundRecordingState.WaitForStreams || recordingState == SoundRecordingState.WaitForSoundFromStreams)
                                {
                                    return string.Format(GUIUtils.GetStringResource("Audio_RecordingWindow_WaitingForPlayback_SpecificBrowser"), contentType, siteName, browserName);
                                }
                            }
                            else if (methodType == RecordingMethodType.WasapiLoopbackCapture)
                            {
                                if (recordingState == SoundRecordingState.WaitForStreams || recordingState == SoundRecordingState.WaitForSoundFromStreams)
                                {
                                    return GUIUtils.GetStringResource("CaptureAudio_WaitingForPlayback_AnyMethod");
                                }
                            }
                        }
                    }
                }
            }

            // Also reached when the state or method matches no rule above, for example
            // RecordingStreams or the tagging method with WaitForStreams.
            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("RecordingStateToRecordingHeaderMultiConverter ConvertBack not supported!");
        }
    }
}
