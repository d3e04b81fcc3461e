/*
 * Holds three one-way converters that turn filter-mode enums into values set from XAML.
 * RecordedModes maps to one of three texts, and AudioVideoModes maps to one of four texts or four
 * icon objects. Each property is a plain settable value, so an unset property yields null, as does
 * any enum value without a case.
 */
using System;
using CytaRo.Converters;
using MediaManager;
using MediaManager.ViewModel;

namespace CytaRo.MediaManager.Converters
{
    public class RecordedFilterToStringConverter : OneWayConverter<RecordedModes>
    {
        /// <summary>
        /// Texts for All, Recorded and NotRecorded are returned as they are; no formatting or
        /// localization is applied here.
        /// </summary>
        public string AllText { get; set; }
        public string RecordedText { get; set; }
        public string NotRecordedText { get; set; }

        protected override object Convert(RecordedModes enumValue, object parameter)
        {
            switch (enumValue)
            {
                case RecordedModes.All:
                    return AllText;
                case RecordedModes.Recorded:
                    return RecordedText;
                case RecordedModes.NotRecorded:
                    return NotRecordedText;
                default:
                    return null;
            }
        }
    }

    public class AudioVideoFilterToStringConverter : OneWayConverter<AudioVideoModes>
    {
        public string AllText { get; set; }
        public string AudioText { get; set; }
        public string VideoText { get; set; }
        public string OtherText { get; set; }

        protected override object Convert(AudioVideoModes enumValue, object parameter)
        {
            switch (enumValue)
            {
                case AudioVideoModes.All:
                    return AllText;
                case AudioVideoModes.Audio:
                    return AudioText;
                case AudioVideoModes.Video:
                    return VideoText;
                case AudioVideoModes.Other:
                    return OtherText;
                // Any value outside the four named modes returns null rather than falling back to
                // AllText.
                default:
                    return null;
            }
        }
    }

    public class AudioVideoFilterToIconConverter : OneWayConverter<AudioVideoModes>
    {
        /// <summary>
        /// The icons are typed as object, so any resource can be assigned, and the converter passes
        /// them through unchanged.
        /// </summary>
        public object AllIcon { get; set; }
        public object AudioIcon { get; set; }
        public object VideoIcon { get; set; }
        public object OtherIcon { get; set; }

        protected override object Convert(AudioVideoModes enumValue, object parameter)
        {
            switch (enumValue)
            {
                case AudioVideoModes.All:
                    return AllIcon;
                case AudioVideoModes.Audio:
                    return AudioIcon;
                case AudioVideoModes.Video:
                    return VideoIcon;
                case AudioVideoModes.Other:
                    return OtherIcon;
                // Unknown modes give null, as in the text converter.
                default:
                    return null;
            }
        }
    }
}
