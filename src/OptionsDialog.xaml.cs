/*
 * Hosts a modal options window that wraps externally supplied option pages, groups them into page
 * categories and shows one category at a time. A caller hands over a business-logic object through
 * showDialog, which stores it before the window opens so the Loaded handler can call onLoaded and
 * then show the requested first page. If initPages has not registered that category by then, no
 * page is shown. Switching pages and pressing OK are refused while the current page reports that
 * it cannot be closed. The minimum stars rating is the only setting held in the dialog's own data
 * model: it is read at construction and written back on OK only if it changed.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ManagedConfig;
using ManagedInterfaces;
using BelsaTra.Utils;
using BelsaTra.RSControls;
using TormeraComponents;
using System.Linq;

namespace CytaRo
{
	//*******************************************************************************
	/// interaction logic for Options
	//*******************************************************************************
	public partial class OptionsDialog : WPFWindow, ITormeraOptionsDialog
	{
		//*******************************************************************************
		private Dictionary<EOptionsPages, OptionsPage> allPages = new Dictionary<EOptionsPages, OptionsPage>();
		/// <summary>
		/// Category shown when the window loads; selectNewPage ignores it if no page of this
		/// category was registered.
		/// </summary>
		private EOptionsPages firstPage = EOptionsPages.GENERAL;
		private OptionsDataModel dataModel = new OptionsDataModel();
		/// <summary>
		/// Rating as read at construction, kept so saveSettings writes the config and refreshes the
		/// search only on a real change.
		/// </summary>
		private int oldSearchPluginsMinimumStarsRating;
		/// <summary>
		/// Stays null when the help resource is missing, and then F1 is left unhandled.
		/// </summary>
		private string helpSectionGeneral = null;
		/// <summary>
		/// Null until the first successful selectNewPage; OkButton_Click and
		/// refreshPluginPageIfVisible read it.
		/// </summary>
		private OptionsPage currentPage = null;
		//*******************************************************************************
		public ITormeraOptionsBusinessLogic optionsBusinessLogic = null;
		//*******************************************************************************

		public OptionsDialog(EOptionsPages firstPage, Window owner)
		{
			this.firstPage = firstPage;
			// Falls back to the application's main window when no owner is given.
			Owner = owner ?? System.Windows.Application.Current.MainWindow;
			InitializeComponent();
			// Runs before DataContext is set, so the model already holds the rating when bindings
			// attach to it.
			loadSettings();
			DataContext = dataModel;

			if (Resources.Contains("OptionsDialogTitle"))
			{
				// The resource text is used as a format string, with the application name as its
				// argument.
				Title = string.Format(GUIUtils.GetStringResource("OptionsDialogTitle", Resources), MainWndStatus.Instance.AppNameForGui);
			}

			Loaded += OptionsDialog_Loaded;
			Closing += OptionsDialog_Closing;

			// Hidden here even when no DRM page is later registered to show it.
			pageDRM.Visibility = Visibility.Hidden;
			setUpHelp();
		}

		/// <summary>
		/// Collects every hosted wrapper created in initPages so that each one is disposed when the
		/// window closes.
		/// </summary>
		List<IDisposable> mfcDialogs = new List<IDisposable>();
		void OptionsDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			foreach (var dlg in mfcDialogs)
			{
				dlg.Dispose();
			}
		}

		//*******************************************************************************
		private void OptionsDialog_Loaded(object sender, RoutedEventArgs e)
		{
			// The business logic is notified before the first page becomes visible.
			optionsBusinessLogic.onLoaded();
			selectNewPage(firstPage);
		}

		//*******************************************************************************
		#region Help
		//*******************************************************************************
		private void setUpHelp()
		{
			// Hooked on PreviewKeyDown so F1 is seen before the hosted page controls receive the
			// key.
			PreviewKeyDown += OptionsDialog_PreviewKeyDown;
			if (GUIUtils.ExistsResource("tormeraHelp_options"))
			{
				helpSectionGeneral = GUIUtils.GetStringResource("tormeraHelp_options");
			}
		}
		private void OptionsDialog_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Both a help invoker and a help section are needed; otherwise the key passes on
			// unhandled.
			if (e.Key == Key.F1 && Help.helpInvoker != null)
			{
				if (helpSectionGeneral != null)
				{
					Help.helpInvoker.InvokeHelp(helpSectionGeneral);
					e.Handled = true;
				}
			}
		}
		#endregion
		//*******************************************************************************
		#region From ITormeraOptionsDialog
		//*******************************************************************************
		bool ITormeraOptionsDialog.showDialog(ITormeraOptionsBusinessLogic bl)
		{
			optionsBusinessLogic = bl;
			// Stored before ShowDialog because the Loaded handler calls it; a null dialog result
			// counts as false.
			return ShowDialog().GetValueOrDefault(false);
		}
		//*******************************************************************************
		private OptionsPage getOrCreatePage(EMfcOptionsPages mfcPageType)
		{
			EOptionsPages pageType;
			// Maps each hosted page type to a category. Both DRM types map to VIDEORECORDING, so
			// they share one OptionsPage. Unlisted types return null, and initPages skips them.
			switch (mfcPageType)
			{
				case EMfcOptionsPages.EXTERNAL_SOURCES_PAGE:
					pageType = EOptionsPages.GENERAL;
					break;
				case EMfcOptionsPages.EXTERNAL_PLAYER_PAGE:
					pageType = EOptionsPages.NETWORK;
					break;
				case EMfcOptionsPages.SCHEDULER_PAGE:
					pageType = EOptionsPages.RADIOANDWISHES;
					break;
				case EMfcOptionsPages.PLUGIN_MGMT_PAGE:
					pageType = EOptionsPages.SEARCHPLUGINS;
					break;
				case EMfcOptionsPages.TRACK_NAMING_PAGE:
					pageType = EOptionsPages.AUDIOPROCESSING;
					break;
				case EMfcOptionsPages.FILE_MGMT_PAGE:
					pageType = EOptionsPages.STORAGESANDOUTPUT;
					break;
				case EMfcOptionsPages.VIDEO_GENERAL_PAGE:
					pageType = EOptionsPages.ANYWHERE;
					break;
				case EMfcOptionsPages.VIDEO_CAPTURE_PAGE:
					pageType = EOptionsPages.UISETTINGS;
					break;
				case EMfcOptionsPages.DRM_BASE_PAGE:
					pageType = EOptionsPages.VIDEORECORDING;
					break;
				case EMfcOptionsPages.DRM_WATCH_PAGE:
					pageType = EOptionsPages.VIDEORECORDING;
					break;
				case EMfcOptionsPages.REMOTECTRL_PAGE:
					pageType = EOptionsPages.AUDIORECORDING;
					break;
				default:
					return null;
			}
			// Reuses an existing category so that several hosted pages of one category collect in
			// a single OptionsPage.
			if (allPages.ContainsKey(pageType))
			{
				return allPages[pageType];
			}
			else
			{
				var res = new OptionsPage(pageType);
				allPages[pageType] = res;
				return res;
			}

		}
		//*******************************************************************************
		void ITormeraOptionsDialog.initPages(IEnumerable<IOptionsPage> pages)
		{
			// Only the category map is reset here; wrappers from earlier calls remain in
			// mfcDialogs.
			allPages.Clear();
			foreach (var newPage in pages)
			{
				OptionsPage page = getOrCreatePage(newPage.getType());
				if (page != null)
				{
					page.addMfcPage(newPage);
					// A wrapper is created for every accepted page, including pages placed into
					// the plugin and DRM panels.
					var wpfHostedPage = new MFCSimpleDlg(newPage);
					mfcDialogs.Add(wpfHostedPage);
					// Plugin and DRM pages go into panels defined in XAML, with the DRM base page
					// on top and the watch page below in the shared pageDRM. Every other page
					// becomes its own Gui inside gridAllPages.
					switch (newPage.getType())
					{
						case EMfcOptionsPages.PLUGIN_MGMT_PAGE:
							page.Gui = pagePlugins;
							MFCDlg_PagePlugins.Children.Add(wpfHostedPage);
							break;
						case EMfcOptionsPages.DRM_BASE_PAGE:
							page.Gui = pageDRM;
							MFCDlg_PageDRM_Top.Children.Add(wpfHostedPage);
							break;
						case EMfcOptionsPages.DRM_WATCH_PAGE:
							page.Gui = pageDRM;
							MFCDlg_PageDRM_Bottom.Children.Add(wpfHostedPage);
							break;
						default:
							//MFC-based pages have a fixed size. We will put them into a grid and follow their size
							page.Gui = wpfHostedPage;
							gridAllPages.Children.Add(page.Gui);
							break;
					}
					//each page is hidden by default. The caller has to use selectNewPage() if he wants a deterministic default page
					page.Gui.Visibility = Visibility.Hidden;
				}
			}
			// Exposes the registered categories, so only those can be offered for selection.
			dataModel.VisiblePages = allPages.Keys;
		}
		//*******************************************************************************
		void ITormeraOptionsDialog.restartRequiredFromOptionsPage()
		{
			// Notifies with false and closes with a true result. Unlike OkButton_Click, it neither
			// calls saveSettings nor checks pagesCannotBeClosed.
			optionsBusinessLogic.onOK(false);
			DialogResult = true;
		}
		//*******************************************************************************
		#endregion
		#region pages switching
		//*******************************************************************************
		public void selectNewPage(EOptionsPages newPageType)
		{
			// An unregistered category is ignored silently.
			if (!allPages.ContainsKey(newPageType))
			{
				return;
			}
			var newPage = allPages[newPageType];
			if (currentPage != null && ReferenceEquals(newPage, currentPage))
			{
				return; //nothing to do for us
			}

			if (currentPage != null)
			{
				string errMsg;
				// If the current page refuses to close, a warning is shown and the current
				// selection stays.
				if (currentPage.pagesCannotBeClosed(out errMsg))
				{
					MessageBox.Show(errMsg, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
					return;
				}
				// The old page is hidden and deactivated before the new one becomes current, so
				// only one Gui is visible at a time.
				currentPage.Gui.Visibility = Visibility.Hidden;
				currentPage.IsActive = false;
			}
			currentPage = newPage;
			dataModel.CurrentPage = newPageType;
			// The header is derived from the category just stored in the model.
			dataModel.CurrentPageHeader = getPageHeader(dataModel.CurrentPage);
			currentPage.Gui.Visibility = Visibility.Visible;
			currentPage.IsActive = true;
		}
		//*******************************************************************************
		public void refreshPluginPageIfVisible()
		{
			// Refreshes only when the plugins category is the one shown.
			if (EOptionsPages.SEARCHPLUGINS == currentPage.PageType)
			{
				currentPage.refreshPages();
			}
		}
		//*******************************************************************************
		#endregion
		#region Button events
		//*******************************************************************************
		private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// Closes without saving; the business logic is not called here.
			DialogResult = false;
		}
		//*******************************************************************************
		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			string errMsg;
			// Only the currently shown page is checked, not the other categories.
			if (currentPage.pagesCannotBeClosed(out errMsg))
			{
				MessageBox.Show(errMsg, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}
			// Settings are written before the business logic is told about OK.
			saveSettings();
			optionsBusinessLogic.onOK(true);
			DialogResult = true;

		}
		//*******************************************************************************
		#endregion
		#region Settings
		//*******************************************************************************
		private void loadSettings()
		{
			oldSearchPluginsMinimumStarsRating = CSearchMusicConfig.Instance.MinimumStarsRating;

			dataModel.SearchPluginsMinimumStarsRating = oldSearchPluginsMinimumStarsRating;
		}
		//*******************************************************************************
		private void saveSettings()
		{
			// Example: if 3 was read at load and 3 is chosen, nothing is written. If 4 is chosen,
			// the config becomes 4 and the current search is refreshed with false.
			int newMinimumStarsRating = (int)dataModel.SearchPluginsMinimumStarsRating;
			if (newMinimumStarsRating != oldSearchPluginsMinimumStarsRating)
			{
				CSearchMusicConfig.Instance.MinimumStarsRating = newMinimumStarsRating;
				// No refresh takes place when no callback is registered.
				CytaRoCallbacks.Action_RefreshCurrentSearch?.Invoke(false);
			}
		}
		//*******************************************************************************
		#endregion
		//******************************************************************************
		//*******************************************************************************
		#region Page Icons
		//*******************************************************************************
		private void PageIconsPanel_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// The clicked element's Tag carries the category; elements without an EOptionsPages
			// tag are ignored.
			if(sender is FrameworkElement && (sender as FrameworkElement).Tag is EOptionsPages)
			{
				selectNewPage((EOptionsPages)(sender as FrameworkElement).Tag);
			}
		}
		//*******************************************************************************
		private String getPageHeader(EOptionsPages pageType)
		{
			string headerName = null;
			// Maps each category to its resource key for the header text.
			switch (pageType)
			{
				case EOptionsPages.GENERAL: headerName = "Options_PageIconsHeadersText_General"; break;
				case EOptionsPages.NETWORK: headerName = "Options_PageIconsHeadersText_Network"; break;
				case EOptionsPages.RADIOANDWISHES: headerName = "Options_PageIconsHeadersText_RadioAndWishes"; break;
				case EOptionsPages.SEARCHPLUGINS: headerName = "Options_PageIconsHeadersText_SearchPlugins"; break;
				case EOptionsPages.AUDIOPROCESSING: headerName = "Options_PageIconsHeadersText_AudioProcessing"; break;
				case EOptionsPages.STORAGESANDOUTPUT: headerName = "Options_PageIconsHeadersText_StoragesAndOutput"; break;
				case EOptionsPages.VIDEORECORDING: headerName = "Options_PageIconsHeadersText_VideoRecording"; break;
				case EOptionsPages.ANYWHERE: headerName = "Options_PageIconsHeadersText_Anywhere"; break;
				case EOptionsPages.UISETTINGS: headerName = "Options_PageIconsHeadersText_UISettings"; break;
				case EOptionsPages.AUDIORECORDING: headerName = "Options_PageIconsHeadersText_AudioRecording"; break;
			}
			return GUIUtils.GetStringResource(headerName, "");
		}
		//*******************************************************************************
		#endregion
	}
	//******************************************************************************
}
