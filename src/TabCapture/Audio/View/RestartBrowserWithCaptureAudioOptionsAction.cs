/*
 * The user's choice in the prompt to restart the browser with capture-audio options.
 */
namespace CytaRo.TabCapture.Audio.View;

public enum RestartBrowserWithCaptureAudioOptionsAction
{
  Cancel,

  Restart
}
