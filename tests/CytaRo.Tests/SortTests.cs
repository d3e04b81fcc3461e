/*
 * Tests the comparers used by the artist browser's album and track lists and by the recording
 * timer list. Sorter loads each comparer by full type name from the assembly that holds
 * CustomSort, and Sorted runs it through ArrayList.Sort. Every input has a single correct order,
 * so an unstable sort cannot change the outcome. Switching the direction is checked for the album
 * comparer. The start time comparer is called directly, pair by pair.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BelsaTra.ArtistBrowser;
using TormeraComponents.AutoRipContext;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The sorters of the artist browser and of the recording timer list, as the program sets them
    /// on its list views (each one is internal to the program, so it is created by name).
    /// </summary>
    public class SortTests
    {
        private static IComparer Sorter(string fullName)
        {
            // throwOnError is true, so a mistyped or renamed type fails the test here instead of
            // returning null.
            Type type = typeof(CustomSort).Assembly.GetType(fullName, true);
            // The second argument allows a non-public parameterless constructor to be used.
            return (IComparer)Activator.CreateInstance(type, true);
        }

        private static List<T> Sorted<T>(IComparer sorter, params T[] items)
        {
            // ArrayList.Sort takes the non-generic IComparer these sorters implement; its order
            // for equal items is not defined, so the expected orders avoid ties.
            var list = new ArrayList(items);
            list.Sort(sorter);
            return list.Cast<T>().ToList();
        }

        [Fact]
        public void AlbumsByYearNewestFirstUnknownYearFirstTiesByNameIgnoringCase()
        {
            // Year -1 goes first; 2001 comes before 1999, and the two 2001 albums are ordered
            // Alpha then beta.
            var albums = Sorted(Sorter("CytaRo.ArtistBrowser.SortAlbumsByYear"),
                new AlbumItem { Album = "old", Year = 1999 },
                new AlbumItem { Album = "beta", Year = 2001 },
                new AlbumItem { Album = "none", Year = -1 },
                new AlbumItem { Album = "Alpha", Year = 2001 });

            Assert.Equal(new[] { "none", "Alpha", "beta", "old" }, albums.Select(a => a.Album));
        }

        [Fact]
        public void AlbumsByYearSwitchedGivesOldestFirstButKeepsUnknownYearAndNameOrder()
        {
            var sorter = Sorter("CytaRo.ArtistBrowser.SortAlbumsByYear");
            ((CustomSort)sorter).SwitchSortDirection();

            var albums = Sorted(sorter,
                new AlbumItem { Album = "b", Year = 2001 },
                new AlbumItem { Album = "old", Year = 1999 },
                new AlbumItem { Album = "A", Year = 2001 },
                new AlbumItem { Album = "none", Year = -1 });

            Assert.Equal(new[] { "none", "old", "A", "b" }, albums.Select(a => a.Album));
        }

        [Fact]
        public void TracksByHitRankThenHitOnStationsThenTitleThenArtist()
        {
            // Ranks sort 9, 5, 5, 5, 1. Among the three rank 5 tracks, the one already hit on
            // stations comes first, then title and then artist place B/a before b/x.
            var tracks = Sorted(Sorter("CytaRo.ArtistBrowser.SortTracksByHitRank"),
                new ArtistTitleItem { Title = "low", Artist = "x", HitRank = 1 },
                new ArtistTitleItem { Title = "b", Artist = "x", HitRank = 5 },
                new ArtistTitleItem { Title = "z", Artist = "x", HitRank = 5, IsAlreadyHitOnStations = true },
                new ArtistTitleItem { Title = "B", Artist = "a", HitRank = 5 },
                new ArtistTitleItem { Title = "top", Artist = "x", HitRank = 9 });

            Assert.Equal(new[] { "top/x", "z/x", "B/a", "b/x", "low/x" }, tracks.Select(t => t.Title + "/" + t.Artist));
        }

        [Fact]
        public void RecTimersByStatusFollowTheFixedRankingWithUnknownFirst()
        {
            // The input is the reverse of the expected order; 99 is not one of the listed
            // statuses, so it exercises the unknown case.
            var statuses = new[]
            {
                eRecordingTimerStatus.eFailed, eRecordingTimerStatus.eFinished, eRecordingTimerStatus.eOverdue,
                eRecordingTimerStatus.ePaused, eRecordingTimerStatus.eWaiting, eRecordingTimerStatus.eActive,
                (eRecordingTimerStatus)99,
            };

            var jobs = Sorted(Sorter("CytaRo.SortRecTimerByStatus"),
                statuses.Select(s => new RecordingTimerJob { RecordingStatus = s }).ToArray());

            // Both sides are compared as ints, so the undefined 99 compares cleanly with the named
            // statuses.
            Assert.Equal(new[]
            {
                (eRecordingTimerStatus)99, eRecordingTimerStatus.eActive, eRecordingTimerStatus.eWaiting,
                eRecordingTimerStatus.ePaused, eRecordingTimerStatus.eOverdue, eRecordingTimerStatus.eFinished,
                eRecordingTimerStatus.eFailed,
            }.Select(s => (int)s).ToArray(), jobs.Select(j => (int)j.RecordingStatus).ToArray());
        }

        [Fact]
        public void RecTimersByStartTimeCompareHourAndMinuteOnly()
        {
            var sorter = Sorter("CytaRo.SortRecTimerByStartTime");
            // The dates differ in year and day, so only the time of day can make 9:05 sort before
            // 13:30.
            var morning = new RecordingTimerJob { StartDateTime = new DateTime(2030, 5, 5, 9, 5, 0) };
            var afternoon = new RecordingTimerJob { StartDateTime = new DateTime(2020, 1, 1, 13, 30, 0) };
            var sameMinuteOtherDay = new RecordingTimerJob { StartDateTime = new DateTime(2011, 2, 3, 9, 5, 59) };

            Assert.True(sorter.Compare(morning, afternoon) < 0);
            Assert.True(sorter.Compare(afternoon, morning) > 0);
            // 9:05:00 and 9:05:59 on other days compare equal, so both the seconds and the date
            // are ignored.
            Assert.Equal(0, sorter.Compare(morning, sameMinuteOtherDay));
        }
    }
}
