/*
 * Maps a playlist header kind to its localized caption for one-way bindings; unknown kinds and
 * non-header values give null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using MediaManager.TabPlaylists;
using BelsaTra.Utils;

namespace CytaRo.MediaManager;

public class GetPlaylistHeaderConverter : IValueConverter
{
	public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
	{
		if (value is PlaylistWrapper.HeaderTypes type)
		{
			return type switch
			{
				PlaylistWrapper.HeaderTypes.RecentPlaylist => GUIUtils.GetStringResource("TabPlaylists_Header_RecentPlaylists"),
				PlaylistWrapper.HeaderTypes.SmartList => GUIUtils.GetStringResource("TabPlaylists_Header_SmartLists"),
				PlaylistWrapper.HeaderTypes.UserPlaylist => GUIUtils.GetStringResource("TabPlaylists_Header_UserPlaylists"),
				PlaylistWrapper.HeaderTypes.RecordingSession => GUIUtils.GetStringResource("TabPlaylists_Header_RecordingSessions"),
				_ => null
			};
		}

		// Any other value, including null, produces no caption.
		return null;
	}

	public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
	{
		// Only one-way binding is supported; a two-way binding that reaches here throws
		// NotSupportedException.
		throw new NotSupportedException();
	}
}
