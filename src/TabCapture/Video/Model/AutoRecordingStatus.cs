/*
 * Automatic recording progress: idle, waiting to start, or waiting to stop.
 */
namespace CytaRo.TabCapture.Video.Model
{
  public enum AutoRecordingStatus
  {
    Inactive,
    WaitForStart,
    WaitForStop
  }
}
