/*
 * Binds the generic state converter to bool so it can be declared by name in XAML.
 */
using Capture;

namespace CytaRo.TabCapture.Audio.SpecificConverters
{
    public class SoundRecordingStateToBoolConverter : SoundRecordingStateToValueConverter<bool>
    {
        public SoundRecordingStateToBoolConverter() { }
    }
}
