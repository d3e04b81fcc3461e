using System.Collections.Generic;
using System.Windows;
using BelsaTra.Utils;
using Capture;
using Converter;
using Dashboard;
using DVDRip;
using ManagedInterfaces;
using MOP;
using MusicTelevision;
using Podcast;
using SearchMusic;
using TormeraComponents;
using TormeraComponents.AutoRipContext;
using TVPrograms;

namespace CytaRo
{
	/// <summary>
	/// The program's start. It does the absent kernel's part: it builds the kernel's interfaces (the
	/// stand-ins), creates the main window with them, hands it the business logic and data models,
	/// sets up its tab buttons and shows it. The licence, trial and start checks stay with the main
	/// window and the kernel.
	/// </summary>
	public partial class App : Application
	{
		private void App_Startup(object sender, StartupEventArgs e)
		{
			ITormeraInterfaces tormeraInterfaces = new TormeraInterfaces();
			Dialog_API.DialogAPI.Instance.setDialogLauncher(DialogAPILauncher.Instance);
			// the kernel's licence dialog and login service (stand-ins: they accept no key and no login)
			CytaRoCallbacks.Action_ShowProductActivationDialog = tormeraInterfaces.getLicenseManager().openEditLicenseDlg;
			Options.Page_AccountLicenseVm.tormeraLoginManager = tormeraInterfaces.getTormeraLogin() as ITormeraLoginManager;
			// the library's task dialogs are shown by the program's own task dialog window
			TormeraComponents.TaskDialogs.TaskDialog.Implementation = new TaskDialogs.WPFTaskDialogImpl();

			// before the window: its item display reads the organizer's holder while it is built
			List<object> businessLogics = BusinessLogic();
			// the item display starts on its empty item, of the player's kind that the player bar casts it to: nothing is selected
			SolneTor.GlobalItemDisplayDataModel.Instance.EmptyItem = new GlobalPlayer.PlayableItem();
			SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayItem = SolneTor.GlobalItemDisplayDataModel.Instance.EmptyItem;
			MainWnd mainWnd = new MainWnd(tormeraInterfaces);
			MainWindow = mainWnd;

			foreach (object businessLogic in businessLogics)
				mainWnd.AddBusinessLogic(businessLogic);
			// the kernel's start of the improvements and single-file editor helpers, so their messages have receivers
			ImprovementsHelperGUI.Instance.Initialize();
			MediaManager.DialogHelperGUI.Instance.Initialize();

			mainWnd.AddDataModel(new KernelCaptureDataModel());
			mainWnd.AddDataModel(new KernelImpedimentQueueDataModel());

			// before the window loads: loading switches to the starting tab
			mainWnd.InitializeTabs(TabButtons());

			mainWnd.Show();
		}

		/// <summary>The kernel's business logic, one object for each that the main window takes.</summary>
		static List<object> BusinessLogic()
		{
			var moTabBusinessLogic = new KernelMoTabBusinessLogic();
			var miniPlayerBusinessLogic = new KernelMiniPlayerBusinessLogic();
			// the organizer library's holder, where the views that the window does not reach find them
			MoTabHolder.MoTabBusinessLogic = moTabBusinessLogic;
			MoTabHolder.MiniPlayerBusinessLogic = miniPlayerBusinessLogic;
			// the improvements' business logic, which the improvements tab and its helpers take from its Instance
			ImproveFiles.IImproveFilesBs.Instance = new ImproveFiles.ImproveFilesBusinessLogic { Vm = new ImproveFiles.Vm() };

			return new List<object>
			{
				// the dashboard's first: the dashboard tab takes the radio's, podcasts' and TV's into it
				new DashboardBusinessLogic(),
				new RTBusinessLogic(),
				new PodcastBusinessLogic(),
				new SearchMusicBusinessLogic(),
				new TVProgramsBusinessLogic(),
				new JobLimitBusinessLogicCSS(),
				new MusicTelevisionBusinessLogic(),
				new KernelConverterService(),
				new KernelDVDRipBusinessLogic(),
				moTabBusinessLogic,
				miniPlayerBusinessLogic,
			};
		}

		/// <summary>The left pane's tab buttons, in their order; the music organizer's tabs form their own group.</summary>
		internal static List<TabButtonSelectionData> TabButtons()
		{
			return new List<TabButtonSelectionData>
			{
				TabButton(TormeraTabs.Dashboard, TabResNames.Dashboard, TabButtonGroupType.eMixedObservation),
				TabButton(TormeraTabs.MusicStore, TabResNames.MusicEntertainment, TabButtonGroupType.eMixedObservation),
				TabButton(TormeraTabs.Radio, TabResNames.RadioStation, TabButtonGroupType.eMixedObservation),
				TabButton(TormeraTabs.Podcast, TabResNames.Podcasts, TabButtonGroupType.eMixedObservation),
				TabButton(TormeraTabs.TV, TabResNames.TV, TabButtonGroupType.eMixedObservation),
				TabButton(TormeraTabs.CaptureVideo, TabResNames.CaptureVideo, TabButtonGroupType.eMixedObservation),
				TabButton(TormeraTabs.CaptureMusic, TabResNames.CaptureAudio, TabButtonGroupType.eMixedObservation),
				TabButton(TormeraTabs.Converter, TabResNames.Convert, TabButtonGroupType.eMixedObservation),
				TabButton(TormeraTabs.Tool, TabResNames.ImproveFiles, TabButtonGroupType.eMixedObservation),
				TabButton(TormeraTabs.Music, TabResNames.MediaFiles, TabButtonGroupType.MobileOffline),
				TabButton(TormeraTabs.Playlists, TabResNames.Playlist, TabButtonGroupType.MobileOffline),
			};
		}

		static TabButtonSelectionData TabButton(TormeraTabs tab, TabResNames resourceType, TabButtonGroupType group)
		{
			return new TabButtonSelectionData()
			{
				TabButtonsSelection = tab,
				TabResourceType = resourceType,
				OwnerGroupType = group,
				IsButtonVisible = true,
			};
		}
	}
}
