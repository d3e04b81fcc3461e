/*
 * Holds the three audio session view models shown in the methods step of the selection popup and
 * exposes them read-only. The instances come from AudioSessionSelectionPopupModel, so any state
 * changed through these properties is the same state the popup model holds. No setters exist, so
 * the references stay the same for the lifetime of the object.
 */
using Capture;
using ManagedInterfaces;

namespace CytaRo
{
    public class AudioSessionSelectionStep_Methods : BindableObject
    {
        private AudioSessionViewModel _internetRecordingAudioSession;
        private AudioSessionViewModel _soundRecordingContinuoslyAudioSession;
        private AudioSessionViewModel _soundRecordingWithTaggingAudioSession;

        /// <summary>
        /// Stores the references as given, with no null checks, so a null argument comes back as
        /// null from the matching property.
        /// </summary>
        public AudioSessionSelectionStep_Methods(AudioSessionViewModel internetRecordingAudioSession, AudioSessionViewModel soundRecordingContinuoslyAudioSession, AudioSessionViewModel soundRecordingWithTaggingAudioSession)
        {
            _internetRecordingAudioSession = internetRecordingAudioSession;
            _soundRecordingContinuoslyAudioSession = soundRecordingContinuoslyAudioSession;
            _soundRecordingWithTaggingAudioSession = soundRecordingWithTaggingAudioSession;
        }

        public AudioSessionViewModel InternetRecordingAudioSession
        {
            get { return _internetRecordingAudioSession; }
        }

        public AudioSessionViewModel SoundRecordingContinuoslyAudioSession
        {
            get { return _soundRecordingContinuoslyAudioSession; }
        }

        public AudioSessionViewModel SoundRecordingWithTaggingAudioSession
        {
            get { return _soundRecordingWithTaggingAudioSession; }
        }
    }
}
