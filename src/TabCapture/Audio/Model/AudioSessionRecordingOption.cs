/*
 * Audio session recording modes: audiobook-optimized, changed-speed, or unknown.
 */
namespace CytaRo.TabCapture.Audio.Model;

public enum AudioSessionRecordingOption
{
  Unknown,
  OptimizedForAudiobooks,
  ChangeSpeedRecording
}
