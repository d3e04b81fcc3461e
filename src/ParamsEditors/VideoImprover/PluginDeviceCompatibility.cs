/*
 * Plugin compatibility status: none, incompatible, not installed, or update available.
 */
namespace CytaRo.ParamsEditors.VideoImprover;

public enum PluginDeviceCompatibility
{
  None,
  Incompatible,
  NotInstalled,
  UpdateAvailable
}
