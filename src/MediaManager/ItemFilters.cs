/*
 * Builds a fixed set of shared filters, each an IItemFilter that checks single items (PassItem)
 * and the whole related set (PassRelatedItems). Incoming items are plain objects: GetFile takes a
 * FileVm as it is and a MediaTrack as its MediaFile, so most filters test view models whichever
 * list supplied them. ItemFilterMediaFile and ItemFilterFile wrap a per-file predicate plus an
 * optional set predicate or parameterless flag. The duplicates filters derive from ItemFilter<T>,
 * and the similar-item filters derive from SimilarItemsFilter and reduce each file to a key.
 * Player availability is probed once in the static constructor and read by the export filters.
 */
using TormeraComponents;
using ManagedInterfaces;
using BelsaTra.RSControls.CommandMenuFramework;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using BelsaTra.Utils;
using MediaManager.Model;
using MediaManager.TabPlaylists;
using MediaManager.ViewModel;

// ReSharper disable once CheckNamespace
namespace CytaRo.MediaManager
{
    // ReSharper disable ArrangeObjectCreationWhenTypeEvident
    // ReSharper disable InconsistentNaming

    /// <summary>
    /// Helper class that defines all the possible filters that are used for the different <see cref="MenuItemFilter" />
    /// context menu items that appear in the <see cref="ContextMenu" /> of the <see cref="ListView" />s on the form.
    /// </summary>
    internal class ItemFilters
    {
        /// <summary>
        /// Entries are lowercase with a leading dot; the check lowercases the incoming extension
        /// first, so ".MP3" matches ".mp3" but "mp3" without a dot does not.
        /// </summary>
        private static string[] allowedRCExtensions = new[] { ".mp3", ".wma", ".ogg", ".wmv", ".asf", ".wav" };

        private static readonly bool isWinampAvailable;
        private static readonly bool isWmpAvailable;
        private static readonly bool isVlcAvailable;
        private static readonly bool isITunesAvailable;

        /// <summary>
        /// The Winamp probe must come first, because its out argument definitely assigns playerPath
        /// before the WMP and VLC probes take it by ref. The four flags are fixed for the life of
        /// the process.
        /// </summary>
        static ItemFilters()
        {
            string playerPath;
            isWinampAvailable = PlayerAppHelper.IsWinampAvailable(out playerPath);
            isWmpAvailable = PlayerAppHelper.IsWmpAvailable(ref playerPath);
            isVlcAvailable = PlayerAppHelper.IsVlcAvailable(ref playerPath);
            isITunesAvailable = PlayerAppHelper.IsITunesAvailable();
        }

        /// <summary>
        /// Passes search-result files that are not UserMediaTrack items, and the whole set passes
        /// only while DisableRecordSearchLinksInMM is off.
        /// </summary>
        public static IItemFilter Download { get; } = new DownloadItemFilterMediaFile();

        public static IItemFilter SetFlagged { get; } = new ItemFilterMediaFile(f => f.Entity.IsReviewed);

        public static IItemFilter DismissIssue { get; } = new ItemFilterMediaFile(f => !f.FileError.IsEmpty);

        public static IItemFilter IsMusic { get; } = new ItemFilterMediaFile(f => f.Entity.IsMusic);

        public static IItemFilter IsReal { get; } =
            new ItemFilterFile(IsFileReal);

        /// <summary>
        /// Shared by IsReal, the four export filters and Improve, so all of them reject files on
        /// devices that are not real.
        /// </summary>
        private static bool IsFileReal(FileVm file) => file.Entity.Device.IsReal;

        /// <summary>
        /// Accepts anything GetFile resolves to a FileVm; items that resolve to null are still
        /// rejected by PassItem.
        /// </summary>
        public static IItemFilter IsFile { get; } = new ItemFilterFile(f => true);

        public static IItemFilter IsMediaFile { get; } = new ItemFilterMediaFile(f => true);

        public static IItemFilter IsSearchResult { get; } = new ItemFilterMediaFile(f => f.IsSearchResult);

        public static IItemFilter IsNotSearchResult { get; } = new ItemFilterMediaFile(f => !f.IsSearchResult);

        public static IItemFilter IsNotAnywhereFile { get; } =
            new ItemFilterFile(f => !(f.Entity.Device.Type == DeviceTypes.Anywhere));

        public static IItemFilter IsFromRadio { get; } = new ItemFilterMediaFile(f => f.IsFromRadio);

        public static IItemFilter IsPodcastWithUid { get; } = new ItemFilterMediaFile(f => f.IsPodcastWithUid);

        public static IItemFilter IsTvSerieEpisodeWithUid { get; } =
            new ItemFilterMediaFile(f => f.IsTvSerieEpisodeWithUid);

        public static IItemFilter IsTvWithUid { get; } =
            new ItemFilterMediaFile(f => f.IsTvWithUid);

        public static IItemFilter IsTvOrPodcastWithUid { get; } = new ItemFilterMediaFile(f =>
            f.IsPodcastWithUid || f.IsTvWithUid);

        /// <summary>
        /// EditDuplicates and CloseDuplicates split on IsInEditMode, so at most one applies to a
        /// track, and neither applies while duplicates are being cleaned up.
        /// </summary>
        public static IItemFilter EditDuplicates { get; } = new ItemFilterTrackDuplicates(t =>
            !t.DuplicatesInfo.IsInEditMode && !t.DuplicatesInfo.IsCleaningUpDuplicates);

        public static IItemFilter CloseDuplicates { get; } =
            new ItemFilterTrackDuplicates(t => t.DuplicatesInfo.IsInEditMode && !t.DuplicatesInfo.IsCleaningUpDuplicates);

        /// <summary>
        /// Excludes the track's own MediaFile so only the other copies qualify. Like the next two,
        /// this instance has no track bound, so it passes nothing until Clone binds one.
        /// </summary>
        public static IItemFilter ShowDuplicates { get; } = new ItemFilterDuplicates((t, f) =>
            (t.DuplicatesInfo.IsCleaningUpDuplicates || t.DuplicatesInfo.IsInEditMode) && t.MediaFile != f);

        public static IItemFilter EditMode { get; } = new ItemFilterDuplicates((t, f) =>
            t.DuplicatesInfo.IsCleaningUpDuplicates || t.DuplicatesInfo.IsInEditMode);

        public static IItemFilter DeleteInvisibleDuplicates { get; } = new ItemFilterDuplicates((t, f) =>
            t.DuplicatesInfo.HasInvisibleDuplicates);


        public static bool CanAutotag => FeaturesValidator.isFeatureVisible(EnumTormeraFeatures.ID3Autotag);

        private static bool isSupportedRingtoneExtension(string extension) =>
            allowedRCExtensions.Any(x => x.Equals(extension.ToLower()));

        public static IItemFilter Ringtone { get; } = new ItemFilterMediaFile(f =>
            !f.Entity.Device.IsPlugin &&
            !f.Entity.Autorip.IsLongStream &&
            isSupportedRingtoneExtension(f.Entity.Extension));

        /// <summary>
        /// Groups selected files by a numeric kind, so ringtones and podcasts count as the same
        /// kind for Properties.
        /// </summary>
        public static IItemFilter Properties { get; } = new SimilarItemFilterMediaFile<int>(OnGetPropertiesType);

        /// <summary>
        /// The per-file check accepts every file, but the set check ignores the items and passes
        /// only while a debugger is attached.
        /// </summary>
        public static IItemFilter Rescan { get; } = new ItemFilterFile(f => true, () => Debugger.IsAttached);

        /// <summary>
        /// Example: Music gives 1, TvEpisode gives 2, and any type not listed falls to 3.
        /// </summary>
        private static int OnGetPropertiesType(MediaFileVm file)
        {
            switch (file.Entity.MediaType)
            {
                case MediaTypes.Ringtone:
                case MediaTypes.Podcast:
                    return 0;
                case MediaTypes.Music:
                    return 1;
                case MediaTypes.TvEpisode:
                    return 2;
                default:
                    return 3;
            }
        }

        public static IItemFilter ExportToWinamp { get; } = new ItemFilterMediaFile(IsFileReal,
            () => isWinampAvailable);

        public static IItemFilter ExportToWmp { get; } = new ItemFilterMediaFile(IsFileReal, () => isWmpAvailable);

        public static IItemFilter ExportToVlc { get; } = new ItemFilterMediaFile(IsFileReal, () => isVlcAvailable);

        public static IItemFilter ExportToITunes { get; } =
            new ItemFilterMediaFile(IsFileReal, () => isITunesAvailable);

        /// <summary>
        /// Builds a new filter on each call, capturing the target device; a file passes only when
        /// its device differs from that target under !=.
        /// </summary>
        public static IItemFilter GetCopyToDevice(Device device) =>
            new ItemFilterFile(f =>
            {
                // While record search links are disabled, search-result media files are refused as
                // copy sources; other files still reach the device check.
                if (TormeraInfo.Instance.DisableRecordSearchLinksInMM)
                {
                    // The as cast yields null for a FileVm that is not a MediaFileVm, and the is
                    // test then skips the search-result check.
                    var mediaf = f as MediaFileVm;

                    if (mediaf is MediaFileVm && mediaf.IsSearchResult)
                    {
                        return false;
                    }
                }

                return f.Entity.Device != device;
            });

        public static IItemFilter SendToOtherVideos { get; } = new ItemFilterMediaFile(f =>
            f.Entity.IsMusic && f.Entity.IsVideo);

        public static IItemFilter SendToOtherAudios { get; } = new ItemFilterMediaFile(f =>
            f.Entity.IsMusic && f.Entity.IsAudio);

        public static IItemFilter SendToMusic { get; } = new ItemFilterMediaFile(f => f.Entity.IsMae);

        public static IItemFilter Reorder { get; } = new ItemFilterMediaFile(f => !f.Entity.Device.IsReadOnly);

        /// <summary>
        /// The set passes only when AllSame returns true for the selected files' IsVideo values and
        /// isJobTypeAllowed accepts the isVideo value it outputs.
        /// </summary>
        public static IItemFilter Improve { get; } = new ItemFilterMediaFile(f => IsFileReal(f),
            items => items.Select(mf => mf.Entity.IsVideo).AllSame(out bool isVideo) &&
                     TormeraInfo.Instance.isJobTypeAllowed(isVideo));

        public static IItemFilter BrowseSource { get; } = new ItemFilterMediaFile(f =>
            !string.IsNullOrEmpty(f.Entity.SourceUrl));

        /// <summary>
        /// Groups by ArtistToUse; files whose artist is null fail the predicate and never match.
        /// </summary>
        public static IItemFilter SameArtist { get; } = new SimilarItemFilterMediaFile<ArtistVm>(f => f.ArtistToUse,
            a => a != null);

        public static IItemFilter SameGenre { get; } =
            new SimilarItemFilterMediaFile<GenreVm>(f => f.Genre, g => g != null);


        private static readonly WishInformation wishInfo = WishInformation.Instance;

        /// <summary>
        /// A file passes when its artist is not yet wished. The set passes only if wishing options
        /// are shown and there are at most 100 distinct non-null artists.
        /// </summary>
        public static IItemFilter WishArtist { get; } = new ItemFilterMediaFile(f =>
                !wishInfo.IsArtistWished(f.ArtistToUse?.Name),
            files => !TormeraInfo.Instance.HideWishingMenuOptions && ValidateCount(files, f => f.ArtistToUse));

        public static IItemFilter UnwishArtist { get; } = new ItemFilterMediaFile(
            f => wishInfo.IsArtistWished(f.ArtistToUse?.Name), () => !TormeraInfo.Instance.HideWishingMenuOptions);

        /// <summary>
        /// IsAlbumArtistWished returns a nullable bool. Wish needs an explicit false, and Unwish
        /// treats null as false, so an album with a null result offers neither option.
        /// </summary>
        public static IItemFilter WishAlbum { get; } = new ItemFilterMediaFile(f =>
                false == wishInfo.IsAlbumArtistWished(f.Album),
            files => !TormeraInfo.Instance.HideWishingMenuOptions && ValidateCount(files, f => f.Album));

        public static IItemFilter UnwishAlbum { get; } = new ItemFilterMediaFile(f =>
                wishInfo.IsAlbumArtistWished(f.Album).GetValueOrDefault(),
            () => !TormeraInfo.Instance.HideWishingMenuOptions);

        /// <summary>
        /// The count selector is the file itself, so this limits the number of distinct files
        /// rather than distinct titles.
        /// </summary>
        public static IItemFilter WishTrack { get; } = new ItemFilterMediaFile(f =>
                !wishInfo.IsTrackWished(f.ArtistToUse?.Name, f.Entity.PureTitle),
            files => !TormeraInfo.Instance.HideWishingMenuOptions && ValidateCount(files, f => f));

        public static IItemFilter UnwishTrack { get; } = new ItemFilterMediaFile(f =>
                wishInfo.IsTrackWished(f.ArtistToUse?.Name, f.Entity.PureTitle),
            () => !TormeraInfo.Instance.HideWishingMenuOptions);

        public static IItemFilter ShowStationWebsite { get; } =
            new ItemFilterMediaFile(f => !string.IsNullOrEmpty(f.Entity.Autorip.StreamUid) &&
                                         !string.IsNullOrEmpty(f.Entity.SourceUrl));

        public static IItemFilter DisableSearchLinks { get; } = new ItemFilterMediaFile(f => !f.IsSearchResult);

        /// <summary>
        /// Wraps a MediaFileVm predicate for single items and an optional predicate over the
        /// converted related set.
        /// </summary>
        private class ItemFilterMediaFile : IItemFilter
        {
            private readonly Predicate<MediaFileVm> predicate;
            private readonly Predicate<IEnumerable<MediaFileVm>> passRelatedItems;
            /// <summary>
            /// Stays true for set predicates that read the items, and becomes false when the set
            /// check is a plain flag, so GetFiles is skipped.
            /// </summary>
            private readonly bool convertRelatedItems = true;


            public ItemFilterMediaFile(Predicate<MediaFileVm> predicate,
                Predicate<IEnumerable<MediaFileVm>> passRelatedItems = null)
            {
                this.predicate = predicate;
                this.passRelatedItems = passRelatedItems;
            }

            /// <summary>
            /// Chosen when a lambda takes no parameters. It adapts the flag into a set predicate
            /// that ignores its argument and is passed an empty sequence.
            /// </summary>
            public ItemFilterMediaFile(Predicate<MediaFileVm> predicate, Func<bool> passRelatedItems) : this(predicate,
                _ => passRelatedItems())
            {
                convertRelatedItems = false;
            }

            /// <summary>
            /// Virtual so DownloadItemFilterMediaFile can add its own exclusion before this check.
            /// </summary>
            public virtual bool PassItem(object item) => GetFile(item) is MediaFileVm file && predicate(file);

            /// <summary>
            /// Without a set predicate the set passes; otherwise only related items that resolve to
            /// MediaFileVm are handed to it.
            /// </summary>
            public bool PassRelatedItems(List<object> items) => passRelatedItems?.Invoke(
                convertRelatedItems ? GetFiles(items).OfType<MediaFileVm>() : Enumerable.Empty<MediaFileVm>()) ?? true;
        }

        private class DownloadItemFilterMediaFile : ItemFilterMediaFile
        {
            public DownloadItemFilterMediaFile() : base(
                f => f.IsSearchResult,
                () => !TormeraInfo.Instance.DisableRecordSearchLinksInMM)
            {
            }

            /// <summary>
            /// UserMediaTrack items are refused before GetFile runs, so their MediaFile is never
            /// tested.
            /// </summary>
            public override bool PassItem(object item) => !(item is UserMediaTrack) && base.PassItem(item);
        }

        /// <summary>
        /// Same scheme as ItemFilterMediaFile but accepts any FileVm, not only media files.
        /// </summary>
        private class ItemFilterFile : IItemFilter
        {
            private readonly Predicate<FileVm> predicate;
            private readonly Predicate<IEnumerable<FileVm>> passRelatedItems;
            private readonly bool convertRelatedItems = true;

            public ItemFilterFile(Predicate<FileVm> predicate, Predicate<IEnumerable<FileVm>> passRelatedItems = null)
            {
                this.predicate = predicate;
                this.passRelatedItems = passRelatedItems;
            }

            public ItemFilterFile(Predicate<FileVm> predicate, Func<bool> passRelatedItems) : this(predicate,
                _ => passRelatedItems())
            {
                convertRelatedItems = false;
            }

            /// <summary>
            /// Anything that resolves to a FileVm, including media files, reaches the predicate.
            /// </summary>
            public bool PassItem(object item) => GetFile(item) is FileVm file && predicate(file);

            public bool PassRelatedItems(List<object> items) => passRelatedItems?.Invoke(
                convertRelatedItems ? GetFiles(items).OfType<FileVm>() : Enumerable.Empty<FileVm>()) ?? true;
        }

        /// <summary>
        /// Track filter whose set check uses the given flag, or falls back to the base class
        /// behaviour when no flag was supplied.
        /// </summary>
        private class ItemFilter : ItemFilter<MediaTrack>
        {
            private readonly Predicate<MediaTrack> predicate;
            private readonly Func<bool> passRelatedItems;

            public ItemFilter(Predicate<MediaTrack> predicate, Func<bool> passRelatedItems = null)
            {
                this.predicate = predicate;
                this.passRelatedItems = passRelatedItems;
            }

            protected override bool PassItem(MediaTrack item) => predicate(item);

            protected override bool PassRelatedItems(IEnumerable<MediaTrack> items) =>
                passRelatedItems?.Invoke() ?? base.PassRelatedItems(items);
        }

        private class ItemFilterTrackDuplicates : ItemFilter<MediaTrack>
        {
            private readonly Predicate<MediaTrack> predicate;

            public ItemFilterTrackDuplicates(Predicate<MediaTrack> predicate)
            {
                this.predicate = predicate;
            }

            /// <summary>
            /// Track duplicate commands apply only while CombineDuplicates is enabled, whatever the
            /// items are.
            /// </summary>
            protected override bool PassRelatedItems(IEnumerable<MediaTrack> items) =>
                DuplicatesConfig.MusicDuplicates.CombineDuplicates;

            /// <summary>
            /// Null tracks or missing DuplicatesInfo count as having no duplicates, so they fail
            /// without calling the predicate.
            /// </summary>
            protected override bool PassItem(MediaTrack item) =>
                (item?.DuplicatesInfo?.HasDuplicates ?? false) && predicate(item);
        }

        /// <summary>
        /// The static instances above serve as templates that Clone binds to a specific track.
        /// </summary>
        public class ItemFilterDuplicates : ItemFilter<MediaFileVm>
        {
            private readonly MediaTrack mediaTrack;
            private readonly Func<MediaTrack, MediaFileVm, bool> predicate;

            public ItemFilterDuplicates(Func<MediaTrack, MediaFileVm, bool> predicate, MediaTrack mediaTrack = null)
            {
                this.mediaTrack = mediaTrack;
                this.predicate = predicate;
            }

            /// <summary>
            /// An unbound template always fails the set check, and a bound one also needs
            /// CombineDuplicates.
            /// </summary>
            protected override bool PassRelatedItems(IEnumerable<MediaFileVm> items) =>
                mediaTrack != null && DuplicatesConfig.MusicDuplicates.CombineDuplicates;

            /// <summary>
            /// Every file is judged against the single bound track, not against the file's own
            /// track.
            /// </summary>
            protected override bool PassItem(MediaFileVm item) =>
                (mediaTrack?.DuplicatesInfo?.HasDuplicates ?? false) && predicate(mediaTrack, item);

            /// <summary>
            /// Keeps the predicate and binds the given track, leaving the template unchanged.
            /// </summary>
            public IItemFilter Clone(MediaTrack mediaTrack) => new ItemFilterDuplicates(predicate, mediaTrack);
        }


        private class SimilarItemFilterMediaFile<T> : SimilarItemsFilter<object>
        {
            private readonly Func<MediaFileVm, T> selector;
            private readonly Predicate<T> predicate;

            public SimilarItemFilterMediaFile(Func<MediaFileVm, T> selector, Predicate<T> predicate = null)
            {
                this.selector = selector;
                this.predicate = predicate;
            }

            /// <summary>
            /// Reduces each item to its key through the selector, or null when it is not a media
            /// file.
            /// </summary>
            protected override object GetItem(object item) => GetFile(item) is MediaFileVm file ? selector(file) : null;

            /// <summary>
            /// A null key fails the is test even without a predicate, and when no predicate is
            /// given, any non-null T passes.
            /// </summary>
            protected override bool PassSingleItem(object item) => item is T t && (predicate?.Invoke(t) ?? true);
        }


        /// <summary>
        /// Skip(maxCount).Any() is true only when more than maxCount distinct non-null values
        /// remain; with the default of 100, 100 distinct artists pass and 101 fail. T must be a
        /// reference type so nulls can be dropped.
        /// </summary>
        private static bool ValidateCount<T>(IEnumerable<MediaFileVm> files, Func<MediaFileVm, T> selector,
            int maxCount = 100) where T : class =>
            !files.Select(selector).NotNull().Distinct().Skip(maxCount).Any();

        internal static FileVm GetFile(object item) =>
            item is FileVm file ? file : (item is MediaTrack track ? track.MediaFile : null);

        /// <summary>
        /// Items that resolve to neither a FileVm nor a track's file are dropped, so the list can
        /// be shorter than the input.
        /// </summary>
        internal static List<FileVm> GetFiles(IEnumerable<object> items) => items.Select(GetFile).NotNull().ToList();
    }
}
