/*
 * Implements the global player's play, stop, pause, next and previous commands as static methods
 * over shared singleton data models, each paired with a CanExecute check. A shared flag makes a
 * command return at once while another command is being handled. Every action that changes
 * playback also updates PlayerCommandState.IsPaused. Next and Previous either move within the
 * playing list or only move the display selection, depending on whether an item is playing.
 */
using System.Windows.Input;
using BelsaTra.Utils;

namespace CytaRo
{
    public class PlayerControlCommands
    {
        public enum PlayerControlCommand
        {
            PlayerControlCommand_Play,
            PlayerControlCommand_Stop,
            PlayerControlCommand_Pause,
            PlayerControlCommand_Next,
            PlayerControlCommand_Previous
        }

        /// <summary>
        /// Captured once, when the class is first used.
        /// </summary>
        private static GlobalPlayer.GlobalPlayerControlsDataModel dataModel = GlobalPlayer.GlobalPlayerControlsDataModel.Instance;
        /// <summary>
        /// Set for the duration of each command so that a command triggered while another is
        /// running returns without acting.
        /// </summary>
        private static bool commandHandlingInProgress = false;

        public static void Play()
        {
            if (commandHandlingInProgress)
                return;

            commandHandlingInProgress = true;
            // Starts the item currently shown in the item display through the current display
            // list, then marks playback as not paused.
            SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayList.playDisplayItem(SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayItem, true);
            dataModel.PlayerCommandState.IsPaused = false;
            commandHandlingInProgress = false;
        }

        /// <summary>
        /// Plays the item that the item display shows (its play buttons).
        /// </summary>
        public static void PlayCurrentDisplayItem()
        {
            Play();
        }

        /// <summary>
        /// Continues a paused item; does nothing when nothing is paused.
        /// </summary>
        public static void Resume()
        {
            // Pause toggles, so it is called only when the state says paused; otherwise this would
            // pause playback.
            if (dataModel.PlayerCommandState.IsPaused)
                Pause();
        }

        public static bool CanExecutePlay()
        {
            // Uses an explicit cast, so the current display item must be a PlayableItem or the
            // cast throws.
            return ((GlobalPlayer.PlayableItem)SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayItem).CanStartPlay;
        }

        public static void Stop()
        {
            if (commandHandlingInProgress)
                return;

            // A full-screen video is first returned to whichever mode was recorded before full
            // screen. This happens before the re-entry flag is set.
            if (dataModel.IsVideoFullScreen)
            {
                if (dataModel.IsVideoBeforeFullScreenInMain)
                    dataModel.setEmbeddedMode();
                if (dataModel.IsVideoBeforeFullScreenItemDisplayOnly)
                    dataModel.setItemDisplayOnlyMode();
            }

            commandHandlingInProgress = true;
            dataModel.CurrentPlayList.stopCurrentItem();
            dataModel.PlayerCommandState.IsPaused = false;
            commandHandlingInProgress = false;
        }

        public static bool CanExecuteStop()
        {
            return dataModel.CurrentPlayerDataModel.IsStopAllowed;
        }

        public static void Pause()
        {
            if (commandHandlingInProgress)
                return;

            commandHandlingInProgress = true;
            // The player toggle and the IsPaused flip must happen together, so the flag keeps
            // matching the player state.
            dataModel.CurrentPlayList.togglePause();
            dataModel.PlayerCommandState.IsPaused = !dataModel.PlayerCommandState.IsPaused;
            commandHandlingInProgress = false;
        }

        public static bool CanExecutePause()
        {
            return dataModel.CurrentPlayerDataModel.IsPauseAllowed;
        }

        public static void Next()
        {
            if (commandHandlingInProgress)
                return;

            commandHandlingInProgress = true;
            // While an item is playing, the playlist moves on to the next item. Otherwise only the
            // display selection moves to the next playable item, and the paused state is cleared
            // only if such an item was found.
            if (GlobalPlayer.GlobalPlayerControlsDataModel.Instance.CurrentPlayingItem.IsPlaying)
            {
                Logger.Instance().WriteLog(LogLevels.Debug, "GLOBAL PLAYER buttonNext playNextItem START");
                dataModel.CurrentPlayList.playNextItem(GlobalPlayer.GlobalPlayerControlsDataModel.Instance.CurrentPlayingItem, true);
                dataModel.PlayerCommandState.IsPaused = false;
                Logger.Instance().WriteLog(LogLevels.Debug, "GLOBAL PLAYER buttonNext playNextItem END");
            }
            else
            {
                Logger.Instance().WriteLog(LogLevels.Debug, "GLOBAL PLAYER buttonNext selectNextPlayableItem START");
                var displayList = SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayList;
                if (displayList.selectNextPlayableItem((GlobalPlayer.PlayableItem)SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayItem) != null)
                {
                    displayList.applyNewSelectionToItemDisplay();
                    dataModel.PlayerCommandState.IsPaused = false;
                }
                Logger.Instance().WriteLog(LogLevels.Debug, "GLOBAL PLAYER buttonNext selectNextPlayableItem END");
            }
            commandHandlingInProgress = false;
        }

        public static bool CanExecuteNext()
        {
            return dataModel.CurrentPlayList.CanPlayNext;
        }

        public static void Previous()
        {
            if (commandHandlingInProgress)
                return;

            commandHandlingInProgress = true;
            if (GlobalPlayer.GlobalPlayerControlsDataModel.Instance.CurrentPlayingItem.IsPlaying)
            {
                // Same split as Next: the playing list steps back, or else the display selection
                // moves to the previous playable item if there is one.
                dataModel.CurrentPlayList.playPreviousItem(GlobalPlayer.GlobalPlayerControlsDataModel.Instance.CurrentPlayingItem);
                dataModel.PlayerCommandState.IsPaused = false;
            }
            else if (SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayList.selectPreviousPlayableItem((GlobalPlayer.PlayableItem)SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayItem) != null)
            {
                SolneTor.GlobalItemDisplayDataModel.Instance.CurrentDisplayList.applyNewSelectionToItemDisplay();
                dataModel.PlayerCommandState.IsPaused = false;
            }
            commandHandlingInProgress = false;
        }

        /// <summary>
        /// Unlike the other checks, this one has routed-command handler parameters. It ignores
        /// them.
        /// </summary>
        public static bool CanExecutePrevious(object sender, CanExecuteRoutedEventArgs e)
        {
            return dataModel.CurrentPlayList.CanPlayPrevious;
        }

        public static void ExecutePlayerCommand(PlayerControlCommand playerCommand)
        {
            switch (playerCommand)
            {
                case PlayerControlCommand.PlayerControlCommand_Play:
                    Play();
                    break;
                case PlayerControlCommand.PlayerControlCommand_Stop:
                    Stop();
                    break;
                case PlayerControlCommand.PlayerControlCommand_Pause:
                    Pause();
                    break;
                case PlayerControlCommand.PlayerControlCommand_Next:
                    Next();
                    break;
                case PlayerControlCommand.PlayerControlCommand_Previous:
                    Previous();
                    break;
                // Values outside the enum are ignored.
                default:
                    break;
            }
        }
    }
}
