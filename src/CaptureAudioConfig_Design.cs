/*
 * Provides an ICaptureAudioConfig with fixed sample values so that views can be shown with design
 * data. The parameterless constructor sets every setting. Auto-recording, advertisement avoidance,
 * advertisement highlighting and table view are turned on. Debug hot keys and the filter bar are
 * turned off. Each member is a plain auto-property, so values can be changed later without side
 * effects.
 */
using ManagedInterfaces;

namespace CytaRo
{
    /// <summary>
    /// To use the WPF designer the constructor must have no parameters
    /// </summary>
    public class CaptureAudioConfig_Design : ICaptureAudioConfig
    {
        public CaptureAudioConfig_Design() : base()
        {
            AutoRecordMp3Links = true;
            AutoRecordSoundcardCapture = true;
            AvoidAutoRecordSoundcardCaptureAdvertisements = true;
            HighlightSoundcardCaptureAdvertisements = true;
            // Sample value for the advertisement length limit; the unit is not defined here.
            SoundcardCaptureAdvertisementMaxDuration = 30;
            DebugHotKeysEnabled = false;
            ShowFilterBar = false;
            ShowItemsInTableView = true;
        }

        #region ICaptureAudioConfig Members

        public bool AutoRecordMp3Links
        {
            get;
            set;
        }

        public bool AutoRecordSoundcardCapture
        {
            get;
            set;
        }

        public bool AvoidAutoRecordSoundcardCaptureAdvertisements
        {
            get;
            set;
        }

        public bool DebugHotKeysEnabled
        {
            get;
            set;
        }

        public bool HighlightSoundcardCaptureAdvertisements
        {
            get;
            set;
        }

        public bool ShowFilterBar
        {
            get;
            set;
        }

        public bool ShowItemsInTableView
        {
            get;
            set;
        }

        public int SoundcardCaptureAdvertisementMaxDuration
        {
            get;
            set;
        }
        #endregion
    }
}
