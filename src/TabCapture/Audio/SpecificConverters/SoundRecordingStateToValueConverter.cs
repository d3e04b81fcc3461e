/*
 * Maps each SoundRecordingState to one of four values of type T that are set as properties,
 * typically in XAML, so a single converter class can drive booleans, strings or visibility. The
 * three waiting and recording states have their own values, and every other state gets
 * ValueForUnset.
 */
using Capture;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CytaRo.TabCapture.Audio.SpecificConverters
{
    public class SoundRecordingStateToValueConverter<T> : IValueConverter
    {
        /// <summary>
        /// Properties that are not set keep default(T), for example false or null.
        /// </summary>
        public T ValueForUnset { get; set; }
        public T ValueForWaitForStreams { get; set; }
        public T ValueForWaitForSoundFromStreams { get; set; }
        public T ValueForRecordingStreams { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            if (value == null)
            {
                // A null source returns UnsetValue, so the binding falls back to its fallback or
                // default value.
                return DependencyProperty.UnsetValue;
            }

            SoundRecordingState state;

            // The value must be a boxed SoundRecordingState; any other type throws on this cast.
            state = (SoundRecordingState)value;

            if (state == SoundRecordingState.WaitForStreams)
            {
                return ValueForWaitForStreams;
            }

            if (state == SoundRecordingState.WaitForSoundFromStreams)
            {
                return ValueForWaitForSoundFromStreams;
            }

            if (state == SoundRecordingState.RecordingStreams)
            {
                return ValueForRecordingStreams;
            }

            // Covers Unset and every state without its own property.
            return ValueForUnset;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException("ConvertBack Not supported!");
        }
    }
}
