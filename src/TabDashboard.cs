using System.Windows;
using TormeraComponents.AutoRipContext;
using Capture;
using Dashboard;
using Dialog_API;
using ManagedInterfaces;
using Podcast;
using BelsaTra.BaseServices.DebugUtils;
using TVPrograms;

namespace CytaRo
{
	/// <summary>
	/// Dashboard tab that wires the view to the dashboard, capture, radio, podcast and TV business
	/// logic.
	/// </summary>
	internal class TabDashboard : WpfTormeraTab<TabDashboardView, FrameworkElement>
	{
		DashboardBusinessLogic businessLogic;
		ICaptureDataModel captureDataModel;
		RTBusinessLogic rtBusinessLogic;
		PodcastBusinessLogic podcastBusinessLogic;
		TVProgramsBusinessLogic tvProgramsBusinessLogic;

		public TabDashboard(TormeraTabInitializationData initData, ITormeraKernel tormeraKernel)
		{
			// Only a FrameworkElement placeholder serves as the simple view.
			using (new ScopedTraceNET("TabDashboard")) {
				normalView = new TabDashboardView(tormeraKernel);
				simpleView = new FrameworkElement();

				InitCommonViewsSettings(initData);
			}
		}

		/// <summary>
		/// Capture interface and business logic may arrive in either order; each setter forwards to
		/// the other once both exist.
		/// </summary>
		internal void SetBusinessLogic(DashboardBusinessLogic businessLogic)
		{
			this.businessLogic = businessLogic;
			normalView.SetBusinessLogic(businessLogic);

			if (captureDataModel != null)
				businessLogic.setCaptureInterface(captureDataModel);
		}

		internal void setCaptureInterface(ICaptureDataModel captureDataModel)
		{
			this.captureDataModel = captureDataModel;

			if (businessLogic != null)
				businessLogic.setCaptureInterface(captureDataModel);
		}

		/// <summary>
		/// Requires SetBusinessLogic to have run first, since DataModel is read from it.
		/// </summary>
		internal void setProposalsWebCtrlDataModel(DashboardProposalsWebCtrlDataModel dashboardProposalsWebCtrlDataModel)
		{
			businessLogic.DataModel.ProposalsWebCtrlDataModel = dashboardProposalsWebCtrlDataModel;
			normalView.onSetProposalsWebCtrlDataModel();
		}

		/// <summary>
		/// Like the podcast and TV setters below, needs businessLogic already set and passes the
		/// same instance to the logic and the menu.
		/// </summary>
		internal void setRadioBusinessLogic(RTBusinessLogic rtBusinessLogic)
		{
			this.rtBusinessLogic = rtBusinessLogic;

			// also set radio reference to dashboard business logic so that changes can be observed
			businessLogic.setRadioBusinessLogic(rtBusinessLogic);

			// also pass business logic to the menu ...
			normalView.commandMenuRadio.BusinessLogic = rtBusinessLogic;
		}

		internal void setPodcastBusinessLogic(PodcastBusinessLogic podcastBusinessLogic)
		{
			this.podcastBusinessLogic = podcastBusinessLogic;

			// also set podcast reference to dashboard business logic so that changes can be observed
			businessLogic.setPodcastBusinessLogic(podcastBusinessLogic);

			// also pass business logic to the menu ...
			normalView.commandMenuPodcasts.BusinessLogic = podcastBusinessLogic;
		}

		internal void setTVProgramsBusinessLogic(TVProgramsBusinessLogic tvProgramsBusinessLogic)
		{
			this.tvProgramsBusinessLogic = tvProgramsBusinessLogic;

			// also set TV programs reference to dashboard business logic so that changes can be observed
			businessLogic.setTVProgramsBusinessLogic(tvProgramsBusinessLogic);

			// also pass business logic to the menu ...
			normalView.commandMenuTV.BusinessLogic = tvProgramsBusinessLogic;
		}
	}
}
