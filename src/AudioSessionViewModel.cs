using Capture;
using ManagedInterfaces;

namespace CytaRo
{
    /// <summary>
    /// A view model wrapping the native AudioSession model.
    /// </summary>
    public class AudioSessionViewModel : BindableObject
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, so Model can return null.
        /// </summary>
        private AudioSession _audioSession = null;
        public AudioSessionViewModel()
        {
        }
        public AudioSessionViewModel(AudioSession audioSession)
        {
            _audioSession = audioSession;
        }
        public AudioSession Model { get { return _audioSession; } }
    }
}
