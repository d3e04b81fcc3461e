/*
 * Result of the plugin speed selection dialog: okay or cancel.
 */
namespace CytaRo.Plugins.View;

public enum PluginSpeedSelectionDialogAction
{
  Okay,
  Cancel
}
