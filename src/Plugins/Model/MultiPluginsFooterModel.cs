/*
 * Holds bindable display state for a footer: status text, an action label with its icon and
 * tooltip, and the action the footer expects. Each setter goes through SetAndNotify so that bound
 * views refresh, and FooterVisibility also drives the derived IsVisible flag. ControlHolder,
 * IsUsingForMainView and UsedPluginsNames are plain properties that raise no change notification.
 */
using System.Collections.Generic;
using ManagedInterfaces;
using System.Windows;
using System.Windows.Media;


namespace CytaRo.Plugins.Model
{
	public class MultiPluginsFooterModel : BindableObject
	{
		#region public properties

		public TormeraTabViews ControlHolder { get; set; }

		public bool IsUsingForMainView { get; set; }

		public Visibility FooterVisibility
		{
			get
			{
				return footerVisibility;
			}

			set
			{
				// IsVisible is recomputed only when SetAndNotify reports a change. Setting Hidden
				// or Collapsed yields false, and only Visible yields true.
				if (SetAndNotify(ref footerVisibility, value, "FooterVisibility"))
				{
					this.IsVisible = this.FooterVisibility.Equals(Visibility.Visible);
				}
			}
		}

		public bool IsVisible
		{
			get
			{
				return isVisible;
			}

			set
			{
				SetAndNotify(ref isVisible, value, "IsVisible");
			}
		}

		public string StatusText
		{
			get
			{
				return statusText;
			}

			set
			{
				SetAndNotify(ref statusText, value, "StatusText");
			}
		}

		public string ActionText
		{
			get
			{
				return actionText;
			}

			set
			{
				SetAndNotify(ref actionText, value, "ActionText");
			}
		}

		public Geometry ActionIcon
		{
			get
			{
				return actionIcon;
			}

			set
			{
				SetAndNotify(ref actionIcon, value, "ActionIcon");
			}
		}

		public MultiPluginsFooterExpectedAction ExpectedActionType
		{
			get
			{
				return expectedActionType;
			}

			set
			{
				SetAndNotify(ref expectedActionType, value, "ExpectedActionType");
			}
		}

		/// <summary>
		/// Starts as an empty list, so readers see no null unless a caller assigns one.
		/// </summary>
		public List<string> UsedPluginsNames { get; set; } = new List<string>();

		public string ToolTipText
		{
			get
			{
				return toolTipText;
			}
			set
			{
				SetAndNotify(ref toolTipText, value, "ToolTipText");
			}
		}
		#endregion public properties

		#region private properties
		/// <summary>
		/// Starts Hidden, which matches isVisible starting false.
		/// </summary>
		private Visibility footerVisibility = Visibility.Hidden;
		private string statusText = string.Empty;
		private string actionText = string.Empty;
		private bool isVisible = false;
		private Geometry actionIcon = null;
		private string toolTipText = string.Empty;
		private MultiPluginsFooterExpectedAction expectedActionType;
		#endregion private properties
	}
}
