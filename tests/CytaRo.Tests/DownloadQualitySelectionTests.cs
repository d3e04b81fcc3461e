/*
 * Tests DownloadQualitySelectionViewModel through a minimal subclass. GetQualityItemList turns the
 * available formats into rows, and the static GetVideoOutputSize works out the size a profile
 * converts to.
 */
using System.Collections.Generic;
using System.Linq;
using TormeraComponents;
using Xunit;
using Profile = ConversionSettings.Profile;

namespace CytaRo.Tests
{
    public class DownloadQualitySelectionTests
    {
        /// <summary>
        /// Stubs the abstract members with fixed answers so only the row building is exercised.
        /// </summary>
        private class Model : DownloadQualitySelectionViewModel
        {
            public Model(TormeraComponents.ConversionSettings settings) : base(settings, false, false) { }
            public override string CurrentItemId => "item";
            public override List<AlternativeQualityFormat> GetQualityFormats() => new List<AlternativeQualityFormat>();
            public override bool DownloadItem(QualityItem qualityItem) => false;
            public override bool DownloadItem(NoQualityItem noQualityItem) => false;
        }

        [Fact]
        public void QualityRowsAreSortedWidestFirstWithTheConvertedOutputAndAudioLast()
        {
            // HalfOfOriginalSize makes the output half of each input side, and the enabled
            // settings make mkv the output format.
            var video = new Profile { FileExtension = "mkv", VideoSizeType = Profile.VideoFrameSizeType.HalfOfOriginalSize };
            var settings = new TormeraComponents.ConversionSettings { IsEnabled = true, VideoProfile = video, AudioProfile = new Profile { FileExtension = "mp3" } };
            var formats = new List<AlternativeQualityFormat>
            {
                new AlternativeQualityFormat { VideoWidth = 640, VideoHeight = 360, FileExtension = "mp4" },
                new AlternativeQualityFormat { VideoWidth = 1920, VideoHeight = 1080, FileExtension = "webm", IsHd = true, IsDefault = true },
            };

            var rows = new Model(settings).GetQualityItemList(formats);

            // Rows come widest first whatever the input order, and the HD format's size carries an
            // (HD) suffix.
            Assert.Equal(new[] { "1920 x 1080 (HD)", "640 x 360" }, rows.Take(2).Select(r => r.InputSize));
            // 1920 x 1080 halved gives 960 x 540.
            Assert.Equal("960 x 540", rows[0].OutputSize);
            Assert.Equal("mkv", rows[0].OutputFormat);
            // The default format's row starts selected.
            Assert.True(rows[0].IsSelected);
            // The third row is the audio-only entry, and its input format is webm, that of the HD
            // default format.
            Assert.True(rows[2].AsAudio);
            Assert.Equal("webm", rows[2].InputFormat);
        }

        [Fact]
        public void OriginalOrFrameSizeShrinksOnlyWhenBothSidesAreLarger()
        {
            var profile = new Profile
            {
                VideoSizeType = Profile.VideoFrameSizeType.OriginalOrFrameSize,
                VideoSize = new ConversionSettings.VideoSize { Width = 1280, Height = 720 }
            };

            // 1920 x 1080 exceeds 1280 x 720 on both sides, so the frame size is used; 1920 x 600
            // is wider but not taller, so the original size is kept.
            Assert.Equal("1280 x 720", DownloadQualitySelectionViewModel.GetVideoOutputSize(profile, 1920, 1080));
            Assert.Equal("1920 x 600", DownloadQualitySelectionViewModel.GetVideoOutputSize(profile, 1920, 600));
        }
    }
}
