/*
 * Session window layouts; Full shares Normal's value, so the two compare equal.
 */
namespace CytaRo.TabCapture.Video.Model
{
  public enum SaveVideoSessionWindowLayout
  {
    Normal,
    Mini,
    Full = Normal
  }
}
