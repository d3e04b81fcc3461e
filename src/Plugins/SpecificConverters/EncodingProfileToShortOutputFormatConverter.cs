/*
 * Turns an encoding profile into a short parenthesized label for bindings, and returns "None" for
 * a null, unset or non-profile value.
 */
using ConversionSettings;
using EncodingProfiles;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.Plugins.SpecificConverters
{
    public class EncodingProfileToShortOutputFormatConverter : IValueConverter
    {
        const string FormatVBR = "VBR";
        const string LosslessDataCharacteristic = "kHz";
        const string NotLosslessDataCharacteristic = "kbps";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value != DependencyProperty.UnsetValue)
            {
                Profile encodingProfile = value as Profile;
                if (encodingProfile != null)
                {
                    string extension = encodingProfile.EncodingProfileSettings.EncodingProfileContainerFormat;
                    // VBR profiles show their description instead of a rate: a description plus
                    // container "mp3" gives "(<description> MP3)".
                    if (encodingProfile.EncodingProfileSettings.IsAudioVBR)
                    {
                        return "(" + encodingProfile.Description + " " + extension.ToUpper() + ")";
                    }

                    // bps
                    string frequency = encodingProfile.EncodingProfileSettings.IsLossless
                                       ? encodingProfile.EncodingProfileSettings.EncodingProfileSampleRate.ToString()
                                       : encodingProfile.EncodingProfileSettings.EncodingProfileBitRate.ToString();

                    // Lossless profiles show the sample rate labelled kHz, and all others show the
                    // bit rate labelled kbps.
                    string characteristic = encodingProfile.EncodingProfileSettings.IsLossless
                                            ? LosslessDataCharacteristic
                                            : NotLosslessDataCharacteristic;

                    // Example: a lossy profile with bit rate 320 and container "mp3" gives "(320
                    // kbps MP3)".
                    return "(" + frequency.ToLower() + " " + characteristic + " " + extension.ToUpper() + ")";
                }
            }

            return "None";
        }

        /// <summary>
        /// One-way only: any binding that writes a value back reaches this exception.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("EncodingProfileToShortOutputFormatConverter ConvertBack not supported!");
        }
    }
}
