/*
 * Binds the generic state converter to string so XAML can declare it.
 */
namespace CytaRo.TabCapture.Audio.SpecificConverters
{
    public class SoundRecordingStateToStringConverter : SoundRecordingStateToValueConverter<string>
    {
        public SoundRecordingStateToStringConverter() { }
    }
}
