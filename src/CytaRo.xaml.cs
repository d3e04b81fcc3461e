/*
 * Declares the queue autotagger's three run states and the audio-track event delegate.
 */
namespace CytaRo;

public enum QueueAutotaggerState
{
  Stopped,
  Working,
  Paused
}

public delegate void AudioTrackEventHandler(object sender, AudioTrackEventArgs e);
