/*
 * Tests several capture-tab helpers. MergedObservableCollection presents two observable
 * collections as one list, with every item of the first before every item of the second, and
 * follows their adds, inserts, moves, removes and replacements. Also covered are
 * RecordingSpeedHelper's lookups by value and index with their default fallback, and the audio
 * table comparer, reached by reflection, which keeps queued items last. The last tests cover the
 * queue autotagger's stop-all state and the video site selection step's remembered site.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Capture;
using CytaRo.Common;
using CytaRo.TabCapture.Common;
using Xunit;

namespace CytaRo.Tests
{
    public class MergedObservableCollectionTests
    {
        /// <summary>
        /// Only the queued flag is set; it marks which collection each item belongs to when reading
        /// the cases.
        /// </summary>
        private static CapturedItem Item(bool queued) => new CapturedItem { IsQueuedItem = queued };

        [Fact]
        public void KeepsFirstCollectionBeforeSecondWhenEitherChanges()
        {
            var a = Item(false); var b = Item(false); var c = Item(false);
            var q1 = Item(true); var q2 = Item(true);
            var sub1 = new ObservableCollection<CapturedItem> { a };
            var sub2 = new ObservableCollection<CapturedItem> { q1 };
            var merged = new MergedObservableCollection<CapturedItem>(sub1, sub2);
            // Right after construction the merged view already holds the current contents, a then
            // q1.
            Assert.Equal(new[] { a, q1 }, merged);

            // Adding to the second collection first and then inserting at index 0 of the first
            // checks that positions are kept, not merely appended: c lands at merged index 0, b at
            // 2, and q2 stays after q1.
            sub2.Add(q2);
            sub1.Add(b);
            sub1.Insert(0, c);
            Assert.Equal(new[] { c, a, b, q1, q2 }, merged);

            // Removing a shifts the second collection's items up by one in the merged view, to
            // indexes 2 and 3.
            sub1.Remove(a);
            Assert.Equal(new[] { c, b, q1, q2 }, merged);
        }

        [Fact]
        public void MovesInSecondCollectionAreOffsetByFirstCollectionCount()
        {
            var a = Item(false); var b = Item(false);
            var q1 = Item(true); var q2 = Item(true); var q3 = Item(true);
            var sub1 = new ObservableCollection<CapturedItem> { a, b };
            var sub2 = new ObservableCollection<CapturedItem> { q1, q2, q3 };
            var merged = new MergedObservableCollection<CapturedItem>(sub1, sub2);

            // Move(0, 2) inside the second collection maps to merged indexes 2 and 4, offset by
            // the two items of the first collection: q1 goes from merged 2 to merged 4, giving a,
            // b, q2, q3, q1.
            sub2.Move(0, 2);
            Assert.Equal(new[] { a, b, q2, q3, q1 }, merged);

            // A move within the first collection needs no offset: b moves from index 1 to 0.
            sub1.Move(1, 0);
            Assert.Equal(new[] { b, a, q2, q3, q1 }, merged);
        }

        [Fact]
        public void ReplacedItemKeepsItsPosition()
        {
            var a = Item(false); var b = Item(false); var c = Item(false);
            var q1 = Item(true);
            var sub1 = new ObservableCollection<CapturedItem> { a, b };
            var sub2 = new ObservableCollection<CapturedItem> { q1 };
            var merged = new MergedObservableCollection<CapturedItem>(sub1, sub2);

            // Replacing by index swaps a for c in place rather than appending it.
            sub1[0] = c;
            Assert.Equal(new[] { c, b, q1 }, merged);
        }

        [Fact]
        public void AddRangeToFirstCollectionStaysBeforeSecond()
        {
            var a = Item(false); var b = Item(false); var c = Item(false);
            var q1 = Item(true);
            var sub1 = new ObservableCollection<CapturedItem> { a };
            var sub2 = new ObservableCollection<CapturedItem> { q1 };
            var merged = new MergedObservableCollection<CapturedItem>(sub1, sub2);

            // With the first argument 1, b and c end up after a and before q1.
            merged.AddRange(1, new List<CapturedItem> { b, c });
            Assert.Equal(new[] { a, b, c, q1 }, merged);
        }

        [Fact]
        public void AddRangeAndRemoveRangeReportTheItems()
        {
            var a = Item(false); var b = Item(false);
            var merged = new MergedObservableCollection<CapturedItem>(
                new ObservableCollection<CapturedItem>(), new ObservableCollection<CapturedItem>());
            System.Collections.IList added = null, removed = null;
            // The handler keeps the last non-null NewItems and OldItems, so an event without new
            // items does not clear what an earlier add reported.
            merged.CollectionChanged += (s, e) => { added = e.NewItems ?? added; removed = e.OldItems ?? removed; };

            merged.AddRange(1, new List<CapturedItem> { a, b });
            // The last event carrying new items lists both, in the order given.
            Assert.Equal(new[] { a, b }, added);

            merged.RemoveRange(1, new List<CapturedItem> { a, b });
            Assert.Equal(new[] { a, b }, removed);
        }
    }

    public class RecordingSpeedHelperTests
    {
        /// <summary>
        /// Three speeds where the middle one, 2, is the default; each test gets a fresh list
        /// because the first test clears that flag.
        /// </summary>
        private static List<RecordingSpeed> Speeds() => new List<RecordingSpeed>
        {
            new RecordingSpeed { AccurateSpeed = 1 },
            new RecordingSpeed { AccurateSpeed = 2, IsDefault = true },
            new RecordingSpeed { AccurateSpeed = 4 },
        };

        [Fact]
        public void FindsExactSpeedElseFallsBackToDefault()
        {
            var speeds = Speeds();
            // An exact match returns that entry. For 3 there is no match, so the value lookup
            // falls back to the default entry, while the index lookup reports -1 instead of a
            // fallback.
            Assert.Same(speeds[2], RecordingSpeedHelper.GetRecordingSpeedByValue(4, speeds));
            Assert.Same(speeds[1], RecordingSpeedHelper.GetRecordingSpeedByValue(3, speeds));
            Assert.Equal(-1, RecordingSpeedHelper.GetRecordingSpeedIndexInList(3, speeds));
            Assert.Equal(2, RecordingSpeedHelper.GetRecordingSpeedIndexInList(4, speeds));

            // With no default left, a missing value yields null.
            speeds[1].IsDefault = false;
            Assert.Null(RecordingSpeedHelper.GetRecordingSpeedByValue(3, speeds));
        }

        [Fact]
        public void NegativeIndexMeansDefaultAndIndexPastEndThrows()
        {
            var speeds = Speeds();
            Assert.Same(speeds[0], RecordingSpeedHelper.GetRecordingSpeedByIndex(0, speeds));
            // Index -1 selects the default entry, and 3, one past the end of a three-item list,
            // throws ArgumentOutOfRangeException.
            Assert.Same(speeds[1], RecordingSpeedHelper.GetRecordingSpeedByIndex(-1, speeds));
            Assert.Throws<ArgumentOutOfRangeException>(() => RecordingSpeedHelper.GetRecordingSpeedByIndex(3, speeds));
        }
    }
}

namespace CytaRo.Tests
{
    using System.Collections;
    using System.ComponentModel;
    using System.Reflection;

    public class CaptureAudioTableViewComparerTests
    {
        private static IComparer Comparer(ListSortDirection direction, string sortBy)
        {
            // The comparer is found by its full name and created with non-public binding flags,
            // taking the sort direction and a dotted property path as constructor arguments;
            // GetType's true argument makes it throw if the name does not resolve.
            var type = typeof(MergedObservableCollection<>).Assembly.GetType("CytaRo.TabCapture.Common.CaptureAudioTableViewComparer", true);
            return (IComparer)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { direction, sortBy }, null);
        }

        /// <summary>
        /// The title goes into CoreItem.Tags.Title, the path the comparer is given below.
        /// </summary>
        private static CapturedItem Item(string title, bool queued = false) =>
            new CapturedItem { IsQueuedItem = queued, CoreItem = new CoreItemInfo { Tags = new TagsInfo { Title = title } } };

        [Theory]
        [InlineData(ListSortDirection.Ascending)]
        [InlineData(ListSortDirection.Descending)]
        public void QueuedItemsStayLastWhateverTheDirection(ListSortDirection direction)
        {
            var comparer = Comparer(direction, "CoreItem.Tags.Title");
            var queued = Item("a", queued: true);
            var done = Item("z");
            // The queued item titled "a" would sort first by title, yet it compares greater than
            // "z" in both directions, so queued status outranks the key and is not flipped by the
            // direction.
            Assert.Equal(1, comparer.Compare(queued, done));
            Assert.Equal(-1, comparer.Compare(done, queued));
        }

        [Fact]
        public void DirectionFlipsTheKeyComparisonAndUnknownKeyGivesMinusOne()
        {
            var a = Item("a");
            var b = Item("b");
            Assert.True(Comparer(ListSortDirection.Ascending, "CoreItem.Tags.Title").Compare(a, b) < 0);
            Assert.True(Comparer(ListSortDirection.Descending, "CoreItem.Tags.Title").Compare(a, b) > 0);

            // A path that matches no property gives -1 whichever argument comes first.
            var unknown = Comparer(ListSortDirection.Ascending, "NoSuchKey");
            Assert.Equal(-1, unknown.Compare(a, b));
            Assert.Equal(-1, unknown.Compare(b, a));
        }
    }

    public class AudioQueueAutotaggerTests
    {
        [Fact]
        public void StoppingAllLeavesTheAutotaggerStopped()
        {
            // One queued item with TagsSource set to FromKnownSite is enough to bring the
            // autotagger to Working once started.
            var item = new CapturedItem { QueuedItem = new QueuedItemInfo() };
            item.CoreItem.TagsSource = CaptureCore.TagsSource.FromKnownSite;
            var autotagger = new AudioQueueAutotaggerViewModel(new ObservableCollection<CapturedItem> { item });

            autotagger.StartAutoTagging();
            Assert.Equal(QueueAutotaggerState.Working, autotagger.AutotaggerState);
            // StopAutoTaggingForAll must end in Stopped rather than leave the Working state
            // behind.
            autotagger.StopAutoTaggingForAll();
            Assert.Equal(QueueAutotaggerState.Stopped, autotagger.AutotaggerState);
        }
    }

    public class VideoSessionSelectionStepSitesTests
    {
        [Fact]
        public void ReopeningAfterTheRememberedSiteIsGoneLeavesNoLastSite()
        {
            // The model remembers site A by name, and A is in the hint list, so the first Init
            // finds a last site.
            var model = new TormeraCapture.CaptureVideoDataModelBase { LastSelectedSiteHintName = "A" };
            model.SiteHints.Sites = new[] { new VideoSiteHint { Name = "A" } };
            var step = new VideoSessionSelectionStep_Sites(model);
            step.Init();
            Assert.NotNull(step.LastSite);

            // Init runs again after the list is replaced by one without A; it must clear LastSite
            // and HasLastSite instead of keeping the earlier match.
            model.SiteHints.Sites = new[] { new VideoSiteHint { Name = "B" } };
            step.Init();
            Assert.Null(step.LastSite);
            Assert.False(step.HasLastSite);
        }
    }
}
