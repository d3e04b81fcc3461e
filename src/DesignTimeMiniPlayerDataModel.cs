using MOP;

namespace CytaRo
  {
  /// <summary>
  /// Design-time data model used to set initial data for mini player (usually used in design-time mode)
  /// </summary>
  public class DesignTimeMiniPlayerDataModel : MiniPlayerDataModel
  {
    public DesignTimeMiniPlayerDataModel()
    {
      // Replaces the progress models with sample versions so progress bars show in the designer.
      progressViewModel= new DesignTimeMoProgresViewModel();
      copyProgressViewModel = new DesignTimeMoCopyProgresViewModel();
      PlaylistViewCtrl_NewTracksCount = 155;
      SecondDeviceSelected = true;

      //current playlist list init with design time data
      MiniplayerPlaylist.EmptyListText = "This is the text that appears when there are no items in the current list.";
      MiniplayerPlaylist.CurrentPlaylistName = "My new playlist";

      MiniplayerPlaylist.PlaylistViewCtrl_IsAutomaticOn = true;
      MiniplayerPlaylist.PlaylistViewCtrl_IsAutomaticEnabled = true;
      MiniplayerPlaylist.SecondDevice = new DesignTimeMoDeviceViewModel( false);
      // The same status text goes to both playlist models so both views show a filled status bar.
      miniplayerPlaylistDataModel.StatusText  = "Playlist contains 100 tracks.Filtered 50. 1 selected.";
      tabPlaylistDataModel.StatusText         = "Playlist contains 100 tracks.Filtered 50. 1 selected.";
    }
  }
}
