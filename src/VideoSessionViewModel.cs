/*
 * Wraps a VideoSession and exposes it read-only as Model for binding; the parameterless
 * constructor leaves Model null.
 */
namespace CytaRo
{
    using ManagedInterfaces;

    using Capture;

    public class VideoSessionViewModel : BindableObject
    {
        private VideoSession _videoSession;

        public VideoSessionViewModel()
        {
        }

        public VideoSessionViewModel(VideoSession videoSession)
        {
            _videoSession = videoSession;
        }

        public VideoSession Model
        {
            get { return _videoSession; }
        }
    }
}
