/*
 * Turns a view-history item into the localized name of the tab it came from, picking the string
 * resource by the item's concrete DTO type. Unknown types yield null. ConvertBack always returns
 * null, so only one-way bindings work.
 */
using TormeraComponents.ViewHistory.DTO;
using BelsaTra.Utils;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CytaRo;

public class HistoryItemLocationConverter : IValueConverter
{
	public object? Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		return value switch
		{
			DashboardHistoryItemDto => GUIUtils.GetStringResource("IDS_MAINWND_TAB_DASHBOARD"), 
			RadioHistoryItemDto => GUIUtils.GetStringResource("IDS_MAINWND_TAB_RADIO"), 
			TvHistoryItemDto => GUIUtils.GetStringResource("IDS_MAINWND_TAB_TV"), 
			PodcastHistoryItemDto => GUIUtils.GetStringResource("ItemSourceType_PodCast"), 
			PlaylistsHistoryItemDto => GUIUtils.GetStringResource("IDS_MAINWND_TAB_PLAYLIST"), 
			FileBrowserHistoryItemDto fileBrowserItem => GUIUtils.GetStringResource("IDS_MAINWND_TAB_MEDIA_FILES") + " - " + (fileBrowserItem.IsDetailsView ? GUIUtils.GetStringResource("MoTab_FileViews_Tab_ColumnTable") : GUIUtils.GetStringResource("MoTab_FileViews_Tab_SimpleList")), 
			ImproveFilesHistoryItemDto => GUIUtils.GetStringResource("IDS_MAINWND_TAB_IMPROVE"), 
			CaptureAudioHistoryItemDto => GUIUtils.GetStringResource("IDS_MAINWND_TAB_CAPTURE_AUDIO"), 
			CaptureVideoHistoryItemDto => GUIUtils.GetStringResource("IDS_MAINWND_TAB_CAPTURE_VIDEO"), 
			_ => null, 
		};
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		return null;
	}
}
