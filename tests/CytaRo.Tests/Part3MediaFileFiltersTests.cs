using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BelsaTra.RSControls.CommandMenuFramework;
using MediaManager.Model;
using MediaManager.ViewModel;
using TormeraComponents;
using Xunit;

namespace CytaRo.Tests
{
    /// <summary>
    /// The media library's command menu filters (CytaRo.MediaManager.ItemFilters, internal to the program).
    /// </summary>
    public class Part3MediaFileFiltersTests
    {
        private static readonly System.Type Filters = typeof(CustomSort).Assembly.GetType("CytaRo.MediaManager.ItemFilters", true);

        private static IItemFilter Filter(string name) =>
            (IItemFilter)Filters.GetProperty(name, BindingFlags.Public | BindingFlags.Static).GetValue(null);

        private static MediaFileVm File(string extension = ".mp3", MediaTypes type = MediaTypes.Music, bool plugin = false, bool longStream = false)
        {
            return new MediaFileVm
            {
                Entity = new Entity
                {
                    Extension = extension, MediaType = type,
                    Device = new DeviceInfo3 { IsPlugin = plugin }, Autorip = new Autorip { IsLongStream = longStream },
                },
            };
        }

        private static bool Related(IItemFilter filter, IEnumerable<object> items) => filter.PassRelatedItems(items.ToList());

        [Fact]
        public void RingtonesNeedAListedExtensionInAnyCaseOnALocalDeviceAndNoLongStream()
        {
            var ringtone = Filter("Ringtone");

            Assert.True(ringtone.PassItem(File(".WAV")));
            Assert.False(ringtone.PassItem(File(".flac")));
            Assert.False(ringtone.PassItem(File(".mp3", plugin: true)));
            Assert.False(ringtone.PassItem(File(".mp3", longStream: true)));
            Assert.False(ringtone.PassItem("not a file"));
        }

        [Fact]
        public void PropertiesNeedOneGroupAndCopyNeedsAnotherDevice()
        {
            var properties = Filter("Properties");
            Assert.True(Related(properties, new[] { File(type: MediaTypes.Ringtone), File(type: MediaTypes.Podcast) }));
            Assert.False(Related(properties, new[] { File(type: MediaTypes.Music), File(type: MediaTypes.TvEpisode) }));

            var here = new Device();
            var file = new MediaFileVm { IsSearchResult = true };
            ((FileVm)file).Entity = new FileBase { Device = here };
            var copyTo = (MethodInfo)Filters.GetMethod("GetCopyToDevice");
            var saved = TormeraInfo.Instance;
            try
            {
                TormeraInfo.Instance = new TormeraInfo { DisableRecordSearchLinksInMM = false };
                Assert.False(((IItemFilter)copyTo.Invoke(null, new object[] { here })).PassItem(file));
                Assert.True(((IItemFilter)copyTo.Invoke(null, new object[] { new Device() })).PassItem(file));
                TormeraInfo.Instance = new TormeraInfo { DisableRecordSearchLinksInMM = true };
                Assert.False(((IItemFilter)copyTo.Invoke(null, new object[] { new Device() })).PassItem(file));
            }
            finally
            {
                TormeraInfo.Instance = saved;
            }
        }

        [Fact]
        public void WishingArtistsStopsAboveAHundredDistinctArtists()
        {
            var wish = Filter("WishArtist");
            var artists = Enumerable.Range(0, 101).Select(i => new ArtistVm()).ToList();
            var hundred = artists.Take(100).Select(a => new MediaFileVm { ArtistToUse = a }).Cast<object>().ToList();
            hundred.Add(new MediaFileVm { ArtistToUse = artists[0] });
            hundred.Add(new MediaFileVm());
            var saved = TormeraInfo.Instance;
            try
            {
                TormeraInfo.Instance = new TormeraInfo { HideWishingMenuOptions = false };
                Assert.True(Related(wish, hundred));
                Assert.False(Related(wish, hundred.Concat(new[] { new MediaFileVm { ArtistToUse = artists[100] } })));
                TormeraInfo.Instance = new TormeraInfo { HideWishingMenuOptions = true };
                Assert.False(Related(wish, hundred.Take(1)));
            }
            finally
            {
                TormeraInfo.Instance = saved;
            }
        }
    }
}
