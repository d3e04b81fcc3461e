/*
 * Two one-way WPF converters that turn an audio effect's string name into display data. One gives
 * localized text and the other gives an icon resource. Both treat null,
 * DependencyProperty.UnsetValue, non-string and empty values alike and return an empty string for
 * them. Neither supports converting back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.ParamsEditors.AudioEffects
{
    public class AudioEffectsTextConverter : IValueConverter
    {
        /// <summary>
        /// Fallback text handed to GetStringResource along with the name.
        /// </summary>
        private const string unknownText = "Unknown";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value != DependencyProperty.UnsetValue)
            {
                if ((value is string name) && !string.IsNullOrEmpty(name))
                {
                    // The effect name itself is used as the resource key, so a name such as
                    // "chorus" looks up the resource keyed "chorus".
                    return BelsaTra.Utils.GUIUtils.GetStringResource(name, unknownText);
                }
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("AudioEffectsTextConverter ConvertBack not supported!");
        }
    }

    public class AudioEffectToIconConverter : IValueConverter
    {
        /// <summary>
        /// Built once when the class is first used, so each icon resource is fetched a single time
        /// and then shared by every Convert call. Keys use the dictionary's default ordinal
        /// comparison, so "Chorus" would not match "chorus".
        /// </summary>
        static readonly Dictionary<string, object> icons = new()
        {
            { "equalizer", BelsaTra.Utils.GUIUtils.GetResource("ic_pathGeometry_improver_audio_equalizer") },
            { "bass_enhancer", BelsaTra.Utils.GUIUtils.GetResource("ic_pathGeometry_improver_audio_bassbooster") },
            { "bitcrusher", BelsaTra.Utils.GUIUtils.GetResource("ic_pathGeometry_improver_audio_bitcrusher") },
            { "echo_reverb", BelsaTra.Utils.GUIUtils.GetResource("ic_pathGeometry_improver_audio_echoreverb") },
            { "compressor", BelsaTra.Utils.GUIUtils.GetResource("ic_pathGeometry_improver_audio_compressor") },
            { "chorus", BelsaTra.Utils.GUIUtils.GetResource("ic_pathGeometry_improver_audio_chorus") },
            { "flanger", BelsaTra.Utils.GUIUtils.GetResource("ic_pathGeometry_improver_audio_flanger") },
            { "phaser", BelsaTra.Utils.GUIUtils.GetResource("ic_pathGeometry_improver_audio_phaser") },
            { "tempo", BelsaTra.Utils.GUIUtils.GetResource("ic_pathGeometry_improver_audio_temposhifter") },
            { "stereo_enhancer", BelsaTra.Utils.GUIUtils.GetResource("ic_pathGeometry_improver_audio_stereoenhancer") },
            { "noise_gate", BelsaTra.Utils.GUIUtils.GetResource("ic_pathGeometry_improver_audio_noisegate") }
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && value != DependencyProperty.UnsetValue)
            {
                if ((value is string name) && !string.IsNullOrEmpty(name))
                {
                    // A name missing from the table falls through to the empty-string result, the
                    // same as a null or empty input.
                    if (icons.TryGetValue(name, out var icon))
                        return icon;
                }
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("AudioEffectToIconConverter ConvertBack not supported!");
        }
    }
}
