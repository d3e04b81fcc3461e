// Stand-in for the product's MediaManager library: only the members that this program uses.

namespace MediaManager.TabPlaylists
{
    public partial class CommandMenuPlaylists
    {
        public static System.Func<MediaFile, BelsaTra.Utils.LogicalTrack> CreateNewLogicalTrack { get; set; }
    }

    public partial class PlaylistVm
    {

        public bool IsUserPlaylist { get; set; }
        public object Playlist { get; set; }

        public string Name { get; set; }
    }

    public partial class PlaylistWrapper
    {
        public enum HeaderTypes
        {
            RecordingSession,
            UserPlaylist,
            SmartList,
            RecentPlaylist,
            User,
        }
    }

    public partial class PlaylistsHistoryItem
    {
        public MediaManager.TabPlaylists.SelectedPlaylist SelectedPlaylist { get; set; }
    }

    public partial class PlaylistsTabVm
    {

        public MediaManager.TabPlaylists.CommandsInfo Commands { get; set; } = new MediaManager.TabPlaylists.CommandsInfo();

        public MediaManager.TabPlaylists.UserPlaylists UserPlaylists { get; set; } = new MediaManager.TabPlaylists.UserPlaylists();
        public PlaylistVm CurrentPlaylist { get; set; }
    }

    public partial class CommandsInfo
    {

        public System.Windows.Input.ICommand GetRemoveFromPlaylist(MediaManager.Model.UserPlaylist userPlaylist)
        {
            return default;
        }
        public System.Windows.Input.ICommand GetAddToPlaylist(object p)
        {
            return default;
        }
    }

    public partial class UserPlaylists : System.Collections.Generic.List<PlaylistVm>
    {
    }


    public partial class SelectedPlaylist
    {
        public MediaManager.TabPlaylists.PlaylistVm PlaylistVm { get; set; }
    }

}
