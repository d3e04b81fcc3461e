/*
 * Whether search results are shown in a window or a popup.
 */
namespace CytaRo.TabCapture.Shared.Common;

public enum SearchResultOwner
{
  Window,
  Popup
}
