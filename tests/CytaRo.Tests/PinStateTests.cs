/*
 * Checks how the pin state selector picks the pin entry's state: without a data model it reports
 * -1, and with one it reports 0 while IsPinned is false and 1 once it is true.
 */
using System.Collections.Generic;
using NewArtistBrowser;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The artists menu's pin entry (CommandMenuMusicArtists) follows the artist browser's pin.
    /// </summary>
    public class PinStateTests
    {
        [Fact]
        public void PinEntryShowsPinOrUnpinAndNothingWithoutAnArtistBrowser()
        {
            var selector = new PinStateSelector();
            Assert.Equal(-1, selector.GetStateIndex(new List<object>()));

            selector.DataModel = new ArtistBrowserUserControlDataModel { IsPinned = false };
            // Null items still yield a state, so with a data model the index comes from the
            // model's IsPinned flag.
            Assert.Equal(0, selector.GetStateIndex(null));
            selector.DataModel.IsPinned = true;
            Assert.Equal(1, selector.GetStateIndex(null));
        }
    }
}
