/*
 * Relays a plugin's state changes to subscribers and tags each change with the name and id given
 * at construction. OnStateChanged forwards the new state together with those two stored values.
 */
using ManagedInterfaces;

namespace CytaRo.Plugins.Model
{
	public class LocalPlayerPluginStateListener : ILocalPlayerPluginStateListener
	{
		#region public.delegates

		public delegate void PluginStateChanged(EnumPluginState state, string pluginName, uint pluginId);

		#endregion public.delegates

		#region public.interface

		public LocalPlayerPluginStateListener(string pluginName, uint pluginId)
		{
			this.pluginName = pluginName;
			this.pluginId = pluginId;
		}

		public void OnStateChanged(EnumPluginState state)
		{
			// With no handler attached the event is null, so the state change is dropped without
			// raising anything.
			if (OnPluginStateChanged!=null)
			{
				OnPluginStateChanged(state, pluginName, pluginId);
			}
		}

		#endregion public.interface

		#region private.members

		private string pluginName = string.Empty;

		private uint pluginId;

		#endregion private.members

		#region public.members

		public event PluginStateChanged OnPluginStateChanged;

		#endregion public.members
	}
}
