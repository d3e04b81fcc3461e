/*
 * Automatic recording modes: not set, auto-stop, or timer-based.
 */
namespace CytaRo.TabCapture.Video.Model
{
  using System.CodeDom.Compiler;

  public enum AutoRecordingMode
  {
    Unset,
    Autostop,
    Timer
  }
}
