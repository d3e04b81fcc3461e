/*
 * Checks the TV record state selector: -1 while the player cannot start recording, 0 when it can,
 * and 1 once the played programme is recording. The selector type is internal, so it is created by
 * name and its IsInternalRecording property is set through reflection. The player's shared
 * controls model drives the state, and its flags are cleared at the end.
 */
using System;
using System.Collections.Generic;
using BelsaTra.RSControls.CommandMenuFramework;
using GlobalPlayer;
using SolneTor;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The TV menu's record item (TVRecordCommandMenuItem) shows the entry its TVRecordStateSelector picks.
    /// </summary>
    public class TVRecordStateTests
    {
        private class Programme : IItemDisplayDataProvider
        {
            public ItemDisplayData Data = new ItemDisplayData();
            public ItemDisplayData getDisplayItem() => Data;
        }

        [Fact]
        public void RecordShowsWhenThePlayerCanRecordAndStopWhileThePlayedProgrammeRecords()
        {
            // GetType without throwOnError returns null on a wrong name, which would make
            // CreateInstance throw here.
            var type = typeof(PinStateSelector).Assembly.GetType("CytaRo.TVRecordStateSelector");
            var selector = (IStateSelector)Activator.CreateInstance(type);
            type.GetProperty("IsInternalRecording").SetValue(selector, true);
            var programme = new Programme();
            var items = new List<object> { programme };
            var player = GlobalPlayerControlsDataModel.Instance;

            // The player starts with recording not enabled, so the item gets no state.
            Assert.Equal(-1, selector.GetStateIndex(items));
            player.IsEnabledStartRecording = true;
            Assert.Equal(0, selector.GetStateIndex(items));
            ((PlayableItem)programme.Data).IsPlaying = true;
            player.IsRecording = true;
            Assert.Equal(1, selector.GetStateIndex(items));
            // Clears the shared player model's flags so that later tests see the player neither
            // recording nor able to record.
            player.IsRecording = player.IsEnabledStartRecording = false;
        }
    }
}
