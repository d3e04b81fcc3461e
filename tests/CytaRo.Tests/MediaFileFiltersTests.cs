/*
 * Reaches the internal ItemFilters class by reflection to test its copy-to-device filter, the
 * DisableSearchLinks filter and the non-public GetFiles helper. The tests swap
 * TormeraInfo.Instance to turn search-result links on and off. The assembly attribute here turns
 * off parallel test runs for the whole test assembly.
 */
using System.Collections.Generic;
using System.Reflection;
using BelsaTra.RSControls.CommandMenuFramework;
using MediaManager.Model;
using TormeraComponents;
using Xunit;

// Several test classes swap the program's static settings (TormeraInfo.Instance, CaptureConfig.Instance...): run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CytaRo.Tests
{
    /// <summary>
    /// The media library's "copy to device" menu item (CopyToCommandMenuItem) filters its files through
    /// CytaRo.MediaManager.ItemFilters (internal to the program, so it is reached by name).
    /// </summary>
    public class MediaFileFiltersTests
    {
        private static readonly System.Type Filters = typeof(CustomSort).Assembly.GetType("CytaRo.MediaManager.ItemFilters", true);

        private static IItemFilter CopyTo(Device device) =>
            (IItemFilter)Filters.GetMethod("GetCopyToDevice").Invoke(null, new object[] { device });

        [Fact]
        public void CopyGoesOnlyToAnotherDeviceAndSearchResultsOnlyWhileTheirLinksAreOn()
        {
            var here = new Device();
            // The file is marked as a search result and its entity sits on this device, so the
            // outcome depends on both the target device and the links setting.
            var file = new MediaFileVm { IsSearchResult = true };
            ((FileVm)file).Entity = new FileBase { Device = here };
            var track = new MediaTrack { MediaFile = file };
            var saved = TormeraInfo.Instance;
            try
            {
                TormeraInfo.Instance = new TormeraInfo { DisableRecordSearchLinksInMM = false };
                // Copying onto the file's own device fails, while any other device passes for the
                // file itself and for a track wrapping it; a track with no file fails.
                Assert.False(CopyTo(here).PassItem(file));
                Assert.True(CopyTo(new Device()).PassItem(file));
                Assert.True(CopyTo(new Device()).PassItem(track));
                Assert.False(CopyTo(new Device()).PassItem(new MediaTrack()));

                // With search links disabled, the same search-result file no longer passes, and
                // DisableSearchLinks rejects the track.
                TormeraInfo.Instance = new TormeraInfo { DisableRecordSearchLinksInMM = true };
                Assert.False(CopyTo(new Device()).PassItem(file));
                Assert.False(((IItemFilter)Filters.GetProperty("DisableSearchLinks").GetValue(null)).PassItem(track));
            }
            finally
            {
                TormeraInfo.Instance = saved;
            }

            // GetFiles takes the FileVm from the track and from the plain file and skips the
            // string and the empty track; the same file appears twice, once per source.
            var files = (List<FileVm>)Filters.GetMethod("GetFiles", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { new object[] { track, "text", new MediaTrack(), file } });
            Assert.Equal(new FileVm[] { file, file }, files);
        }
    }
}
