/*
 * Builds the header text of the recording mini window from three bound values: the mini window
 * view model, the window state and a pick-video flag. It returns an empty string when a value is
 * unset or of the wrong type, when there is no active session or session info, or when the state
 * matches none of the handled states. Method sessions always show just the site name. Every other
 * state reads a format resource and fills it with the site, browser or player name, or with queue
 * counts. Conversion works in one direction only.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using CytaRo.TabCapture.Shared.ViewModel;
using CytaRo.TabCapture.Video.Model;
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;
using Capture;
using CaptureVideoQueuedRecording;
using BelsaTra.Utils;

namespace CytaRo.TabCapture.Video.SpecificConverters
{
	public class VideoMiniwindowHeaderTextMultiConverter : IMultiValueConverter
    {
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			// WPF passes DependencyProperty.UnsetValue while a binding has not resolved yet. Any
			// such slot, or fewer than three values, falls through to the empty string at the end.
			if (values != null && values.Length >= 3
				&& values[0] != DependencyProperty.UnsetValue
				&& values[1] != DependencyProperty.UnsetValue
				&& values[2] != DependencyProperty.UnsetValue)
            {
                // Each value must also match its expected type. A mismatch in any slot gives an
                // empty header.
                if (values[0] is SaveVideosSessionMiniWindowViewModel saveVideosSessionMiniWindowViewModel
					&& values[1] is SaveVideosSessionWindowState windowState
					&& values[2] is bool isPickVideoSession)
				{
					if (saveVideosSessionMiniWindowViewModel.ActiveVideoSession == null
						|| saveVideosSessionMiniWindowViewModel.ActiveVideoSession.CurrentSessionInfo == null)
					{
						return string.Empty;
					}

					CaptureSessionInfo sessionInfo = saveVideosSessionMiniWindowViewModel.ActiveVideoSession.CurrentSessionInfo;
					// Method sessions return the site name before the window state is looked at,
					// so for them the state does not matter.
					if (sessionInfo.IsMethod)
					{
						return sessionInfo.SiteName;
					}

					// Resolves to an empty string when there is no browser list or no selected
					// browser, so the format calls below never get a null browser name.
					string selectedBrowserName = saveVideosSessionMiniWindowViewModel.CompatibleBrowsers?.SelectedBrowser?.Name ?? string.Empty;
					if (windowState == SaveVideosSessionWindowState.ChooseBrowser)
					{
						return GetTitleForChooseBrowserMode(sessionInfo);
					}

					if (windowState == SaveVideosSessionWindowState.RestartBrowser)
					{
						return GetTitleForRestartBrowserMode(sessionInfo, selectedBrowserName);
					}

					if (windowState == SaveVideosSessionWindowState.ReadyToRecord_PlayVideo)
					{
						return GetTitleForReadyToRecordPlayVideoMode(saveVideosSessionMiniWindowViewModel.ActiveVideoSession.CanChangeRecordingSettings, sessionInfo, selectedBrowserName);
					}

					if (windowState == SaveVideosSessionWindowState.ReadyToRecord_StartQueuedRecording)
					{
						ObservableCollection<QueuedItem> queuedItems = saveVideosSessionMiniWindowViewModel.VideoDataModel.QueuedMode.QueuedItems;
						int queuedItemsCount = queuedItems.Count;
						return GetTitleForReadyToRecordStartQueuedRecordingMode(queuedItemsCount, selectedBrowserName);
					}

					// In these two states a queued recording uses the internal browser's resource
					// name in place of the selected browser. A non-queued recording shows only the
					// site.
					if (windowState == SaveVideosSessionWindowState.ReadyToStartInternalRecording
						|| windowState == SaveVideosSessionWindowState.ChangeRecordingSettings)
					{
						bool isQueuedRecording = saveVideosSessionMiniWindowViewModel.VideoDataModel.RecordingMode == CaptureVideoRecordingMode.Queued;
						ObservableCollection<QueuedItem> queuedItems = saveVideosSessionMiniWindowViewModel.VideoDataModel.QueuedMode.QueuedItems;
						int queuedItemsCount = queuedItems.Count;
						if (isQueuedRecording)
						{
							return GetTitleForReadyToRecordStartQueuedRecordingMode(
								queuedItemsCount,
								GUIUtils.GetStringResource("BrowserSelectionControl_InternalBrowser_Name_Text"));
						}

						return GetTitleForReadyToStartInternalRecordingRecordingMode(sessionInfo.SiteName);
					}

					if (windowState == SaveVideosSessionWindowState.Recording)
					{
						return GetTitleForRecordingMode(
							saveVideosSessionMiniWindowViewModel.ActiveVideoSession.UseDirectLinkDownloading,
							isPickVideoSession,
							sessionInfo,
							saveVideosSessionMiniWindowViewModel.VideoDataModel.QueuedMode);
					}
				}
			}

			return string.Empty;
		}

		private string GetTitleForChooseBrowserMode(CaptureSessionInfo sessionInfo)
		{
			return GetTitle(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_ChooseBrowser_Header"), sessionInfo.SiteName);
		}

		/// <summary>
		/// For Site players, a non-empty site name fills RecordIn with {site, browser} and an empty
		/// one fills RecordFrom with the browser name. Any other player type fills RecordFrom with
		/// the site and player names joined by one space; for example, site "A" and player "B" give
		/// "A B".
		/// </summary>
		private string GetTitleForRestartBrowserMode(CaptureSessionInfo sessionInfo, string browserName)
        {
			if (sessionInfo.PlayerType == SiteHintPlayerType.Site)
			{
				string siteName = sessionInfo.SiteName;
				return string.IsNullOrEmpty(siteName)
					? this.GetTitle(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_Base_RecordFrom_StringFormat"), browserName)
					: this.GetTitle(
						GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_Base_RecordIn_StringFormat"),
						new object[] { siteName, browserName });
			}

			string playerName = sessionInfo.SiteName + " " + sessionInfo.PlayerName;
			return this.GetTitle(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_Base_RecordFrom_StringFormat"), playerName);
		}

		/// <summary>
		/// When settings can still change, the title is the same as in the restart-browser state.
		/// Otherwise it is RecordVideo filled with the site name.
		/// </summary>
		private string GetTitleForReadyToRecordPlayVideoMode(bool canChangeRecordingSettings, CaptureSessionInfo sessionInfo, string browserName)
        {
			return canChangeRecordingSettings
				? this.GetTitleForRestartBrowserMode(sessionInfo, browserName)
				: this.GetTitle(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_Base_RecordVideo_StringFormat"), sessionInfo.SiteName);
		}

		/// <summary>
		/// Placeholder {0} receives the queue count and {1} the browser name.
		/// </summary>
		private string GetTitleForReadyToRecordStartQueuedRecordingMode(int queuedItemsCount, string browserName)
        {
			return this.GetTitle(
				GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_Base_RecordVideosIn_StringFormat"),
				new object[] { queuedItemsCount, browserName });
		}

		private string GetTitleForReadyToStartInternalRecordingRecordingMode(string siteName)
        {
			return GetTitle(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_Base_RecordVideo_StringFormat"), siteName);
		}

		/// <summary>
		/// The checks run in a fixed order. Direct-link downloading comes first and picks one of
		/// two fixed texts by the pick flag. Pick-video sessions come next. After that, a missing
		/// queued mode gives an empty title, a queued session shows the current and total track
		/// numbers, and any other session shows RecordWhat with the site name.
		/// </summary>
		private string GetTitleForRecordingMode(bool useDirectLinkDownloading, bool isPickVideoSession, CaptureSessionInfo sessionInfo, ICaptureVideoQueuedRecording queuedMode)
        {
			if (useDirectLinkDownloading)
			{
				return !isPickVideoSession
					? GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_Title_DirectLink_SaveAllVideos_Text")
					: GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_Title_DirectLink_PickVideo_Text");
			}

			if (isPickVideoSession)
			{
				return GUIUtils.GetStringResource("SaveVideoSelectMode_PickVideos");
			}

			if (queuedMode != null)
			{
				if (sessionInfo.IsQueuedRecording)
				{
					return this.GetTitle(
						GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_Title_QueuedMode_StringFormat"),
						new object[] { queuedMode.CurrentTrackNumber, queuedMode.TrackCount });
				}

				return this.GetTitle(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_Base_RecordWhat_StringFormat"), sessionInfo.SiteName);
			}

			return string.Empty;
		}

		/// <summary>
		/// Fills a single {0} placeholder.
		/// </summary>
		private string GetTitle(string format, string parameter)
        {
			return string.Format(format, parameter);
		}
		/// <summary>
		/// Each element of the array fills the placeholder with the same index, starting at {0}.
		/// </summary>
		private string GetTitle(string format, object[] parameters)
        {
			return string.Format(format, parameters);
		}

		/// <summary>
		/// Only one-way bindings are supported; going back always throws.
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException($"{nameof(VideoMiniwindowHeaderTextMultiConverter)} ConvertBack not supported!");
		}
	}
}
