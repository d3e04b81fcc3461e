/*
 * Backs the user-interface options page: lists of color schemes, font sizes and languages, plus
 * one selection per setting and a command that restores suppressed messages. OnLoadSettings has to
 * run before the page binds, because it fills the lists and creates every Selected… value along
 * with SmartPlaylistLimit. Each value is a ResettableValue built from the stored setting, a fixed
 * second value and a handler. The handler applies the change at once, by reloading the skin,
 * re-zooming, prompting for a restart or pushing the limit to the playlists logic. The restore
 * command clears dialog suppression across several config singletons and the plugin layer.
 */
using ManagedConfig;
using System.Windows.Input;
using TormeraComponents;
using TormeraComponents.MM;
using TormeraComponents.Utils;
using ManagedInterfaces;
using System.Collections.Generic;
using TormeraComponents.TaskDialogs;
using System.Windows;
using MediaManager.Config;
using BelsaTra.Utils;
using System.Linq;
using TaskDialogInterop;
using TaskDialog = TormeraComponents.TaskDialogs.TaskDialog;

namespace CytaRo.Options
{
	public class Page_UserInterfaceVm : PageBaseVm
	{
		public List<SkinFrameStrings> ColorSchemes { get; private set; } = new List<SkinFrameStrings>();
		public List<ZoomFactorStrings> FontSizes { get; private set; } = new List<ZoomFactorStrings>();
		public List<string> Languages { get; private set; } = new List<string>();

		public Page_UserInterfaceVm(Window window)
		{
			// With no window given, the main window is used; this window owns the language restart
			// dialog so the dialog stays on top of it.
			optionsWindow = window ?? Application.Current.MainWindow;
			RestoreMessagesCommand = new RelayCommand(OnRestoreMessages);
		}

		public ResettableValue<SkinFrameStrings> SelectedColorScheme { get; private set; }
		public ResettableValue<ZoomFactorStrings> SelectedFontSize { get; private set; }
		public ResettableValue<string> SelectedLanguage { get; private set; }
		public ResettableValue<int> SmartPlaylistLimit { get; private set; }

		public ICommand RestoreMessagesCommand { get; }

		/// <summary>
		/// Resets suppression in OptionsBridge, the capture, music-finder, common, media-manager
		/// and single-file-editor configs, and the plugin business logic. The confirmation message
		/// is shown only after every reset has run.
		/// </summary>
		private void OnRestoreMessages()
		{
			OptionsBridge.ResetDialogsToFirstTime();

			CaptureConfig.Instance.FirstTimeBatchingWithWmp = true;
			CaptureConfig.Instance.FirstTimeBatchingVideoWithItunes = true;
			CaptureConfig.Instance.FirstTimeBatchingAudioWithItunes = true;
			CaptureConfig.Instance.ShowUnregisterFiltersWarning = true;
			CMusicFinderConfig.Instance.ShowDeletedFulfilledWishesWarningMessage = true;
			CommonConfig.Instance.ConnectLocalPluginsWhenStartPlaying = -1;
			CommonConfig.Instance.ShowPinCategoriesWarningMessage = true;
			CommonConfig.Instance.UserPreferredPhoneForAds = 0;
			CommonConfig.Instance.ShowExtractSubtitlesFromPodcastsMessage = true;
			MediaManagerConfig.Instance.DontShowRemovedFilesDialog = false;
			MediaManagerConfig.Instance.DontShowRemovedFromPlaylistDialog = false;
			SingleFileEditorConfig.Instance.HideResetValuesConfirmationDialog = false;
			PluginDialogsManager.Instance.PluginsViewModel.BusinessLogicBridge.ResetDialogsToFirstTime();

			TaskDialog.ShowMessage(GUIUtils.GetStringResource("optionsWindow_UserInterface_Message_RestoreSuppressedDialogs"));
		}

		public override void OnLoadSettings()
		{
			ColorSchemes = TormeraView.Instance.getAvailableSkinList();
			// Grayed zoom entries are dropped, so they can never become the current or fallback
			// choice.
			FontSizes = MainWndRef.getZoomFactorList().Where(zfs => !zfs.isGrayed).ToList();
			Languages = LanguageSupport.Languages;
			// Both lookups use FirstOrDefault, so a stored skin name missing from the available
			// list gives a null current value instead of throwing; the same holds for the default
			// skin.
			SelectedColorScheme = new ResettableValue<SkinFrameStrings>(ColorSchemes.FirstOrDefault(cs => cs.SkinName == CommonConfig.Instance.CurrentSkinName), ColorSchemes.FirstOrDefault(cs => cs.SkinName == TormeraView.Instance.getDefaultSkin()), OnSelectedColorSchemeChanged);
			// The current entry is the one flagged isCurrent, and the second value is the entry
			// whose zoomToApply is 100; either is null if no entry matches.
			SelectedFontSize = new ResettableValue<ZoomFactorStrings>(FontSizes.FirstOrDefault(fs => fs.isCurrent), FontSizes.FirstOrDefault(fs => fs.zoomToApply == 100), OnSelectedFontSizeChanged);
			// The second value is the first language in LanguageSupport.Languages, or null when
			// that list is empty.
			SelectedLanguage = new ResettableValue<string>(TormeraInfo.Instance.Language, Languages.FirstOrDefault(), OnSelectedLanguageChanged);
			// The second value, 100, is also the first entry of SmartPlaylistLimits.
			SmartPlaylistLimit = new ResettableValue<int>(MoSettings.Instance.SmartPlaylistLimit, 100, OnSmartPlaylistLimitChanged);
		}

		/// <summary>
		/// Cancel returns before CommonConfig is touched, so the language is not saved. Any other
		/// result saves it, and only command button 0 (Restart now) restarts at once; Restart later
		/// leaves the new language to take effect on the next start.
		/// </summary>
		private void OnSelectedLanguageChanged(string newValue)
		{
			// Ask for restart
			var result = TaskDialog.Show(new TaskDialogOptions
			{
				Title = GUIUtils.GetStringResource("optionsWindow_UserInterface_newLanguageDialogTitle"),
				Owner = optionsWindow, // must bind to optionswindow!
				CommonButtons = TaskDialogCommonButtons.Yes|TaskDialogCommonButtons.Cancel,
				CommandButtons = new string[] { GUIUtils.GetStringResource("optionsWindow_UserInterface_newLanguageDialog_RestartNow"), GUIUtils.GetStringResource("optionsWindow_UserInterface_newLanguageDialog_RestartLater") },
				MainIcon = TaskDialogIcon.Warning,
				MainInstruction = GUIUtils.GetStringResource("optionsWindow_UserInterface_newLanguageDialogMainInstruction"),
				Content = GUIUtils.GetStringResource("optionsWindow_UserInterface_newLanguageDialogContent")
			});

			// If canceled, nothing to do.
			if (result.Result == TaskDialogSimpleResult.Cancel)
				return;

			// Set language
			CommonConfig.Instance.Language = newValue;

			// Restart now?
			if (result.CommandButtonResult == 0)
				MainWndCommands.Instance.restartTormera();
		}

		/// <summary>
		/// The zoom is applied to the main window first and then persisted, so the window and the
		/// config hold the same zoomToApply.
		/// </summary>
		private void OnSelectedFontSizeChanged(ZoomFactorStrings value)
		{
			MainWndRef.ZoomHasChangeInOptions(value.zoomToApply);
			CommonConfig.Instance.ZoomFactor = value.zoomToApply;
		}

		/// <summary>
		/// Only the skin name goes to the main window for reload; this handler writes nothing to
		/// CommonConfig.
		/// </summary>
		private void OnSelectedColorSchemeChanged(SkinFrameStrings value)
		{
			MainWndRef.ChangeAndReloadSkin(value.SkinName);
		}

		/// <summary>
		/// Fixed choices offered for the smart playlist limit, smallest first.
		/// </summary>
		public static int[] SmartPlaylistLimits { get; } = { 100, 250, 500, 1000, 2500, 5000, 10000};

		/// <summary>
		/// The limit is saved to settings and also handed to the playlists logic, so open smart
		/// playlists use it without reloading the page.
		/// </summary>
		private void OnSmartPlaylistLimitChanged(int limit)
		{
			MoSettings.Instance.SmartPlaylistLimit = limit;
			MMHolder.PlaylistsTabBusinessLogic.SetSmartPlaylistLimit (limit);
		}
	}
}
