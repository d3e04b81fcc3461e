/*
 * Adapts the plugin's recording-mode listener callbacks into two C# events, one for command
 * results and one for event descriptions, so several handlers can subscribe.
 */
using ManagedInterfaces;

namespace CytaRo.Plugins.Model
{
	public class PluginRecordinFunctionalityActionsListener : IPluginRecordingModeActionsListener
	{
		public delegate void PluginCommandExecuted(string result);
		public event PluginCommandExecuted OnPluginCommandExecuted;

		public delegate void PluginEvent(string eventDescription);
		public event PluginEvent OnPluginEvent;

		public PluginRecordinFunctionalityActionsListener()
		{
		}

		public void OnCommandExecuted(string result)
		{
			// Without subscribers the callback is dropped, and the null check avoids a
			// NullReferenceException.
			if (OnPluginCommandExecuted != null) {
				OnPluginCommandExecuted(result);
			}
		}

		public void OnEvent(string eventDescription)
		{
			if (OnPluginEvent != null)
			{
				OnPluginEvent(eventDescription);
			}
		}
	}
}
