/*
 * Commands the audio capture toolbar can issue, from view navigation to settings.
 */
namespace CytaRo.TabCapture.Audio.Commands.ToolBar;

public enum AudioToolBarCommands
{
  GoToSourceView,

  GoToRecordingView,

  CancelOperation,
  
  StopInternalOperation,

  StopOtherRecordings,

  OpenToolBarSettings
}
