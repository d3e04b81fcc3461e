namespace CytaRo.TabCapture.Audio.View.RecordingMiniWindow
{
  /// <summary>
  /// Okay is zero, so an unassigned action reads as Okay.
  /// </summary>
  public enum RecordingSpeedSelectionDialogAction
  {
    Okay,
    Cancel
  }
}
