/*
 * Hosts the improvements tab. The constructor builds the normal view, binds it to the business
 * logic's view model, hands the DVD-rip logic to that view and subscribes to drag messages from
 * the main window's navigation buttons. When the video or audio view is activated, the tab sets
 * the model's video mode and records a history item. A drag over a navigation button fills the
 * message's popup with a drop target, chosen by what the first dropped file contains.
 */
using TormeraComponents;
using TormeraComponents.ViewHistory;
using TormeraComponents.Utils;
using CytaRo.MediaManager;
using DVDRip;
using GalaSoft.MvvmLight.Messaging;
using ImproveFiles;
using ManagedInterfaces;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using static CytaRo.MainWindowNavigationButton;
using Microsoft.Xaml.Behaviors;
using BelsaTra.Utils;

namespace CytaRo
{
	class TabImprovements : WpfTormeraTab<TabImprovementsNormalView, FrameworkElement>
	{
		private IImproveFilesBs businessLogic;
		
		/// <summary>
		/// Null until the constructor assigns businessLogic, so readers use null-conditional
		/// access.
		/// </summary>
		private ImproveFilesVm Vm => businessLogic?.Vm;

		public TabImprovements(TormeraTabInitializationData initData,
			IImproveFilesBs improveFilesBs, TabConverterViewModel convertVm, IDVDRipBusinessLogic dVDRipBusinessLogic)
		{
			using var _ = new ScopedTraceNETSafe();

			TabConverter.RegisterMessages();
			normalView = new TabImprovementsNormalView(convertVm);

			InitCommonViewsSettings(initData);

			businessLogic = improveFilesBs;
			normalView.DataContext = improveFilesBs.Vm;
			// Called after DataContext is set, so the view's DVD-rip view and button are wired to
			// a ready model.
			normalView.setDVDRipBL(dVDRipBusinessLogic);

			Messenger.Default.Register<MainWindowNavigationButtonMessage>(this, onDragOverMainWndNavButtons);
		}

		public override void onTabViewSwitched(TormeraTabViews tabView, bool activated)
		{
			base.onTabViewSwitched(tabView, activated);
			if (activated)
			{
				switch (tabView)
				{
					case TormeraTabViews.IMPROVE_VIDEO_TAB_VIEW:
						Vm.IsVideoMode = true;
						break;
					case TormeraTabViews.IMPROVE_AUDIO_TAB_VIEW:
						Vm.IsVideoMode = false;
						break;
				}
				Messenger.Default.Send(new CreateNewHistoryItemMessage(tabView));
			}
			// Runs on every switch, whether the view is activated or not, so any view change ends
			// audiobook mode.
			ImprovementsHelperGUI.Instance.ExitAudioBookMode();
		}
		#region View History Data Binding
		/// <summary>
		/// Falls back to 0 when no view model is available.
		/// </summary>
		private int getVideoTabViewCounter() => Vm?.VideoJobsVm.RemainingJobsCount ?? 0;
		private int getAudioTabViewCounter() => Vm?.AudioJobsVm.RemainingJobsCount ?? 0;
		#endregion//View History Data Binding

		private void onDragOverMainWndNavButtons(MainWindowNavigationButtonMessage obj)
		{
			if (Vm == null)
			{
				return;
			}
			var vm = Vm.ActiveVm;
			// Only the first dropped file is probed. If it has any video stream the drop goes to
			// video jobs, otherwise to audio jobs. Without a file drop list the active jobs model
			// is kept.
			if (obj.DragEventArgs.Data is DataObject d && d.ContainsFileDropList())
			{
				if (FFMpegHelper.GetVideoInfo(d.GetFileDropList().OfType<string>().FirstOrDefault()).VideoStreams.Count > 0)
				{
					vm = Vm.VideoJobsVm;
				}
				else
				{
					vm = Vm.AudioJobsVm;
				}
			}
			var popup = obj.Popup;
			popup.Height = 250;
			popup.Child = new DragTargetUserControl { Vm = vm };
		}
	}
}
