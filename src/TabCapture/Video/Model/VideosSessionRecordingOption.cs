/*
 * Recording options offered in a video session, with Unknown as the zero value.
 */
namespace CytaRo.TabCapture.Video.Model
{
  public enum VideosSessionRecordingOption
  {
    Unknown,
    RecordSurroundSound,
    RecordSubtitles,
    AdvancedSplitting,
    GPUEncoding,
    FrameRate,
    ForceFullHD,
    HighSpeedRecording,
    RecordVideoAsAudio,
    ExpertOptions
  }
}
