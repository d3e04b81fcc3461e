using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelsaTra.BaseServices.DebugUtils;
using BelsaTra.Utils;
using Converter;
using DVDRip;
using GalaSoft.MvvmLight.Messaging;

namespace CytaRo
{
	/// <summary>
	/// Converter tab: its view shows the converter's status (TabConverterStatusViewModel); files are
	/// added to the service's track collection.
	/// </summary>
	internal class TabConverter : WpfTormeraTab<TabConverterNormalView, FrameworkElement>
	{
		static bool messagesRegistered = false;

		IConverterService converterService = null;

		public TabConverter(TormeraTabInitializationData initData)
		{
			using (new ScopedTraceNET("TabConverter"))
			{
				RegisterMessages();
				normalView = new TabConverterNormalView();
				simpleView = null;
				InitCommonViewsSettings(initData);
			}
		}

		/// <summary>
		/// Registers, once, the handlers that open a context menu and the protected-video conversion
		/// mini window the converter asks for (TabConverterMessages).
		/// </summary>
		public static void RegisterMessages()
		{
			if (messagesRegistered)
				return;
			messagesRegistered = true;

			Messenger.Default.Register<ContextMenuViewModel>(typeof(TabConverter), TabConverterMessages.OpenContextMenu, openContextMenu);
			Messenger.Default.Register<ProtectedVideoConversionMiniWindowViewModel>(typeof(TabConverter), TabConverterMessages.ProtectedVideoConversionMiniWindow,
				vm => ProtectedVideoConversionMiniWindow.OpenInstance(Application.Current.MainWindow, vm));
		}

		static void openContextMenu(ContextMenuViewModel vm)
		{
			var contextMenu = GUIUtils.GetResource(vm.ResourceId) as ContextMenu;
			if (contextMenu == null)
				return;

			contextMenu.DataContext = vm.DataContext;
			contextMenu.PlacementTarget = vm.PlacementTarget as UIElement;
			contextMenu.IsOpen = true;
		}

		public void SetBusinessLogic(IConverterService service)
		{
			converterService = service;
			normalView.DataContext = new TabConverterStatusViewModel(service);
		}

		/// <summary>The converter's view has no DVD part: the improvements tab's view takes the DVD logic.</summary>
		public void SetBusinessLogic(IDVDRipBusinessLogic businessLogic)
		{
		}

		/// <summary>Asks for files and hands them to the converter's track collection.</summary>
		public void AddFiles()
		{
			var dialog = new Microsoft.Win32.OpenFileDialog() { Multiselect = true };
			if (dialog.ShowDialog() == true && dialog.FileNames.Any())
			{
				converterService.TrackCollection.AddFiles(new List<string>(dialog.FileNames));
			}
		}

		public void BurnAudiobooks()
		{
			converterService.BurnAudiobooks();
		}
	}
}
