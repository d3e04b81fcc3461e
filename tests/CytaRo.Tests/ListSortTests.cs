/*
 * Creates the program's internal CustomSort subclasses by full name and sorts sample items with
 * them through ArrayList.Sort. It checks album order by name with an unknown year, track order by
 * download mark, title and artist, and timer order by start date.
 */
using System;
using System.Collections;
using System.Linq;
using BelsaTra.ArtistBrowser;
using TormeraComponents.AutoRipContext;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The artist browser's album and title lists and the recording timer list, sorted as the program
    /// sets them (the sorters are internal to the program, so they are created by name).
    /// </summary>
    public class ListSortTests
    {
        /// <summary>
        /// The true passed to CreateInstance allows a non-public constructor, and GetType's true
        /// makes it throw if the name is wrong.
        /// </summary>
        private static CustomSort Sorter(string fullName) =>
            (CustomSort)Activator.CreateInstance(typeof(CustomSort).Assembly.GetType(fullName, true), true);

        private static T[] Sorted<T>(IComparer sorter, params T[] items)
        {
            // ArrayList.Sort takes a non-generic IComparer, which the sorter is used as here.
            var list = new ArrayList(items);
            list.Sort(sorter);
            return list.Cast<T>().ToArray();
        }

        [Fact]
        public void AlbumsByNameIgnoreCaseAndKeepUnknownYearFirstInBothDirections()
        {
            var sorter = Sorter("CytaRo.ArtistBrowser.SortAlbumsByName");
            var albums = new[]
            {
                new AlbumItem { Album = "b", Year = 2000 }, new AlbumItem { Album = "z", Year = -1 },
                new AlbumItem { Album = "A", Year = 1990 }, new AlbumItem { Album = "c", Year = 1980 },
            };

            // Year -1 counts as unknown and stays first; the rest go by name without case, so "A"
            // precedes "b".
            Assert.Equal(new[] { "z", "A", "b", "c" }, Sorted(sorter, albums).Select(a => a.Album));
            sorter.SwitchSortDirection();
            // After switching, the names reverse but the unknown-year album is still first.
            Assert.Equal(new[] { "z", "c", "b", "A" }, Sorted(sorter, albums).Select(a => a.Album));
        }

        [Fact]
        public void TitlesPutDownloadedFirstThenTitleThenArtistIgnoringCase()
        {
            var tracks = Sorted(Sorter("CytaRo.ArtistBrowser.SortTracksByMOIconAndAlphabet"),
                new ArtistTitleItem { Title = "a", Artist = "x" },
                new ArtistTitleItem { Title = "Song", Artist = "y" },
                new ArtistTitleItem { Title = "z", Artist = "x", IsAlreadyDownloaded = true },
                new ArtistTitleItem { Title = "song", Artist = "B" });

            // The downloaded track comes first despite its title "z"; "song" and "Song" tie on
            // title regardless of case and are then ordered by artist, B before y.
            Assert.Equal(new[] { "z/x", "a/x", "song/B", "Song/y" }, tracks.Select(t => t.Title + "/" + t.Artist));
        }

        [Fact]
        public void RecTimerListSortsByTheWholeStartDate()
        {
            var sorter = Sorter("CytaRo.SortRecTimerByStartDate");
            // The earlier start has the later time of day, so the order holds only when date and
            // time are compared together.
            var later = new RecordingTimerJob { StartDateTime = new DateTime(2030, 1, 2, 8, 0, 0) };
            var earlier = new RecordingTimerJob { StartDateTime = new DateTime(2030, 1, 1, 23, 0, 0) };

            Assert.True(sorter.Compare(earlier, later) < 0);
            // Equal start dates on separate objects compare as 0.
            Assert.Equal(0, sorter.Compare(later, new RecordingTimerJob { StartDateTime = later.StartDateTime }));
            sorter.SwitchSortDirection();
            Assert.True(sorter.Compare(earlier, later) > 0);
        }
    }
}
