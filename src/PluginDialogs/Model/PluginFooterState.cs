/*
 * Footer states for the plugin dialogs: one global enum tracking how many plugins are connected,
 * and one for each plugin.
 */
namespace CytaRo.PluginDialogs.Model
{
	public enum GlobalPluginsFooterState
	{
		UNKNOWN,
		NO_ONE_PLUGINS_CONNECTED,
		ONE_PLUGIN_CONNECTED,
		SEVERAL_PLUGINS_CONNECTED
	}

	public enum PluginFooterState
	{
		UNKNOWN,
		WANT_MORE_NORMAL,
		PLUGIN_UNDER_INVESTIGATION,
		WANT_MORE_CHECK_SOURCES
	}
}
