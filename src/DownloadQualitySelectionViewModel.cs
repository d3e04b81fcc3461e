/*
 * Turns a list of alternative quality formats into the rows of the quality list. Each format
 * becomes a video row showing its input size and extension and, when the conversion settings are
 * enabled, the output format and possibly the output size of the active profile. At most one audio
 * row is added, and it goes above or below the video rows, which are sorted widest first. Derived
 * classes supply the current item id, the format lookup and the two download actions. The popup
 * calls GetQualityFormats on a background worker, then GetQualityItemList or GetNoQualityItemList
 * on the UI thread, and then DownloadItem with the clicked row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EncodingProfiles;
using TormeraComponents;
using ManagedInterfaces;
using BelsaTra.Utils;

namespace CytaRo
{
    public abstract class DownloadQualitySelectionViewModel : BindableObject
    {
        #region private members

        /// <summary>
        /// May be null; then no row gets output columns and the audio row gets no input format.
        /// </summary>
        protected TormeraComponents.ConversionSettings _conversionSettings;

        /// <summary>
        /// Fixed by the constructor; when true, GetQualityItemList puts the audio row above the
        /// video rows.
        /// </summary>
        private bool _isAudioBeforeVideo;

        /// <summary>
        /// When false, GetQualityItemList adds no audio row; nothing in this class changes it, so a
        /// derived class decides.
        /// </summary>
        protected bool _showAudio = true;

        /// <summary>
        /// When true and conversion is enabled, the rows take the audio profile's extension as
        /// output format instead of the video profile's.
        /// </summary>
        protected bool _videoAsAudio = false;

        #endregion private members

        #region abstract members
        /// <summary>
        /// The popup compares this with the id it captured when it requested the formats, so if
        /// this value changes in the meantime, the late result is dropped.
        /// </summary>
        public abstract String CurrentItemId { get; }
        /// <summary>
        /// Runs on a background worker; the popup turns any exception thrown here into an empty
        /// list, which leads to the no-quality rows.
        /// </summary>
        public abstract List<AlternativeQualityFormat> GetQualityFormats();
        /// <summary>
        /// The popup casts the selection with "as", so this can receive null when no row or a row
        /// of another type is selected.
        /// </summary>
        public abstract bool DownloadItem(QualityItem qualityItem);

        public abstract bool DownloadItem(NoQualityItem noQualityItem);

        #endregion abstract members

        public DownloadQualitySelectionViewModel(TormeraComponents.ConversionSettings conversionSettings, bool videoAsAudio, bool isAudioBeforeVideo)
        {
            this._conversionSettings = conversionSettings;
            this._videoAsAudio = videoAsAudio;
            this._isAudioBeforeVideo = isAudioBeforeVideo;
        }

        /// <summary>
        /// One row of the grouped list: the popup's view groups rows by Grouping, SortIndex orders
        /// video rows by width, and Format points back to the source format (it stays null on the
        /// audio row).
        /// </summary>
        public class QualityItem
        {
            public string Grouping { get; set; }
            public string InputSize { get; set; }
            public string InputFormat { get; set; }
            public string OutputSize { get; set; }
            public string OutputFormat { get; set; }
            public bool IsSelected { get; set; }
            public int SortIndex { get; set; }
            public AlternativeQualityFormat Format { get; set; }
            public bool AsAudio { get; set; }
        }

        /// <summary>
        /// Row offered when no format was found, one to save as video and one to save as audio.
        /// </summary>
        public class NoQualityItem
        {
            public string Description { get; set; }
            public bool AsAudio { get; set; }
            public bool AsLink { get; set; }

            public NoQualityItem()
            {
                this.AsAudio = false;
                this.AsLink = false;
            }
        }

        /// <summary>
        /// For width 1920, height 1080 and IsHd set, returns "1920 x 1080 (HD)"; each flag adds its
        /// tag on its own, so several set flags add several tags in the order HD, 2K, 4K, 8K.
        /// </summary>
        public static string GetVideoInputSize(AlternativeQualityFormat alternativeQualityFormat)
        {
            string size = GetVideoSize(alternativeQualityFormat.VideoWidth, alternativeQualityFormat.VideoHeight);

            if (alternativeQualityFormat.IsHd)
            {
                size += " (HD)";
            }

            if (alternativeQualityFormat.Is2K)
            {
                size += " (2K)";
            }

            if (alternativeQualityFormat.Is4K)
            {
                size += " (4K)";
            }

            if (alternativeQualityFormat.Is8K)
            {
                size += " (8K)";
            }
            return size;
        }

        public static string GetVideoSize(int videoWidth, int videoHeight)
        {
            return String.Format("{0} x {1}", videoWidth, videoHeight);
        }

        /// <summary>
        /// A size type not handled below leaves the result empty.
        /// </summary>
        public static string GetVideoOutputSize(ConversionSettings.Profile videoProfile, int inputVideoWidth, int inputVideoHeight)
        {
            String size = String.Empty;
            switch (videoProfile.VideoSizeType)
            {
                case ConversionSettings.Profile.VideoFrameSizeType.OriginalSize:
                    size = GetVideoSize(inputVideoWidth, inputVideoHeight);
                    break;
                case ConversionSettings.Profile.VideoFrameSizeType.FrameSize:
                    size = GetVideoSize(videoProfile.VideoSize.Width, videoProfile.VideoSize.Height);
                    break;
                // Uses the frame size only when the input exceeds it in both dimensions: 1920x1080
                // against 1280x720 gives "1280 x 720", while 1920x600 keeps "1920 x 600".
                case ConversionSettings.Profile.VideoFrameSizeType.OriginalOrFrameSize:
                    if (inputVideoWidth > videoProfile.VideoSize.Width && inputVideoHeight > videoProfile.VideoSize.Height)
                    {
                        size = GetVideoSize(videoProfile.VideoSize.Width, videoProfile.VideoSize.Height);
                    }
                    else
                    {
                        size = GetVideoSize(inputVideoWidth, inputVideoHeight);
                    }
                    break;
                // Integer division rounds down: an input of 1281 x 721 gives "640 x 360".
                case ConversionSettings.Profile.VideoFrameSizeType.HalfOfOriginalSize:
                    size = GetVideoSize(inputVideoWidth / 2, inputVideoHeight / 2);
                    break;
            }
            return size;
        }

        public List<QualityItem> GetQualityItemList(List<AlternativeQualityFormat> alternativeQualityFormatList)
        {
            List<QualityItem> videoList = new List<QualityItem>();
            string defaultInputFormatName = string.Empty;

            foreach (AlternativeQualityFormat afq in alternativeQualityFormatList)
            {
                // could happen due to cross thread request
                if (afq == null) continue;

                QualityItem quality = new QualityItem();
                quality.InputSize = GetVideoInputSize(afq);
                quality.InputFormat = afq.FileExtension;
                // With no settings or with conversion disabled, OutputSize and OutputFormat stay
                // null.
                if (this._conversionSettings != null)
                {
                    // show audio profile in encoding column if conversion is enabled because this means all outputs are audio even when the input might be a video
                    if (this._conversionSettings.IsEnabled)
                    {
                        // if video is to be downloaded as audio, change data
                        if (this._videoAsAudio)
                        {
                            // OutputSize is left unset here, so the column shows no size.
                            quality.OutputFormat = this._conversionSettings.AudioProfile.FileExtension;
                        }

                        // or format used for encoding a video
                        else
                        {
                            // hide output size if video is not to be resized
                            if (this._conversionSettings.VideoProfile.VideoSizeType != ConversionSettings.Profile.VideoFrameSizeType.OriginalSize)
                                quality.OutputSize = GetVideoOutputSize(this._conversionSettings.VideoProfile, afq.VideoWidth, afq.VideoHeight);
                            quality.OutputFormat = this._conversionSettings.VideoProfile.FileExtension;
                        }
                    }
                }

                // IsSelected copies the default flag; the popup selects the first row that has it.
                quality.IsSelected = afq.IsDefault;
                quality.Grouping = VideoGroup;
                // Width is the sort key, so widths 1920, 640 and 1280 are listed as 1920, 1280,
                // 640.
                quality.SortIndex = afq.VideoWidth;
                quality.Format = afq;
                quality.AsAudio = false;
                // If several formats are marked default, the last one's extension is what the
                // audio row receives.
                if (afq.IsDefault)
                {
                    defaultInputFormatName = quality.InputFormat;
                }

                videoList.Add(quality);
            }

            List<QualityItem> audioList = new List<QualityItem>();
            if (this._showAudio)
            {
                audioList.Add(this.GetAudioItem(defaultInputFormatName));
            }

            List<QualityItem> finalList = new List<QualityItem>();

            if (this._isAudioBeforeVideo)
            {
                // audio to top
                finalList.AddRange(audioList);
                // OrderByDescending is stable, so formats of equal width keep their input order.
                finalList.AddRange(videoList.OrderByDescending(x => x.SortIndex).ToList());
            }
            else
            {
                // audio to bottom
                finalList.AddRange(videoList.OrderByDescending(x => x.SortIndex).ToList());
                finalList.AddRange(audioList);
            }

            return finalList;
        }

        /// <summary>
        /// Builds the audio row; its size column shows the localized audio label, and the default
        /// video extension becomes its input format only when conversion is enabled.
        /// </summary>
        public QualityItem GetAudioItem(string defaultInputFormatName = null)
        {
            QualityItem quality = new QualityItem();
            quality.InputSize = this.AudioEntry;
            if (this._conversionSettings != null)
            {
                // show audio profile in encoding column if conversion is enabled because this means all outputs are audio even when the input might be a video
                if (this._conversionSettings.IsEnabled)
                {
                    // A null argument becomes an empty string; GetQualityItemList passes an empty
                    // string when no format is marked default.
                    quality.InputFormat = defaultInputFormatName == null ? string.Empty : defaultInputFormatName;

                    // if video is to be downloaded as audio
                    if (this._videoAsAudio)
                    {
                        quality.OutputSize = string.Empty;
                        quality.OutputFormat = this._conversionSettings.AudioProfile.FileExtension;
                    }

                    // or audio conversion is enabled to obtain a specific target audio format
                    else
                    {
                        if (this._conversionSettings.VideoProfile.VideoSizeType != ConversionSettings.Profile.VideoFrameSizeType.OriginalSize)
                        {
                            quality.OutputSize = this._conversionSettings.AudioProfile.FileExtension;
                            quality.OutputFormat = string.Empty;
                        }
                        else
                        {
                            quality.OutputSize = string.Empty;
                            quality.OutputFormat = this._conversionSettings.AudioProfile.FileExtension;
                        }
                    }
                }
                else
                {
                    // not encoding, so use the real iput, whatever this format might be
                    quality.InputFormat = this._conversionSettings.AudioProfile.FileExtension;
                }
            }

            quality.Grouping = AudioGroup;
            // Only video rows are sorted, so this index never decides the audio row's position.
            quality.SortIndex = 0;
            quality.AsAudio = true;

            return quality;
        }

        /// <summary>
        /// Always returns two rows, video first and audio second, both with AsLink false.
        /// </summary>
        public List<NoQualityItem> GetNoQualityItemList()
        {
            List<NoQualityItem> items = new List<NoQualityItem>();
            NoQualityItem i1 = new NoQualityItem();
            i1.Description = this.SaveAsVideo;
            i1.AsAudio = false;
            items.Add(i1);
            NoQualityItem a1 = new NoQualityItem();
            a1.Description = this.SaveAsAudio;
            a1.AsAudio = true;
            items.Add(a1);

            return items;
        }

        #region resource strings

        /// <summary>
        /// Each of these getters looks up the localized string again on every access.
        /// </summary>
        private string AudioGroup
        {
            get { return GUIUtils.GetStringResource("DownloadQualityChooser_AudioGroup"); }
        }

        private string VideoGroup
        {
            get { return GUIUtils.GetStringResource("DownloadQualityChooser_VideoGroup"); }
        }

        private string AudioEntry
        {
            get { return GUIUtils.GetStringResource("DownloadQualityChooser_AudioEntry"); }
        }

        private string SaveAsVideo
        {
            get { return GUIUtils.GetStringResource("DownloadQualityChooser_SaveAsVideo"); }
        }

        private string SaveAsAudio
        {
            get { return GUIUtils.GetStringResource("DownloadQualityChooser_SaveAsAudio"); }
        }


        #endregion resource strings
    }
}
