/*
 * Steps of the video recording session window, from choosing a browser through recording to
 * finished.
 */
namespace CytaRo.TabCapture.Video.Model
{
  public enum SaveVideosSessionWindowState
  {
    Unset,
    ChooseBrowser,
    RestartBrowser,
    ReadyToRecord_PlayVideo,
    ReadyToRecord_StartQueuedRecording,
    ReadyToStartInternalRecording,
    Recording,
    ChangeRecordingSettings,
    SaveVideosSessionWindowStateFinished
  }
}
