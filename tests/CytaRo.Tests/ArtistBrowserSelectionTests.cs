using System;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The text that the artist browser window hands on for the user's selection (ArtistBrowserSelection,
    /// internal to the program, so it is created by name).
    /// </summary>
    public class ArtistBrowserSelectionTests
    {
        private static string Text(string artist, string album, string track)
        {
            var type = typeof(CustomSort).Assembly.GetType("CytaRo.ArtistBrowser.ArtistBrowserSelection", true);
            var selection = Activator.CreateInstance(type, true);
            type.GetProperty("Artist").SetValue(selection, artist);
            type.GetProperty("Album").SetValue(selection, album);
            type.GetProperty("Track").SetValue(selection, track);
            return (string)type.GetMethod("getText").Invoke(selection, null);
        }

        [Fact]
        public void ArtistThenAlbumElseTrackAndEitherAloneWithoutTheDash()
        {
            Assert.Equal("ABBA - Arrival", Text("ABBA", "Arrival", "Fernando"));
            Assert.Equal("ABBA - Fernando", Text("ABBA", "", "Fernando"));
            Assert.Equal("Arrival", Text("", "Arrival", null));
            Assert.Equal("ABBA", Text("ABBA", null, ""));
        }
    }
}
