/*
 * Binds the generic state converter to Visibility so XAML can declare it.
 */
using Capture;
using System.Windows;

namespace CytaRo.TabCapture.Audio.SpecificConverters
{
    public class SoundRecordingStateToVisibilityConverter : SoundRecordingStateToValueConverter<Visibility>
    {
        public SoundRecordingStateToVisibilityConverter() { }
    }
}
