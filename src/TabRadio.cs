using System.Windows;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.Utils;
using ManagedInterfaces;
using TormeraComponents;
using TormeraComponents.AutoRipContext;

namespace CytaRo
{
	/// <summary>
	/// Radio tab over its normal view (toolbar, station header, station view). A station search asked for while another tab is shown waits
	/// until the tab is activated.
	/// </summary>
	internal class TabRadio : WpfTormeraTab<TabRadioNormalView, FrameworkElement>
	{
		RTBusinessLogic businessLogic = null;
		string pendingStationSearch = null;

		public TabRadio(TormeraTabInitializationData initData)
		{
			using (new ScopedTraceNET("TabRadio"))
			{
				normalView = new TabRadioNormalView();
				simpleView = null;
				InitCommonViewsSettings(initData, true, null);
			}
		}

		/// <summary>
		/// Must run before the view is loaded: the station view reads the shared business logic on
		/// loading.
		/// </summary>
		public void SetBussinessLogic(IRadioBussinessLogic bl)
		{
			businessLogic = bl as RTBusinessLogic;
			RadioSingleStation.setGlobalRTBussinesLogic(businessLogic);
			normalView.SetBusinessLogic(businessLogic);
		}

		public void SetJobLimitBussinessLogic(JobLimitBusinessLogicCSS jobLimitBusinessLogic)
		{
			if (businessLogic != null)
				businessLogic.JobLimitBusinessLogic = jobLimitBusinessLogic;
		}

		/// <summary>
		/// With waitForActivation the search runs when the tab is next activated (the main window
		/// switches to it right after); otherwise at once.
		/// </summary>
		public void SearchStation(string freeSearchString, bool waitForActivation)
		{
			if (waitForActivation)
				pendingStationSearch = freeSearchString;
			else
				businessLogic.searchStation(freeSearchString);
		}

		public override void OnActivated(bool active)
		{
			base.OnActivated(active);

			if (active && pendingStationSearch != null)
			{
				businessLogic.searchStation(pendingStationSearch);
				pendingStationSearch = null;
			}
		}

		public override void navigateToItemInTabView(object item, TormeraTabViews tabView)
		{
			normalView.navigateToItemOnTabActivation(item);
		}

		public void showStationsRestrictionsDialog()
		{
			DlgRipListSettings.ShowSettingsDialog();
		}
	}
}
