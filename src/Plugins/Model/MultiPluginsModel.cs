/*
 * Holds the plugin lists and the activation flag that plugin views bind to. HasActivatedPlugins
 * and the four local-player lists route writes through SetAndNotify from BindableObject.
 * AllPlugins and the three filtered IPluginManaged lists are plain auto-properties that bypass it.
 */
using ManagedInterfaces;
using System.Collections.Generic;

namespace CytaRo.Plugins.Model
{
	public class MultiPluginsModel : BindableObject
	{
		private bool hasActivatedPlugins;
		public bool HasActivatedPlugins
		{
			get { return hasActivatedPlugins; }
			set { SetAndNotify(ref hasActivatedPlugins, value); }
		}

		/// <summary>
		/// Reassigning this list or any of the three below it goes through no SetAndNotify call.
		/// </summary>
		public List<IPluginManaged> AllPlugins { get; set; } = new List<IPluginManaged>();

		public List<IPluginManaged> AllLocalPluginsWithSpeedLimitation { get; set; } = new List<IPluginManaged>();
		public List<IPluginManaged> AllLocalPluginsWithDragAndDropLimitation { get; set; } = new List<IPluginManaged>();
		public List<IPluginManaged> AllPluginsWithDifferentContentRetrievingModes { get; set; } = new List<IPluginManaged>();

		/// <summary>
		/// Each list starts empty rather than null, so it can be enumerated before it is first
		/// assigned.
		/// </summary>
		private List<ILocalPlayerPluginManaged> allLocalPlugins = new List<ILocalPlayerPluginManaged>();
		public List<ILocalPlayerPluginManaged> AllLocalPlugins
		{
			get { return allLocalPlugins; }
			set { SetAndNotify(ref allLocalPlugins, value); }
		}

		/// <summary>
		/// Only assigning a new list reaches SetAndNotify; calling Add or Remove on the current
		/// List&lt;T&gt; does not pass through it.
		/// </summary>
		private List<ILocalPlayerPluginManaged> activatedLocalPlugins = new List<ILocalPlayerPluginManaged>();
		public List<ILocalPlayerPluginManaged> ActivatedLocalPlugins
		{
			get { return activatedLocalPlugins; }
			set { SetAndNotify(ref activatedLocalPlugins, value); }
		}

		private List<ILocalPlayerPluginManaged> connectedLocalPlugins = new List<ILocalPlayerPluginManaged>();
		public List<ILocalPlayerPluginManaged> ConnectedLocalPlugins
		{
			get { return connectedLocalPlugins; }
			set { SetAndNotify(ref connectedLocalPlugins, value); }
		}

		private List<ILocalPlayerPluginManaged> disconnectedLocalPlugins = new List<ILocalPlayerPluginManaged>();
		public List<ILocalPlayerPluginManaged> DisconnectedLocalPlugins
		{
			get { return disconnectedLocalPlugins; }
			set { SetAndNotify(ref disconnectedLocalPlugins, value); }
		}
	}
}
