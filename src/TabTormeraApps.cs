using System.Windows;
using BelsaTra.BaseServices.DebugUtils;
using Dialog_API;
using TormeraComponents;

namespace CytaRo
{
	/// <summary>
	/// Apps tab: a web page that the server-driven dialog API fills (its web control data model).
	/// </summary>
	internal class TabTormeraApps : WpfTormeraTab<DialogAPIWebBrowser, FrameworkElement>
	{
		public TabTormeraApps(TormeraTabInitializationData initData, WebCtrlDataModel webCtrlDataModel)
		{
			using (new ScopedTraceNET("TabTormeraApps"))
			{
				normalView = new DialogAPIWebBrowser();
				simpleView = null;
				InitCommonViewsSettings(initData, true, null);
				normalView.setDataModel(webCtrlDataModel);
			}
		}
	}
}
