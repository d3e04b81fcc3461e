/*
 * Turns a MediaTypes value, or its name as a string, into one of four display texts set as
 * properties on the converter, so the labels can be supplied where the converter is declared.
 */
using MediaManager.Model;
namespace CytaRo.Converters
{
    using System;
    using TormeraComponents;
    using System.Windows.Data;
    using System.Globalization;

    public class MediaTypeToTextConverter : IValueConverter
    {
        /// <summary>
        /// Text associated with MediaTypes.Audio
        /// </summary>
        public string Text_Audio { get; set; }

        /// <summary>
        /// Text associated with MediaTypes.Video
        /// </summary>
        public string Text_Video { get; set; }

        /// <summary>
        /// Text associated with MediaTypes.AudioAndVideo
        /// </summary>
        public string Text_AudioAndVideo { get; set; }

        /// <summary>
        /// Text associated with MediaTypes.Karaoke
        /// </summary>
        public string Text_Karaoke { get; set; }

        #region IValueConverter Members
        /// <see cref="IValueConverter.Convert"/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            MediaTypes enumValue = MediaTypes.Default;
            if (value  is string)
            {
                // A string that does not parse leaves enumValue at the enum's zero value, whatever
                // member that is, and the switch then picks the text for it.
                Enum.TryParse<MediaTypes>(value as string, out enumValue);
            }
            else
            {
                // Non-string values are unboxed straight to MediaTypes, so a null value makes this
                // cast throw.
                enumValue = (MediaTypes)value;
            }

            switch (enumValue)
            {
                // MediaTypes.Default shares the audio text with MediaTypes.Audio, which is matched
                // in the default branch below.
                case MediaTypes.Default:
                    return Text_Audio;
                case MediaTypes.Video:
                    return Text_Video;
                case MediaTypes.AudioAndVideo:
                    return Text_AudioAndVideo;
                case MediaTypes.Karaoke:
                    return Text_Karaoke;
                default:
                    {
                        if (enumValue == MediaTypes.Audio)
                        {
                            return Text_Audio;
                        }
                        // Any other member, including one without its own text property, yields an
                        // empty string rather than null.
                        return string.Empty;
                    }
            }
        }

        /// <see cref="IValueConverter.ConvertBack"/>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new System.NotSupportedException("Not supported!");
        }
        #endregion IValueConverter Members
    }
}
