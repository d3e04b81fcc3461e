/*
 * Builds the main instruction header for the recording mini window from two bound values: the mini
 * window view model and its current window state. Each state picks a localized format string by
 * resource key. The string is filled with the site name, player name or selected browser name,
 * taken from the view model's active session info and browser list. Missing, unset or wrongly
 * typed input, or a state with no branch below, yields an empty string. Conversion only goes one
 * way; ConvertBack throws.
 */
using Capture;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using CytaRo.Common;
using CytaRo.TabCapture.Video.ViewModel.RecordingMiniWindow;
using CytaRo.TabCapture.Video.Model;
using BelsaTra.Utils;
using CompatibleBrowser = CytaRo.TabCapture.Video.Model.CompatibleBrowser;



namespace CytaRo.TabCapture.Video.SpecificConverters
{
    public class RecordingMiniWindowStateToMainInstructionTextMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Both inputs are needed: values[0] must be the view model and values[1] the state;
            // fewer than two values falls through to the empty string.
            if (values != null && values.Length >= 2)
            {
                // DependencyProperty.UnsetValue shows up while a binding has not resolved yet, so
                // the empty string is returned instead of reading placeholder objects.
                if (values[0] != DependencyProperty.UnsetValue && values[1] != DependencyProperty.UnsetValue)
                {
                    SaveVideosSessionMiniWindowViewModel viewModel = values[0] as SaveVideosSessionMiniWindowViewModel;

                    if (viewModel != null)
                    {
                        SaveVideosSessionWindowState state;
                        object val = values[1];

                        if (val is SaveVideosSessionWindowState)
                        {
                            state = (SaveVideosSessionWindowState)val;

                            // The site and player names from the current session info are read
                            // once here and reused as format arguments in the branches below.
                            CaptureSessionInfo info = viewModel.ActiveVideoSession.CurrentSessionInfo;

                            string siteName = info.SiteName;
                            string playerName = info.PlayerName;

                            CompatibleBrowser selectedBrowser = viewModel.CompatibleBrowsers?.SelectedBrowser;

                            // Falls back to an empty string when there is no browser list or no
                            // selection, so the formats that use browserName still produce text.
                            string browserName = selectedBrowser?.Name ?? string.Empty;

                            if (state == SaveVideosSessionWindowState.ChooseBrowser)
                            {
                                return string.Format(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_ChooseBrowser_Header"), siteName);
                            }
                            else if (state == SaveVideosSessionWindowState.RestartBrowser)
                            {
                                // A running browser gets the restart wording and one that is not
                                // running gets the start wording; both are filled with the
                                // browser's name.
                                if (selectedBrowser.IsRunning)
                                {
                                    return string.Format(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_RestartBrowser_Header"), selectedBrowser.Name);
                                }
                                else
                                {
                                    return string.Format(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_StartBrowser_Header"), selectedBrowser.Name);
                                }
                            }
                            else if (state == SaveVideosSessionWindowState.ReadyToRecord_PlayVideo)
                            {
                                // The play-video cases are tested in order: player app, then
                                // IsMethod, then direct-link download, then player type. For
                                // example, a session that is not a player app, with IsMethod and
                                // SupportDirectLinkDownload false, PlayerType Web and an empty
                                // SiteName, ends at the PlayInBrowser header filled with the
                                // browser name only.
                                if (viewModel.IsPlayerApp)
                                {
                                    return string.Format(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_PlayVideoInPlayer_Header"), siteName, playerName);
                                }
                                else if (info.IsMethod)
                                {
                                    return string.Format(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_PlayVideoInBrowser_Header"), browserName);
                                }
                                else if (info.SupportDirectLinkDownload)
                                {
                                    // Uses the same resource key as the IsMethod branch, but fills
                                    // it with the site name instead of the browser name.
                                    return string.Format(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_PlayVideoInBrowser_Header"), info.SiteName);
                                }
                                else
                                {
                                    // Web player types get browser wording, with the site named
                                    // when known; any other player type reuses the player-app
                                    // header.
                                    if (info.PlayerType == SiteHintPlayerType.Web)
                                    {
                                        if (!string.IsNullOrEmpty(siteName))
                                        {
                                            return string.Format(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_PlaySiteInBrowser_Header"), siteName, browserName);
                                        }
                                        else
                                        {
                                            return string.Format(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_PlayInBrowser_Header"), browserName);
                                        }
                                    }
                                    else
                                    {
                                        return string.Format(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_PlayVideoInPlayer_Header"), siteName, playerName);
                                    }
                                }
                            }
                            else if (state == SaveVideosSessionWindowState.ReadyToRecord_StartQueuedRecording)
                            {
                                return GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_StartQueuedRecording_Header");
                            }
                            else if (state == SaveVideosSessionWindowState.ReadyToStartInternalRecording)
                            {
                                // Outside queued mode the header names the site; in queued mode it
                                // shows the same header as ReadyToRecord_StartQueuedRecording.
                                if (!viewModel.IsQueuedMode)
                                {
                                    return string.Format(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_Base_RecordWhat_StringFormat"), siteName);
                                }
                                else
                                {
                                    return GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_StartQueuedRecording_Header");
                                }
                            }
                            else if (state == SaveVideosSessionWindowState.ChangeRecordingSettings)
                            {
                                return string.Format(GUIUtils.GetStringResource("CaptureVideo_SaveVideosSessionWindow_Base_RecordWhat_StringFormat"), siteName);
                            }
                        }
                    }
                }
            }

            // Reached whenever a check above fails and for any state value not handled above.
            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // A header string cannot be mapped back to a view model and a state, so two-way use is
            // rejected.
            throw new NotSupportedException("RecordingMiniWindowStateToMainInstructionTextMultiConverter ConvertBack not supported!");
        }
    }
}
