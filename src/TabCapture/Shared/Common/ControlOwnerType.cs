/*
 * Whether a capture control is hosted in a window or a popup.
 */
namespace CytaRo.TabCapture.Shared.Common;

public enum ControlOwnerType
{
  Window,
  Popup
}
