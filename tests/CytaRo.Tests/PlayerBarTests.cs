using GlobalPlayer;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The player bar's pause button (PlayerControls -> PlayerControlCommands.Pause) and the seek
    /// slider's resume (PlayerControlCommands.Resume).
    /// </summary>
    public class PlayerBarTests
    {
        [Fact]
        public void PauseFlipsThePausedStateAndResumeOnlyUndoesAPause()
        {
            var state = GlobalPlayerControlsDataModel.Instance.PlayerCommandState;
            state.IsPaused = false;

            PlayerControlCommands.Resume();
            Assert.False(state.IsPaused);

            PlayerControlCommands.Pause();
            Assert.True(state.IsPaused);

            PlayerControlCommands.Resume();
            Assert.False(state.IsPaused);
        }
    }
}
