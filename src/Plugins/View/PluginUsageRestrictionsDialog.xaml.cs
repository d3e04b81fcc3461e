/*
 * Shows a modal dialog asking the user to accept a plugin's usage restrictions. The static
 * IsAllowedByPluginUsageRestrictionsAndNotify looks the plugin up for preview by name, or by
 * source key when no name is given. It shows the dialog only when that plugin has restrictions not
 * yet accepted. Either button stores the choice in ResultAction and closes the window, and after
 * ShowDialog returns the caller reads ResultAction and the checkbox.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using TormeraComponents;
using TormeraComponents.Utils;
using CytaRo.Plugins.ViewModel;
using ManagedInterfaces;
using BelsaTra.RSControls;
using BelsaTra.Utils;

namespace CytaRo.Plugins.View
{
	public partial class PluginUsageRestrictionsDialog : WPFDialog
	{
		#region public.interface

		public enum DialogAction
		{
			Ok,
			Cancel
		};

		public DialogAction ResultAction { get; private set; } = DialogAction.Cancel;

		public PluginUsageRestrictionsDialog()
		{
			InitializeComponent();
		}

		public void CreateAndShowDialog(IPluginManaged plugin, Window owner = null)
		{
			// Falls back to the application's main window when no owner is passed or the given one
			// is not loaded, so CenterOwner has a window to center on.
			Owner = (owner!=null && owner.IsLoaded ? owner : Application.Current.MainWindow);
			Topmost = false;
			WindowStartupLocation = WindowStartupLocation.CenterOwner;
			ShowDialog();
		}

		private void continueOptionButton_Click(object sender, RoutedEventArgs e)
		{
			SetResultState(DialogAction.Ok);
		}

		private void cancelOptionButton_Click(object sender, RoutedEventArgs e)
		{
			SetResultState(DialogAction.Cancel);
		}

		private void SetResultState(DialogAction resultAction)
		{
			ResultAction = resultAction;
			Close();
		}

		public bool DoNotAskEachTime()
		{
			return isRestrictionAccepted.IsChecked.Value;
		}

		public static bool IsAllowedByPluginUsageRestrictionsAndNotify(string pluginName, string sourceKey, Window parentWindow)
		{
			var resultState = true;

			IPluginManaged plugin = GetPluginWithUsageRestrictions(pluginName, sourceKey);

			if (plugin != null)
			{
				var usageRestrictionsDialog = new PluginUsageRestrictionsDialog();
				usageRestrictionsDialog.CreateAndShowDialog(plugin, parentWindow);
				// Any outcome other than the continue button, including closing the window
				// directly, keeps the default Cancel and returns false.
				resultState = usageRestrictionsDialog.ResultAction == DialogAction.Ok;
				if (resultState)
				{
					// A checked box marks the plugin accepted, so GetPluginWithUsageRestrictions
					// then returns null and later calls allow it without a dialog. An unchecked
					// box leaves it unaccepted, so the user is asked again.
					plugin.UsageRestrictionsAccepted = usageRestrictionsDialog.DoNotAskEachTime();
				}
			}

			return resultState;
		}

		private static IPluginManaged GetPlugin(string pluginName, string sourceKey)
		{
			PluginsBusinessLogicBridge businessLogicBridge = PluginDialogsManager.Instance.PluginsViewModel.MultiPluginsBridge;

			// The name takes precedence, so a source key is ignored whenever a name is given. If
			// both are null or empty, null is returned.
			if (!string.IsNullOrEmpty(pluginName))
			{
				return businessLogicBridge.GetPluginByName(pluginName, true, EnumPluginFunctionality.Preview);
			}

			if (!string.IsNullOrEmpty(sourceKey))
			{
				return businessLogicBridge.GetPluginBySourceKey(sourceKey, true, EnumPluginFunctionality.Preview);
			}

			return null;
		}

		public static bool GetIsPluginHasRestrictions(string pluginName, string sourceKey)
		{
			IPluginManaged restrictedPluginWithPreviewing = GetPlugin(pluginName, sourceKey);

			return restrictedPluginWithPreviewing != null ? restrictedPluginWithPreviewing.HasUsageRestrictions : false;
		}

		private static IPluginManaged GetPluginWithUsageRestrictions(string pluginName, string sourceKey)
		{
			IPluginManaged restrictedPluginWithPreviewing = GetPlugin(pluginName, sourceKey);

			if (restrictedPluginWithPreviewing != null && restrictedPluginWithPreviewing.HasUsageRestrictions && restrictedPluginWithPreviewing != null && !restrictedPluginWithPreviewing.UsageRestrictionsAccepted)
			{
				return restrictedPluginWithPreviewing;
			}

			return null;
		}

		private void MoreInformationHyperlink_Click(object sender, RoutedEventArgs e)
		{
			var hyperlink = sender as Hyperlink;

			if (hyperlink != null)
			{
				try
				{
					BrowsingHelper.openStaticLink(hyperlink.NavigateUri.ToString());
				}
				catch (Exception ex)
				{
					Logger.Instance().WriteLog(LogLevels.Error, "Error in PluginUsageRestrictionsDialog.MoreInformationHyperlink_Click(): " + ex.Message);
				}
			}
		}

		#endregion public.interface
	}
}
