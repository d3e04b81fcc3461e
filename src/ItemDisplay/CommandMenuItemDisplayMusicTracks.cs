/*
 * Reuses the music-tracks command menu for the item display, hiding its More entry and removing
 * its play/stop entry from the items.
 */
using CytaRo.MediaManager;
using TormeraServerAPI;
using GlobalPlayer;
using MediaManager;
using MediaManager.Model;
using MediaManager.ViewModel;
using BelsaTra.RSControls;
using BelsaTra.RSControls.CommandMenuFramework;
using BelsaTra.Utils;
using SearchMusic;
using System.Collections.Generic;
using System.Windows;

namespace CytaRo.ItemDisplay
{
    public class CommandMenuItemDisplayMusicTracks : CommandMenuMusicTracks
    {
        public CommandMenuItemDisplayMusicTracks()
        {
            MoreMenuItem.IsItemVisible = false;
            this.Items.Remove(musicTracksPlayStopCommandMenuItem);
        }
    }
}
