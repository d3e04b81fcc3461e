/*
 * Builds the display title of a view-history entry by dispatching on its concrete DTO type to
 * per-source helpers. The helpers join their parts with " - " and fall back to the localized "All"
 * text where a location is empty. Unknown types yield null and ConvertBack always returns null.
 */
using TormeraComponents;
using TormeraComponents.ViewHistory.DTO;
using BelsaTra.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Data;

namespace CytaRo;

public class HistoryItemTitleConverter : IValueConverter
{
	public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		return value switch
		{
			DashboardHistoryItemDto dashboardHistoryItem => dashboardHistoryItem.SearchText, 
			RadioHistoryItemDto radioHistoryItem => GetRadioDisplayText(radioHistoryItem), 
			TvHistoryItemDto tvHistoryItem => GetTvDisplayText(tvHistoryItem), 
			PodcastHistoryItemDto podcastHistoryItem => GetPodcastsDisplayText(podcastHistoryItem), 
			PlaylistsHistoryItemDto playlistsHistoryItem => string.IsNullOrEmpty(playlistsHistoryItem.PlaylistName) ? GUIUtils.GetStringResource("TabDashboard_AllPlaylists") : playlistsHistoryItem.PlaylistName, 
			FileBrowserHistoryItemDto fileBrowserItem => GetFileBrowserDisplayText(fileBrowserItem), 
			ImproveFilesHistoryItemDto improveFilesHistoryItem => HistoryLabelHelper.ToTranslatedString(improveFilesHistoryItem.Tab) ?? "", 
			CaptureAudioHistoryItemDto captureAudioHistoryItem => GetCaptureAudioDisplayText(captureAudioHistoryItem), 
			CaptureVideoHistoryItemDto captureVideoHistoryItem => HistoryLabelHelper.ToTranslatedString(captureVideoHistoryItem.Tab) ?? "", 
			_ => null, 
		};
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		return null;
	}

	private string GetFileBrowserDisplayText(FileBrowserHistoryItemDto fileBrowserItem)
	{
		// Zero or several paths show a count, e.g. 3 paths give "3 " followed by the folders text.
		// Only exactly one path shows its last segment.
		if (fileBrowserItem.SelectedDirectoryPaths.Count != 1)
		{
			return $"{fileBrowserItem.SelectedDirectoryPaths.Count} {GUIUtils.GetStringResource("TabDashboard_Folders")}";
		}
		// A path ending in a separator gives an empty name here.
		return Path.GetFileName(fileBrowserItem.SelectedDirectoryPaths.First()) ?? "";
	}

	private string GetCaptureAudioDisplayText(CaptureAudioHistoryItemDto captureAudioHistoryItem)
	{
		string viewText = (captureAudioHistoryItem.ShowItemsInTableView ? GUIUtils.GetStringResource("MoTab_FileViews_Tab_ColumnTable") : GUIUtils.GetStringResource("MoTab_FileViews_Tab_SimpleList"));
		string text = (captureAudioHistoryItem.IsQueuedItem ? GUIUtils.GetStringResource("ViewHistory_Audio_Queue") : GUIUtils.GetStringResource("ViewHistory_Audio_Normal"));
		// The table or list view part is appended only for queued items; normal items show just
		// their label.
		if (captureAudioHistoryItem.IsQueuedItem)
		{
			text = text + " - " + viewText;
		}
		return text;
	}

	private string GetPodcastsDisplayText(PodcastHistoryItemDto podcastHistoryItem)
	{
		string text = "";
		// Breadcrumbs are de-duplicated before joining, e.g. A, B, A gives "A - B". Null or empty
		// breadcrumbs give "".
		string text2 = ((podcastHistoryItem.Breadcrumbs?.Any() ?? false) ? string.Join(" - ", podcastHistoryItem.Breadcrumbs.Distinct().ToList()) : "");
		string text3 = text;
		string text4 = (string.IsNullOrEmpty(text2) ? "" : (text2 + " - "));
		string text5 = podcastHistoryItem.CurrentLocation;
		// Breadcrumbs "A - B" with location "C" give "A - B - C"; with no location the title ends
		// in the "All" text.
		return text3 + text4 + (string.IsNullOrEmpty(text5) ? GUIUtils.GetStringResource("IDS_All") : text5);
	}

	private string GetRadioDisplayText(RadioHistoryItemDto radioHistoryItem)
	{
		string text = "";
		// A non-empty country is prefixed in brackets, e.g. "[X] - ".
		text += (string.IsNullOrEmpty(radioHistoryItem.Country) ? "" : ("[" + radioHistoryItem.Country + "] - "));
		string text2 = "";
		if (radioHistoryItem.Breadcrumbs?.Any() ?? false)
		{
			text2 = string.Join(" - ", radioHistoryItem.Breadcrumbs);
		}
		text += (string.IsNullOrEmpty(text2) ? "" : (text2 + " - "));
		string text3 = radioHistoryItem.CurrentLocation;
		// This location-or-All tail is the fallback most cases append when their specific name is
		// null.
		string text4 = (string.IsNullOrEmpty(text3) ? GUIUtils.GetStringResource("IDS_All") : text3);
		switch (radioHistoryItem.ActionType)
		{
		case RadioHistoryItemActionTypes.SearchItemClicked:
			// When the parameter map exists, the first "query" value is appended, or nothing if
			// that key is absent. Only a missing map falls back to the location text.
			if (radioHistoryItem.RequestParameter != null)
			{
				if (radioHistoryItem.RequestParameter.TryGetValue("query", out var value))
				{
					text += value.FirstOrDefault();
				}
			}
			else
			{
				text += text4;
			}
			break;
		case RadioHistoryItemActionTypes.StationItemClicked:
		{
			string streamName = radioHistoryItem.StreamName;
			if (streamName != null)
			{
				text += streamName;
			}
			else
			{
				text += text4;
			}
			break;
		}
		case RadioHistoryItemActionTypes.AccordionItemClicked:
		{
			string streamName2 = radioHistoryItem.StreamName;
			if (streamName2 != null)
			{
				text += streamName2;
			}
			else
			{
				text += text4;
			}
			break;
		}
		case RadioHistoryItemActionTypes.LeftListItemSelection:
		{
			string listItemName = radioHistoryItem.ListItemName;
			if (listItemName != null)
			{
				text += listItemName;
			}
			else
			{
				text += text4;
			}
			break;
		}
		case RadioHistoryItemActionTypes.LeftListShowAll:
			text += text4;
			break;
		case RadioHistoryItemActionTypes.RightSideSingleStationAccordionController:
		{
			RadioSingleStationTab singleStationTab = radioHistoryItem.SingleStationTab;
			string streamName3 = radioHistoryItem.StreamName;
			// With no stream name this case appends nothing, leaving only the prefix, which may
			// end in " - ".
			if (streamName3 == null)
			{
				break;
			}
			// Unknown tab values give an empty suffix, so the title then ends in " - ".
			string arg = singleStationTab switch
			{
				RadioSingleStationTab.Shows => GUIUtils.GetStringResource("TabHeaderContent_Shows"), 
				RadioSingleStationTab.Playlists => GUIUtils.GetStringResource("TabHeaderContent_Playlists"), 
				RadioSingleStationTab.Suggestions => GUIUtils.GetStringResource("TabHeaderContent_Suggestions"), 
				RadioSingleStationTab.News => GUIUtils.GetStringResource("TabHeaderContent_News"), 
				_ => "", 
			};
			text = text + streamName3 + " - " + arg;
			break;
		}
		case RadioHistoryItemActionTypes.ShowAllLink:
			// This replaces the whole text, dropping the country and breadcrumb prefix, with the
			// countries or subgenres label.
			text = ((radioHistoryItem.LeftSideNavigationType == AutoRipContext.eLeftSideNavigationType.Countries) ? GUIUtils.GetStringResource("IDS_CONTEXTMENU_COLTYPE_COUNTRIES") : GUIUtils.GetStringResource("IDS_CONTEXTMENU_COLTYPE_SUBGENRES"));
			break;
		default:
			text += text4;
			break;
		}
		return text;
	}

	private string GetTvDisplayText(TvHistoryItemDto tvHistoryItem)
	{
		// The parts are the filter type and the country, then the selection summary and the
		// display text, each only when non-empty.
		string text = HistoryLabelHelper.ToTranslatedString(tvHistoryItem.LeftFilterType);
		string tvCountry = tvHistoryItem.TvCountry;
		string multiSelectionString = GetMultiSelectionString(tvHistoryItem.LeftSelection);
		string text2 = text + " - " + tvCountry;
		if (!string.IsNullOrEmpty(multiSelectionString))
		{
			text2 = text2 + " - " + multiSelectionString;
		}
		if (!string.IsNullOrEmpty(tvHistoryItem.DisplayText))
		{
			text2 = text2 + " - " + tvHistoryItem.DisplayText;
		}
		return text2;
	}

	private string GetMultiSelectionString(IEnumerable<string> list)
	{
		// Count() enumerates the sequence on every call. A null or empty list gives an empty
		// string.
		if (list == null || list.Count() <= 0)
		{
			return string.Empty;
		}
		if (list.Count() == 1)
		{
			return list.FirstOrDefault()?.ToString();
		}
		// Several items show a formatted count, e.g. 4 selections fill the multiple-items format
		// with 4.
		return string.Format(GUIUtils.GetStringResource("cmf_MultipleItems_StringFormat"), list.Count());
	}
}
