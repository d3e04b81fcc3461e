/*
 * Recording option popup that accepts a close callback and can close itself.
 */
using System;

namespace CytaRo.TabCapture.Shared.View.AudioVideoRecording;

public interface IRecordingOptionPopup
{
  void SetClosePopupCallback(Action onClose);
  void ClosePopup();
}
